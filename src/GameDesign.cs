/*
 * Sets up a gameplay scene for the chosen level and car, and drives its pause, fail and continue
 * panels. OnEnable reads the level and car from MenuUserInterface statics and activates the
 * matching objects. Start then picks which fail-panel buttons to show from the life count and
 * moves the player to a saved checkpoint. GuiControl handles every UI button by string name. State
 * that must survive a scene reload lives in static fields and MenuUserInterface.Currentlives, and
 * delayed steps are started by Invoke with method-name strings, so those names must match the
 * method names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class GameDesign : MonoBehaviour {

    public static GameDesign instance1;
	public List<GameObject> LevelsToEnable;
	/// <summary>
	/// Three entries are used: entry 0 is shown for levels 1 to 15, and entries 1 and 2 are shown
	/// for higher levels.
	/// </summary>
	public GameObject[] ObjEnableDisable;
	/// <summary>
	/// Indexed by CarSelected - 1, so car 1 enables entry 0 and a CarSelected of 0 enables no car.
	/// </summary>
	public List<GameObject> CarsToEnable;
	public GameObject HUD,GamePausePanel,GameCompletePanel,GameFailPanel,tutorial;
    public GameObject Race, Reverse,Home,LIVES,RESTART,CONTINUE,REWARD,Videotxt,Failtxt;
    public GameObject FailCross, VideoCross;
    public GameObject DGear, RGear;
    private bool isReverse;
    public static bool isGamePause;
    public GameObject loading;
	public static bool isnext,isReward2;
    public static bool isRewardShown;
    /// <summary>
    /// Start shows exactly one of the three: entry 0 when lives are positive, entry 1 when lives
    /// are zero, and entry 2 when lives are negative.
    /// </summary>
    public GameObject[] ContAndrewardVideoButton;
    public static int livesTemp;
    public Text[] lives;

    public static bool isRestart;
    public static GameDesign ins;
    public GameObject Player;
    public static bool isCheckPointCollected;
    /// <summary>
    /// These are static, so a checkpoint position set before a scene reload is still there when
    /// Start runs in the reloaded scene.
    /// </summary>
    public static float CheckPointsz, CheckPointsy, CheckPointsx, CheckPointsss;
    private static GameDesign instance = null;

    public Vector3 gg;

    /// <summary>
    /// Looks up the first GameDesign in the scene on first use. This is separate from ins, which is
    /// assigned in Start.
    /// </summary>
    public static GameDesign Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GameDesign>();
            }
            return instance;
        }
    }

    /// <summary>
    /// OnEnable runs before Start. Level is 1-based: Level 3 activates LevelsToEnable[2], so the
    /// list needs at least Level entries.
    /// </summary>
    void OnEnable () {

        isRestart = false;

        if( MenuUserInterface.Level == 1)
        {
            tutorial.SetActive(true);
        }

        isReverse = false;
        // A stored value of 0, which is also what GetInt returns for a missing key, keeps audio
        // playing; any other value pauses it.
        if (PlayerPrefs.GetInt("music") == 0)
        {

            AudioListener.pause = false;
        }
        else
        {

            AudioListener.pause = true;
        }

        if (MenuUserInterface.CarSelected != 0)
        {
            CarsToEnable[MenuUserInterface.CarSelected - 1].SetActive(true);

        }

       

        // A pause sets the time scale to 0 and the scale is a global setting, so it is reset here
        // when the scene loads.
        Time.timeScale = 1;

        LevelsToEnable[MenuUserInterface.Level-1].SetActive(true);

        // For example, Level 16 hides entry 0 and shows entries 1 and 2.
        if (MenuUserInterface.Level > 15)
        {
            ObjEnableDisable[0].SetActive(false);
            ObjEnableDisable[1].SetActive(true);
            ObjEnableDisable[2].SetActive(true);
        }
        else
        {
            ObjEnableDisable[0].SetActive(true);
            ObjEnableDisable[1].SetActive(false);
            ObjEnableDisable[2].SetActive(false);
        }

        
            HideBanner();
        
    }

    void Start()
    {
        ins = this;
        isRewardShown = false;

        // With Currentlives -1, the first text shows "0" and the second "x 1"; with 0 lives the
        // second text still shows "x 1".
        lives[0].text = Mathf.Clamp(MenuUserInterface.Currentlives, 0, MenuUserInterface.Currentlives).ToString();
        lives[1].text = "x " + Mathf.Clamp(MenuUserInterface.Currentlives, 1, MenuUserInterface.Currentlives);


        // For example, 2 lives with 4 stored sets the stored value to 3.
        if (MenuUserInterface.Currentlives >= 0 && MenuUserInterface.Currentlives <= PlayerPrefs.GetInt("lives"))
        {
            PlayerPrefs.SetInt("lives", MenuUserInterface.Currentlives+1 );

        }



        // With no lives left, only the reward-video button remains, and the home, restart and
        // continue controls are hidden.
        if (MenuUserInterface.Currentlives == 0)
        {
            Home.SetActive(false);
            LIVES.SetActive(false);
            RESTART.SetActive(false);
            CONTINUE.SetActive(false);
            Failtxt.SetActive(false);
            VideoCross.SetActive(false);
            VideoCross.SetActive(false);
            ContAndrewardVideoButton[0].SetActive(false);
            ContAndrewardVideoButton[1].SetActive(true);
            ContAndrewardVideoButton[2].SetActive(false);

        }
        else if(MenuUserInterface.Currentlives < 0)
        {

            ContAndrewardVideoButton[0].SetActive(false);
            ContAndrewardVideoButton[1].SetActive(false);
            ContAndrewardVideoButton[2].SetActive(true);
        }
        else
        {
            ContAndrewardVideoButton[0].SetActive(true);

            PlayerPrefs.SetInt("lives", MenuUserInterface.Currentlives+1 );

            ContAndrewardVideoButton[1].SetActive(false);
            ContAndrewardVideoButton[2].SetActive(false);
        }


        isnext = false;
        isGamePause = false;

        // for RCC
        Player = GameObject.FindGameObjectWithTag("Ourplayer");
        
        // The player is found by the "Ourplayer" tag and is moved to the checkpoint only when one
        // was collected before the reload.
        if (isCheckPointCollected)
        {
            Player.transform.position = new Vector3(CheckPointsx, CheckPointsy, CheckPointsz);
            print(Player.name);
        }
        else
        {
        }
      
            HideBanner();
    }

    /// <summary>
    /// Escape only flips the pause flag, and only while Obstacles.isgameComplete is false. It does
    /// not open the panel or change the time scale.
    /// </summary>
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!Obstacles.isgameComplete)
            {
                isGamePause = !isGamePause;
            }

            
        }

    }

    void ShowPanelPauseAds()
    {
       
    }

    /// <summary>
    /// TimeScale0 and TimeScale1 are called by name through Invoke, which is how the pause and
    /// resume delays work.
    /// </summary>
    void TimeScale0()
    {
        Time.timeScale = 0;
    }

    void TimeScale1()
    {
        Time.timeScale = 1;
    }

    void ShowPanelCompleteAds()
    {
       
    }

    void ShowBannerAd()
    {
       
    }

    void ShowInterstitial()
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
    /// Each name is tested in its own if with no else, and the names are case-sensitive, so an
    /// unknown name does nothing.
    /// </summary>
    public void GuiControl(string buttonName)
    {
		if (buttonName == "next") 
		{
            Invoke("ShowInterstitial", .0f);
            Time.timeScale = 1;
			isCheckPointCollected = false;
            isnext = true;
            // The level is raised before MainMenu loads, so finishing level 4 makes the next
            // gameplay scene enable level 5.
            MenuUserInterface.Level++;
            loading.SetActive(true);
            SceneManager.LoadSceneAsync("MainMenu");
            hideLargeNativeAd();
            HideBanner();
                
			
		}

		if (buttonName == "resume") 
		{
            // The delayed TimeScale1 sets the scale to 1 again, even if the player pauses within
            // that second. A pause's TimeScale0 that is still pending would freeze the game again.
            Invoke ("TimeScale1", 1f);
            CancelInvoke("TimeScale0");
            AudioListener.volume = 1;

            // Steering is turned off while paused and turned back on here.
            Player.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            HUD.SetActive (true);
            GamePausePanel.SetActive (false);
            isGamePause = false;
            Time.timeScale = 1;

            hideLargeNativeAd();
            HideBanner();
            
		}

		if (buttonName == "pause") 
		{
            // Time freezes 0.3s after the pause panel appears, which leaves time for the panel to
            // show while the game is still running; a resume before then cancels it.
            Invoke("TimeScale0", .3f);
			Player.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
			HUD.SetActive (false);
			GamePausePanel.SetActive (true);
			HUD.SetActive (false);
            Invoke("ShowPanelPauseAds", .2f);
            ShowBannerAd();
            showlargeNativeAd();

            Android_Unity_Ads.ChaPing_Id = 1000;
            Android_Unity_Ads.ChaPingShow();
        }

		// Retry resets lives to 2 and clears the checkpoint, so the reloaded GamePlay scene starts
		// the player from the level start.
		if (buttonName == "retry") 
		{
            isRestart = true;
          
            Invoke("TimeScale1", 1f);
            MenuUserInterface.Currentlives = 2;
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("GamePlay");
            loading.SetActive(true);
            Obstacles.isaddsd = true;
			isCheckPointCollected = false;

            hideLargeNativeAd();
            HideBanner();
        }
			
		if (buttonName == "home") 
		{
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("MainMenu");
            loading.SetActive(true);
			isCheckPointCollected = false;

            hideLargeNativeAd();
            HideBanner();
        }

        if (buttonName == "camera")
        {
            tutorial.SetActive(false);
        }


        // Each press flips between drive and reverse and swaps both the gear icon and the
        // Race/Reverse objects. OnEnable clears the flag, so every scene starts in drive.
        if (buttonName == "gear")
        {
            isReverse = !isReverse;
            if (isReverse)
            {
                DGear.SetActive(false);
                RGear.SetActive(true);
                Race.SetActive(false);
                Reverse.SetActive(true);
                
            }
            else
            {
                RGear.SetActive(false);
                DGear.SetActive(true);
                Reverse.SetActive(false);
                Race.SetActive(true);

            }

        }

        // Continue spends one life, so 2 becomes 1, and reloads the scene after 5 seconds through
        // iscontinue. Unlike retry and home, it leaves isCheckPointCollected as it is, so the
        // player respawns at the checkpoint.
        if (buttonName == "continue")
        {
            MenuUserInterface.Currentlives--;
            loading.SetActive(true);
            Obstacles.isaddsd = true;
            Invoke("iscontinue", 5f);

            hideLargeNativeAd();
            HideBanner();
            
        }

        

        if (buttonName == "watchvideo")
        {
            
           
        }
        if (buttonName == "close")
        {
            // This hides the same fail-panel child that reward shows when no reward was earned.
            GameFailPanel.transform.GetChild(1).gameObject.SetActive(false);
        }

        // This swaps the fail panel into its plain failure view, showing the home and restart
        // buttons and the failure text.
        if (buttonName == "Crosss")
        {
            Home.SetActive(true);
            LIVES.SetActive(false);
            RESTART.SetActive(true);
            CONTINUE.SetActive(false);
            REWARD.SetActive(false);
            Videotxt.SetActive(false);
            Failtxt.SetActive(true);

        }

        // This matches retry, except that lives are set to 1 instead of 2.
        if (buttonName == "VideoCross")
        {
            isRestart = true;

            Invoke("TimeScale1", 1f);
            MenuUserInterface.Currentlives = 1;
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("GamePlay");
            loading.SetActive(true);
            Obstacles.isaddsd = true;
            isCheckPointCollected = false;

            hideLargeNativeAd();
            HideBanner();
                
            
        }
    }


    /// <summary>
    /// AddLife performs the same restart as the "retry" button: lives are set to 2, the checkpoint
    /// is cleared and GamePlay reloads.
    /// </summary>
    public void AddLife()
    {
            isRestart = true;

            Invoke("TimeScale1", 1f);
            MenuUserInterface.Currentlives = 2;
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("GamePlay");
            loading.SetActive(true);
            Obstacles.isaddsd = true;
            isCheckPointCollected = false;

            hideLargeNativeAd();
            HideBanner();
        
    }
     
    /// <summary>
    /// Called by name from the "continue" branch after its delay; it reloads the currently loaded
    /// scene.
    /// </summary>
    public void iscontinue()
    {
        Application.LoadLevel (Application.loadedLevel);

        hideLargeNativeAd();
        HideBanner();
            
    }


    /// <summary>
    /// isRewardShown must be set to true elsewhere before this call for a life to be granted. It is
    /// cleared afterwards, so a second call grants nothing.
    /// </summary>
    public void reward()
    {
        if (isRewardShown)
        {
            ContAndrewardVideoButton[0].SetActive(true);
            ContAndrewardVideoButton[1].SetActive(false);
            ContAndrewardVideoButton[2].SetActive(false);
            MenuUserInterface.Currentlives++;
            isRewardShown = false;
        }
        else
        {
            isRewardShown = false;
            GameFailPanel.transform.GetChild(1).gameObject.SetActive(true);
            FailCross.SetActive(true);
            VideoCross.SetActive(false);
        }
   
    }


    /// <summary>
    /// Lives become 5 and are saved, then the reload runs Start. Because 5 is positive, Start's
    /// last branch writes 6 to the stored "lives" value.
    /// </summary>
    public void InappReward()
    {
        MenuUserInterface.Currentlives =5;
        PlayerPrefs.SetInt("lives",MenuUserInterface.Currentlives);
        lives[0].text = MenuUserInterface.Currentlives.ToString();
        lives[1].text = "X "+MenuUserInterface.Currentlives;
        Application.LoadLevel(Application.loadedLevel);
    }
}
