/*
 * Sits on the car object (it reads the car controller from its own GameObject) and turns trigger
 * and collision contacts into level outcomes. A "finish" trigger marks completion, and one second
 * later levelComplete pays 600 cash, updates the "levels" pref and shows the complete panel. An
 * "obstacle" contact marks game over, and levelFail shows the fail panel only once. The static
 * isgameOver and isgameComplete flags, reset in Start, keep the two outcomes apart. "checkpoint"
 * triggers store a restart position in GameDesign statics, and obstacles that are struck flash
 * between two materials.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Obstacles : MonoBehaviour
{
    public static bool isaddsd = true;

    public GameObject Sun;
    private Material materialOriginal;
    public Material materialToAssign;
    private Material materialOriginalf;
    public Material materialToAssignf;
    Texture texture;
    public GameObject Scripts;

	/// <summary>
	/// Static, so other scripts can read the outcome; Start clears both flags on each level load.
	/// </summary>
	public static bool isgameOver,isgameComplete;
    public List<GameObject> RigidHurdle;
    public GameObject FinishCamera;
    Material mat;
    GameObject objCol;
    /// <summary>
    /// Lets levelFail run its body once, even when a trigger and a collision both report the same
    /// crash.
    /// </summary>
    private bool islevelFail = true;
    // Use this for initialization
    void Start()
    {
        islevelFail = true;
        isgameOver = false;
        isgameComplete = false;
    }
    void OnTriggerEnter(Collider col)
    {
        // Finish counts once, and only if the car has not already failed.
        if (col.gameObject.tag == "finish" && !isgameOver && !isgameComplete)
        {
            isgameComplete = true;
            Invoke("levelComplete", 1);
            GameObject.FindGameObjectWithTag("mar").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("mar").transform.GetChild(1).gameObject.SetActive(false);
        }
        if (col.gameObject.tag == "obstacle")
        {
            // A hit after the finish has been reached is ignored.
            if (!isgameComplete)
            {
                isgameOver = true;
                Invoke("levelFail", 0f);
            }
        }
        // GameDesign.Start puts the car back here after "continue" reloads the level.
        if (col.gameObject.tag == "checkpoint")
        {
            GameDesign.CheckPointsx = col.transform.position.x;
            GameDesign.CheckPointsy = col.transform.position.y;
            GameDesign.CheckPointsz = col.transform.position.z;
            GameDesign.isCheckPointCollected = true;
        }
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "obstacle")
        {
            if (!isgameComplete)
            {
                isgameOver = true;
                Invoke("levelFail", 0f);

                // The obstacle's material is captured before the flashing starts so it can be put
                // back.
                materialOriginal = col.gameObject.GetComponent<Renderer>().material;
                StartCoroutine(ChangeMat(col));
                // Layer 2 is Unity's built-in Ignore Raycast layer; only then does the struck
                // obstacle get a 10 kg Rigidbody so physics can move it.
                if (this.gameObject.layer == 2)
                {
                    #region CrazyCode
                    col.gameObject.AddComponent<Rigidbody>();
                    col.gameObject.GetComponent<Rigidbody>().mass = 10;
                    #endregion
                }
                // Disabling obstacle animation is optional; a missing Animator (an exception in the
                // editor, null in a player build) is swallowed so the fail flow continues.
                try
                {
                    col.gameObject.GetComponent<Animator>().enabled = false;
                }
                catch (MissingComponentException)
                { }
                catch (System.NullReferenceException)
                { }
                try
                {
                    col.gameObject.GetComponentInParent<Animator>().enabled = false;
                }
                catch (MissingComponentException)
                { }
                catch (System.NullReferenceException)
                { }
            }
        }
    }

    void ShowPanelCompleteAds()
    {


    }
    void ShowPanelFailedAds()
    {

    }







    void ShowBannerAd()
    {
    }
    void HideBanner()
    {

    }
    public void showlargeNativeAd()
    {

    }
    public void hideLargeNativeAd()
    {

    }
    /// <summary>
    /// Turns off steering, hides the HUD and shows the fail panel.
    /// </summary>
    void levelFail()
    {
        if (islevelFail == true)
        {
            islevelFail = false;
            Invoke("ShowPanelFailedAds",0.1f);
            GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            Scripts.GetComponent<GameDesign>().HUD.SetActive(false);
            Scripts.GetComponent<GameDesign>().GameFailPanel.SetActive(true);
            showlargeNativeAd();
            ShowBannerAd();
        }
    }
    void levelComplete()
    {
        Invoke("ShowPanelCompleteAds", 0.1f);
        
        // Each completion adds 600 saved cash: 1000 becomes 1600.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 600);
        PlayerPrefs.Save();
        Scripts.GetComponent<GameDesign>().HUD.SetActive(false);
        Scripts.GetComponent<GameDesign>().GameCompletePanel.SetActive(true);
        GetComponent<RCCCarControllerV2>().MissionFail();
        // With Level 4 and a saved value of 2, 2 < 5 holds and "levels" becomes 4; the menu's
        // Start then enables level buttons 0 to 4.
        if (PlayerPrefs.GetInt("levels") < MenuUserInterface.Level + 1)
        {
            PlayerPrefs.SetInt("levels", MenuUserInterface.Level);
        }
        GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        // A finish camera is spawned at the car's current position and rotation.
        Instantiate(FinishCamera, transform.position, transform.rotation);
        showlargeNativeAd();
        ShowBannerAd();
       
    }
    IEnumerator ChangeMat(Collision col)
    {
        // A later hit overwrites materialOriginal, so each flash keeps its own obstacle's.
        Material original = materialOriginal;
        // Alternates every 0.25 s with no exit condition, so it runs until this object is disabled
        // or destroyed.
        while (true)
        {
            yield return new WaitForSeconds(0.25f);
            col.gameObject.GetComponent<Renderer>().material = materialToAssign;
            yield return new WaitForSeconds(0.25f);
            col.gameObject.GetComponent<Renderer>().material = original;
        }
    }
}
