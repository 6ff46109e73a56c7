/*
 * Runs the main menu scene. Start seeds the saved cash and car-unlock keys in PlayerPrefs and
 * applies the stored music setting, and a once-a-second display_cash call keeps the cash labels
 * matched to the "Cash" pref. UI buttons all go through MenuUI by a string name; each branch
 * switches the menu, showroom, levels, exit and watch-video panels by hand, and Update's Escape
 * handling repeats most of the back logic. Car browsing moves the static CarSelected index through
 * carRoom and shows Play or Lock from the saved unlock flags, while buying subtracts a fixed price
 * from the "Cash" pref. LevelToSelect stores the chosen level in the static Level, which the
 * gameplay code reads, before loading the gameplay scene.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MenuUserInterface : MonoBehaviour
{
    /// <summary>
    /// Chosen level number. Start resets it to 1 and LevelToSelect overwrites it;
    /// Obstacles.levelComplete reads it to update the saved "levels" progress.
    /// </summary>
    public static int Level = 17;
    /// <summary>
    /// 1-based index into carRoom. "next" and "prev" keep it within 1..carRoom.Length by wrapping,
    /// and the Buy branch takes the price from it.
    /// </summary>
    public static int CarSelected = 1;
    static MenuUserInterface instance;
    public List<Button> LevelsToiteract;
    public GameObject MainAd;
    public GameObject MenuPanel, ShowRoom, ShowroomPanel, LevelsPanel, ExitPanel;
    public GameObject Play, Lock;
    public GameObject Buy;
    public GameObject WatchVideoPanel;
    public GameObject[] ContAndrewardVideoButton;
    public Text LevelNeededTounlock;
    public Animator mainMenu;
    public GameObject cam;
    public GameObject[] carRoom;
    public GameObject car1, car2, car3, car4, car5, car6;
    public GameObject MusicOn, MusicOff;
    bool IsmusicOn;
    public static bool isReward2 = false, isRewardShown = false;
    public GameObject Loading;
    public static bool isrewardCoins;

    public static int Currentlives;
    public static int Cash;

    public string[] temp;
    public static MenuUserInterface Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MenuUserInterface>();
            }
            return instance;
        }
    }
    /// <summary>
    /// Both labels show the cash total, so the array needs at least two elements: Start, Buy and
    /// SetLives index 0 and 1 without a length check.
    /// </summary>
    public Text[] LivesText;
    /// <summary>
    /// Set in Start, unlike Instance, which searches the scene on demand.
    /// </summary>
    public static MenuUserInterface instance1;


    void Start()
    {
        instance1 = this;
        // Each missing key is written as 0 so later GetInt calls and unlock checks read a defined
        // value; keys already present are left alone, which keeps saved progress.
        if (PlayerPrefs.HasKey("Cash"))
        { }
        else
        {
            PlayerPrefs.SetInt("Cash", 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.HasKey("LiteGREEN"))
        { }
        else
        {
            PlayerPrefs.SetInt("LiteGREEN", 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.HasKey("BLUE"))
        { }
        else
        {
            PlayerPrefs.SetInt("BLUE", 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.HasKey("GREEN"))
        { }
        else
        {
            PlayerPrefs.SetInt("GREEN", 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.HasKey("YELLOW"))
        { }
        else
        {
            PlayerPrefs.SetInt("YELLOW", 0);
            PlayerPrefs.Save();
        }
        // Lives start at 2 on every menu load, and Cash is reloaded from the saved pref.
        Currentlives = 2;
        Cash = PlayerPrefs.GetInt("Cash", 0);

        LivesText[0].text = Cash + " $";
        LivesText[1].text = Cash + " $";
        isrewardCoins = false;
       
        // When GameDesign.isnext is set, the menu opens straight on the levels panel with MainAd
        // hidden.
        if (GameDesign.isnext)
        {
            MainAd.SetActive(false);
            LevelsPanel.SetActive(true);
            hideLargeNativeAd();
        }
        Level = 1;
        Time.timeScale = 1;

        // Enables level buttons 0 through the saved "levels" value: with "levels" = 3 and ten
        // buttons, buttons 0 to 3 become clickable. The Count bound stops the index when the saved
        // value runs past the list, and a missing key gives 0, so only the first button.
        for (int i = 0; i <= PlayerPrefs.GetInt("levels") && i < LevelsToiteract.Count; i++)
        {
            LevelsToiteract[i].interactable = true;
        }

        // The "music" pref is 0 for on; a missing key also reads as 0, so music defaults to on.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            IsmusicOn = true;
        }
        else
        {
            IsmusicOn = false;
        }

        if (IsmusicOn)
        {
            MusicOff.SetActive(false);
            MusicOn.SetActive(true);
            // AudioListener.pause silences all game audio at once rather than one source.
            AudioListener.pause = false;
        }
        else
        {

            MusicOff.SetActive(true);
            MusicOn.SetActive(false);
            AudioListener.pause = true;
        }
        // Starts after 1 second and repeats every second, so cash written to the pref elsewhere
        // (for example by reward) shows within about a second.
        InvokeRepeating("display_cash", 1.0f, 1.0f);
    }
    /// <summary>
    /// Re-reads the pref each tick. The label checks use Unity's object test, which skips labels
    /// that have been destroyed, but still index the array.
    /// </summary>
    void display_cash()
    {
        Cash = PlayerPrefs.GetInt("Cash", 0);
        if (LivesText[0])
        {

            LivesText[0].text = Cash + " $";
        }
        if (LivesText[1])
        {

            LivesText[1].text = Cash + " $";
        }

    }

    void ShowPanelQuitAds()
    {
    } void ShowBuyAds()
    {
        ShowBannerAd();
        showlargeNativeAd();
    }






    private void ShowBannerAd()
    {
    }
    private void hide_BannerAd()
    {
    }
    public void showlargeNativeAd()
    {
    }
    public void hideLargeNativeAd()
    {
    }
    /// <summary>
    /// Restores normal game speed; the Escape showroom path and "Cros" schedule it one second
    /// ahead.
    /// </summary>
    void TimeScale1()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Opens a store page in the external browser or store app.
    /// </summary>
    public void Link1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.draveza.warship.battle&hl=en");

    }
    public void Link2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.draveza.operation.desert.storm&hl=en");

    }

    /// <summary>
    /// Tip timer: "watchvideo" sets isShow, and Update hides the tip once t passes one second.
    /// </summary>
    bool isShow = false;
    float t = 0;
    public Text tip;
    void Update()
    {
        if (isShow)
        {
            // Time.deltaTime is scaled time, so while Time.timeScale is 0 the tip stays visible.
            t += Time.deltaTime;
            if (t > 1f)
            {
                t = 0;
                isShow = false;
                tip.gameObject.SetActive(false);
            }
        }


        // CarSelected never drops below 1, so this runs every frame and always eases the camera
        // toward car1. Lerp with deltaTime covers a fraction of the remaining gap each frame
        // (about 1/60 at 60 fps), so the camera approaches without overshooting.
        if (CarSelected >= 1)
        {
            cam.transform.position = Vector3.Lerp(cam.transform.position, car1.transform.position, Time.deltaTime * 1f);
            cam.transform.rotation = Quaternion.Lerp(cam.transform.rotation, car1.transform.rotation, Time.deltaTime * 1f);
        }


        // Panels are checked in order exit, menu, showroom, levels, and only the first active one
        // reacts; on the main menu Escape does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitPanel.activeSelf == true)
            {
                ExitPanel.SetActive(false);
                MenuPanel.SetActive(true);
                MainAd.SetActive(true);
                hideLargeNativeAd();
                HideBanner();
            }

            else if (MenuPanel.activeSelf == true)
            {
            }
            else if (ShowRoom.activeSelf == true)
            {
                // Showroom goes back to the main menu, with normal time restored one second later.
                Invoke("TimeScale1", 1);
                ShowroomPanel.SetActive(false);
                ShowRoom.SetActive(false);
                MenuPanel.SetActive(true);
                mainMenu.enabled = true;
                MainAd.SetActive(true);
                hideLargeNativeAd();
                HideBanner();
            }

            else if (LevelsPanel.activeSelf == true)
            {
                // Levels goes back to the showroom, the same as the "back1" button.
                ExitPanel.SetActive(false);
                ShowRoom.SetActive(true);
                ShowroomPanel.SetActive(true);
                mainMenu.enabled = false;
                LevelsPanel.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Single handler for button clicks that pass a string. Each branch is a separate if on an
    /// exact, case-sensitive name ("Cros" and "cross" are different branches), and an unknown name
    /// does nothing.
    /// </summary>
    public void MenuUI(string buttonName)
    {

        #region Button Functionality
        if (buttonName == "play")
        {
            // The showroom model appears at once; ShowroomPanel appears through showroom() one
            // second later, which also hides MenuPanel.
            ShowRoom.SetActive(true);
            mainMenu.enabled = false;
            MainAd.SetActive(false);
            Invoke("showroom", 1);
            Android_Unity_Ads.ChaPing_Id = 1001;
            Android_Unity_Ads.ChaPingShow();
        }
        if (buttonName == "back1")
        {

            ExitPanel.SetActive(false);
            ShowRoom.SetActive(true);
            ShowroomPanel.SetActive(true);
            mainMenu.enabled = false;
            LevelsPanel.SetActive(false);
            hideLargeNativeAd();
        }
        if (buttonName == "Buy")
        {
            // Prices by CarSelected: 1 and 2 cost 1300, 3 costs 1900, 4 costs 2800 and 5 costs
            // 3500. With enough cash, the unlock flag is set, the price is deducted and saved, and
            // the labels update: 2000 cash buying car 3 leaves 100. With too little cash, the
            // watch-video panel opens instead. A value outside 1..5 only prints a message.
            if (CarSelected == 1)
            {
                if (PlayerPrefs.GetInt("Cash") >= 1300)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                    ShowRoom.SetActive(true);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(true);
                    PlayerPrefs.SetInt("LiteGREEN", 1);
                    // The new flag and the lower cash are written to disk together by the Save
                    // call at the end of the branch.
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 1300);
                    Cash = PlayerPrefs.GetInt("Cash");
                    LivesText[0].text = Cash + " $";
                    LivesText[1].text = Cash + " $";
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("Cash") < 1300)
                {
                    WatchVideoPanel.SetActive(true);
                    ShowRoom.SetActive(false);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(false);
                    // The short delay runs ShowBuyAds after the panel switch above.
                    Invoke("ShowBuyAds", 0.03f);
                }

            }
            else if (CarSelected == 2)
            {
                if (PlayerPrefs.GetInt("Cash") >= 1300)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                    ShowRoom.SetActive(true);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(true);
                    PlayerPrefs.SetInt("LiteGREEN", 1);
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 1300);
                    Cash = PlayerPrefs.GetInt("Cash");
                    LivesText[0].text = Cash + " $";
                    LivesText[1].text = Cash + " $";
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("Cash") < 1300)
                {
                    WatchVideoPanel.SetActive(true);
                    ShowRoom.SetActive(false);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(false);
                    Invoke("ShowBuyAds", 0.03f);
                }

            }
            else if (CarSelected == 3)
            {
                if (PlayerPrefs.GetInt("Cash") >= 1900)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                    ShowRoom.SetActive(true);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(true);
                    PlayerPrefs.SetInt("BLUE", 1);
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 1900);
                    Cash = PlayerPrefs.GetInt("Cash");
                    LivesText[0].text = Cash + " $";
                    LivesText[1].text = Cash + " $";
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("Cash") < 1900)
                {
                    WatchVideoPanel.SetActive(true);
                    ShowRoom.SetActive(false);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(false);
                    Invoke("ShowBuyAds", 0.03f);
                }

            }
            else if (CarSelected == 4)
            {
                if (PlayerPrefs.GetInt("Cash") >= 2800)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                    ShowRoom.SetActive(true);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(true);
                    PlayerPrefs.SetInt("GREEN", 1);
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 2800);
                    Cash = PlayerPrefs.GetInt("Cash");
                    LivesText[0].text = Cash + " $";
                    LivesText[1].text = Cash + " $";
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("Cash") < 2800)
                {
                    WatchVideoPanel.SetActive(true);
                    ShowRoom.SetActive(false);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(false);
                    Invoke("ShowBuyAds", 0.03f);
                }

            }
            else if (CarSelected == 5)
            {
                if (PlayerPrefs.GetInt("Cash") >= 3500)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                    ShowRoom.SetActive(true);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(true);
                    PlayerPrefs.SetInt("YELLOW", 1);
                    PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 3500);
                    Cash = PlayerPrefs.GetInt("Cash");
                    LivesText[0].text = Cash + " $";
                    LivesText[1].text = Cash + " $";
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("Cash") < 3500)
                {
                    WatchVideoPanel.SetActive(true);
                    ShowRoom.SetActive(false);
                    mainMenu.enabled = false;
                    MainAd.SetActive(false);
                    ShowroomPanel.SetActive(false);
                    Invoke("ShowBuyAds", 0.03f);
                }

            }
            else
                print("In Correct Car");
        }
        // Hides every other panel and opens the level list.
        if (buttonName == "levels")
        {
            ShowroomPanel.SetActive(false);
            ShowRoom.SetActive(false);
            MenuPanel.SetActive(false);
            LevelsPanel.SetActive(true);
            hideLargeNativeAd();
            Android_Unity_Ads.ChaPing_Id = 1000;
            Android_Unity_Ads.ChaPingShow();
        }

        if (buttonName == "back")
        {
            // Coming from gameplay, "back" hides all four panels and brings back the animated main
            // menu and MainAd.
            if (GameDesign.isnext)
            {
                ShowRoom.SetActive(false);
                ShowroomPanel.SetActive(false);
                MenuPanel.SetActive(false);
                mainMenu.enabled = true;
                MainAd.SetActive(true);
                LevelsPanel.SetActive(false);
                HideBanner();


            }
            else
            {
                // These checks run in sequence; closing the exit panel skips the menu check, so
                // the same press does not open the exit panel again.
                if (ExitPanel.activeSelf == true)
                {
                    MenuPanel.SetActive(true);
                    ExitPanel.SetActive(false);
                }

                else if (MenuPanel.activeSelf == true)
                {
                    MenuPanel.SetActive(false);
                    ExitPanel.SetActive(true);
                    MainAd.SetActive(false);
                }


                // These two checks are plain ifs after the exit/menu pair. A showroom press turns
                // MenuPanel on only after the menu check has run, so the exit panel does not open
                // on the same press.
                if (ShowRoom.activeSelf == true)
                {
                    ShowroomPanel.SetActive(false);

                    ShowRoom.SetActive(false);
                    MenuPanel.SetActive(true);
                    mainMenu.enabled = true;
                    MainAd.SetActive(true);
                    HideBanner();
                }

                // This check runs after the showroom check, so a press on the levels panel stops
                // at the showroom and does not fall through to the main menu.
                if (LevelsPanel.activeSelf == true)
                {
                    LevelsPanel.SetActive(false);
                    ShowRoom.SetActive(true);
                    MainAd.SetActive(false);
                }


            }
            // Runs after every "back" press, whichever path was taken.
            hideLargeNativeAd();
        }

        if (buttonName == "yes")
        {
            Application.Quit();
        }
        // Leaves the watch-video panel for the showroom and restores normal time one second later.
        if (buttonName == "Cros")
        {
            Invoke("TimeScale1", 1);
            ShowroomPanel.SetActive(true);
            ShowRoom.SetActive(true);
            ExitPanel.SetActive(false);
            WatchVideoPanel.SetActive(false);
            MenuPanel.SetActive(false);
            LevelsPanel.SetActive(false);
            MainAd.SetActive(false);
            hideLargeNativeAd();

        }
        if (buttonName == "watchvideo")
        {
            Android_Unity_Ads.ShiPin_Id = 1;
            Android_Unity_Ads.ShiPinShow();
            tip.gameObject.SetActive(true);
            // Update hides the tip again about one second later.
            isShow = true;
        }
        if (buttonName == "close")
        {
            // Child 1 of WatchVideoPanel is found by position in the hierarchy; reward turns the
            // same child back on, so reordering the children changes both.
            WatchVideoPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
        if (buttonName == "no")
        {
            ExitPanel.SetActive(false);
            MenuPanel.SetActive(true);
            MainAd.SetActive(true);
            HideBanner();
            hideLargeNativeAd();

        }
        if (buttonName == "cross")
        {
            ExitPanel.SetActive(false);
            MenuPanel.SetActive(true);
        }
        if (buttonName == "exit")
        {
            ExitPanel.SetActive(true);
            ShowPanelQuitAds();

        }
        #endregion

        #region Car Selection
        if (buttonName == "next")
        {
            // Wraps forward: with five rooms, 5 becomes 1. Car 1 is always playable; cars 2 to 5
            // show Lock and their price until their pref flag is 1, and indices above 5 leave Play
            // and Lock as they were.
            CarSelected++;
            if (CarSelected > carRoom.Length)
                CarSelected = 1;
            if (CarSelected == 1)
            {
                Play.SetActive(true);
                Lock.SetActive(false);
            }
            if (CarSelected == 2)
            {
                if (PlayerPrefs.GetInt("LiteGREEN") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "1300 $";
                }
            }
            if (CarSelected == 3)
            {
                if (PlayerPrefs.GetInt("BLUE") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "1900 $";
                }
            }
            if (CarSelected == 4)
            {
                if (PlayerPrefs.GetInt("GREEN") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "2800 $";
                }
            }
            if (CarSelected == 5)
            {
                if (PlayerPrefs.GetInt("YELLOW") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "3500 $";
                }
            }



            // Every room is turned off first so only the selected one stays visible.
            foreach (GameObject g in carRoom)
            {
                g.SetActive(false);
            }
            carRoom[CarSelected - 1].SetActive(true);
        }
        if (buttonName == "prev")
        {
            // Wraps backward: 1 becomes carRoom.Length. The Play/Lock checks below match the
            // "next" branch.
            CarSelected--;
            if (CarSelected < 1)
                CarSelected = carRoom.Length;
            if (CarSelected == 1)
            {
                Play.SetActive(true);
                Lock.SetActive(false);
            }if (CarSelected == 2)
            {
                if (PlayerPrefs.GetInt("LiteGREEN") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "1300 $";
                }
            }
            if (CarSelected == 3)
            {
                if (PlayerPrefs.GetInt("BLUE") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "1900 $";
                }
            }
            if (CarSelected == 4)
            {
                if (PlayerPrefs.GetInt("GREEN") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "2800 $";
                }
            }
            if (CarSelected == 5)
            {
                if (PlayerPrefs.GetInt("YELLOW") == 1)
                {
                    Play.SetActive(true);
                    Lock.SetActive(false);
                }
                else
                {
                    Play.SetActive(false);
                    Lock.SetActive(true);
                    LevelNeededTounlock.text = "3500 $";
                }
            }

            foreach (GameObject g in carRoom)
            {
                g.SetActive(false);
            }
            carRoom[CarSelected - 1].SetActive(true);
        }
        #endregion

        #region Music
        if (buttonName == "music")
        {
            // The new state is stored in the "music" pref, which Start reads on the next menu
            // load.
            IsmusicOn = !IsmusicOn;
            if (IsmusicOn)
            {
                MusicOff.SetActive(false);
                MusicOn.SetActive(true);
                // music = 0 for on
                PlayerPrefs.SetInt("music", 0);
                AudioListener.pause = false;
            }
            else
            {
                MusicOff.SetActive(true);
                MusicOn.SetActive(false);
                // music = 1 for off
                PlayerPrefs.SetInt("music", 1);
                AudioListener.pause = true;
            }
        }
        #endregion
        #region QUIT PANEL ADDS
        // Opens a developer page in the store.
        if (buttonName == "Ad1")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        }
        if (buttonName == "QuiteAd")
        {

        }
        #endregion
        if (buttonName == "rate")
        {

            // Passes an empty string as the first argument and a store link as the second.
            SocialNetworks.ShareURL(string.Empty, "https://play.google.com/store/apps/details?id=com.galtaro.real.city.car.parking");
        }


    }

    /// <summary>
    /// When isRewardShown is true, the on-screen button is enabled and 100 cash is added: 250
    /// becomes 350. Otherwise child 1 of WatchVideoPanel is shown again. The flag is false on both
    /// paths, so each grant needs it set again.
    /// </summary>
    public void reward()
    {

        if (isRewardShown)
        {
            ContAndrewardVideoButton[0].SetActive(true);
            // Kept in the "Cash" pref, which the next display_cash tick shows.
            Cash = PlayerPrefs.GetInt("Cash") + 100;
            PlayerPrefs.SetInt("Cash", Cash);
            PlayerPrefs.Save();
            isRewardShown = false;

        }
        else
        {
            isRewardShown = false;
            WatchVideoPanel.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes both labels and the static Cash straight from the pref.
    /// </summary>
    public void SetLives()
    {
        LivesText[0].text = PlayerPrefs.GetInt("Cash") + " $";
        LivesText[1].text = PlayerPrefs.GetInt("Cash") + " $";
        Cash = PlayerPrefs.GetInt("Cash", 0);
    }

    /// <summary>
    /// Runs one second after "play"; it schedules the showroom ad call for the next frame, then
    /// swaps the menu for the showroom panel.
    /// </summary>
    void showroom()
    {

        Invoke("ShowMainSelectShowroomAds", 0f);
        ShowroomPanel.SetActive(true);
        MenuPanel.SetActive(false);

    }
    void ShowInterstitial()
    {

    }
    void HideBanner()
    {

    }
    void ShowMainSelectShowroomAds()
    {
        ShowBannerAd();
    }
    public void LevelToSelect(int levelNum)
    {
        Invoke("ShowInterstitial", 0.2f);
        // Level is set before the asynchronous load so the gameplay scene reads the chosen value;
        // the Loading object stays up while the scene loads.
        Level = levelNum;
        Loading.SetActive(true);
        SceneManager.LoadSceneAsync("GamePlay");
        hideLargeNativeAd();
        HideBanner();
    }

    public void refresh_cash()
    {
        // Updates only the first label, as a bare number without the " $" suffix.
        LivesText[0].text = PlayerPrefs.GetInt("Cash") + "";
    }
}
