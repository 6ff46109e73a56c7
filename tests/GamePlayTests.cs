/*
 * Drives the game through the same command lines as the console player, one scenario a test, and
 * checks the scene objects, statics, PlayerPrefs and printed text that follow. Each test hands
 * commands to Run from the Launch base, whose returned text holds what Engine.Show wrote. Design
 * and Menu give the scripts of the loaded scene. Several tests set MenuUserInterface.Currentlives
 * or PlayerPrefs before a level starts, because those values decide which labels and buttons the
 * level shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Launch
{
    /// <summary>
    /// Build adds an RCCCarControllerV2 to each car in CarsToEnable, so this reads the controller
    /// of whichever car the level made the player.
    /// </summary>
    static RCCCarControllerV2 Car => Design.Player.GetComponent<RCCCarControllerV2>();
    static bool[] Shown(GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

    [Fact]
    public void StartingALevelSwitchesOnTheChosenLevelAndCar()
    {
        // Saving and then relaunching makes the menu read these values back through
        // PlayerPrefs.Load, as a fresh start of the program would.
        PlayerPrefs.SetInt("levels", 19);
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.Save();
        Player.Launch();
        // MenuUI goes, with the argument next, to the first script that has that public method.
        // The level command does nothing unless the first level button is interactable, which
        // Build leaves off.
        Run("MenuUI next", "level 1");
        Assert.Equal(new[] { false, true, false, false, false }, Shown(Design.CarsToEnable.ToArray()));
        Assert.Same(Design.CarsToEnable[1], Design.Player);
        Assert.True(Design.LevelsToEnable[0].activeSelf);
        Assert.Equal(new[] { true, false, false }, Shown(Design.ObjEnableDisable));
        Assert.True(Design.tutorial.activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal("2", Design.lives[0].text);
        Assert.Equal("x 2", Design.lives[1].text);
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
        Assert.Equal(new[] { true, false, false }, Shown(Design.ContAndrewardVideoButton));

        // GuiControl home loads MainMenu, so level 16 starts from a fresh GamePlay scene rather
        // than from the one still running.
        Run("GuiControl home", "level 16");
        Assert.True(Design.LevelsToEnable[15].activeSelf);
        Assert.Equal(new[] { false, true, true }, Shown(Design.ObjEnableDisable));
        Assert.False(Design.tutorial.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndResumeGivesItBack()
    {
        Run("level 1", "GuiControl pause");
        Assert.True(Design.GamePausePanel.activeSelf);
        Assert.False(Design.HUD.activeSelf);
        Assert.False(Car.steeringWheelControl);
        Assert.Equal(1000, Android_Unity_Ads.ChaPing_Id);
        Assert.Equal(1, Time.timeScale);
        // 0.3 / (1/64) = 19.2, which rounds to 19 frames. The pause brings timeScale to 0 only
        // some frames after the command, so right after it timeScale still reads 1.
        Run("wait 0.3");
        Assert.Equal(0, Time.timeScale);

        Run("GuiControl resume");
        Assert.False(Design.GamePausePanel.activeSelf);
        Assert.True(Design.HUD.activeSelf);
        Assert.True(Car.steeringWheelControl);
        Assert.Equal(1, Time.timeScale);
        // A resume in the very next frame keeps timeScale at 1 even after the pause's delay has
        // passed.
        Run("GuiControl pause", "GuiControl resume", "wait 0.3");
        Assert.Equal(1, Time.timeScale);

        // Engine.Frame clears Input.pressed at the end of each frame, so each escape command
        // toggles isGamePause exactly once.
        Run("escape");
        Assert.True(GameDesign.isGamePause);
        Run("escape");
        Assert.False(GameDesign.isGamePause);
    }

    [Fact]
    public void FinishingCompletesTheLevelASecondLater()
    {
        // Build starts mar with only its second child on. Finishing swaps the two children, but
        // the complete panel waits for the one-second delay.
        Run("level 1", "trigger finish", "trigger finish");
        GameObject mar = GameObject.FindGameObjectWithTag("mar");
        Assert.True(mar.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(mar.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Design.GameCompletePanel.activeSelf);

        // wait 1 is 64 frames. That is enough for the panel, the FinishCamera clone and the levels
        // count.
        string printed = Run("wait 1");
        Assert.True(Design.GameCompletePanel.activeSelf);
        Assert.False(Design.HUD.activeSelf);
        Assert.False(Car.enabled);
        Assert.False(Car.steeringWheelControl);
        Assert.Contains("FinishCamera(Clone): on", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        // Reloading from the file shows that Cash 600 was written by PlayerPrefs.Save, not only
        // set in memory.
        PlayerPrefs.Load();
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));

        // Once the level is complete, escape no longer pauses.
        Run("escape");
        Assert.False(GameDesign.isGamePause);
    }

    [Fact]
    public void HittingAnObstacleFailsOnceAndFlashesIt()
    {
        // The car and the obstacle each get OnTriggerEnter with the other's BoxCollider, which
        // Build gave them both.
        Run("level 1", "trigger obstacle");
        Assert.True(Design.GameFailPanel.activeSelf);
        Assert.False(Design.HUD.activeSelf);
        Assert.False(Car.steeringWheelControl);

        // The panel is switched off by hand, so the collision below shows that a second hit does
        // not fail the level again.
        Design.GameFailPanel.SetActive(false);
        Run("collide obstacle");
        Assert.False(Design.GameFailPanel.activeSelf);
        GameObject obstacle = GameObject.FindGameObjectWithTag("obstacle");
        Assert.False(obstacle.GetComponent<Animator>().enabled);
        // Build adds no Rigidbody to the obstacle, so the mass of 10 comes from the scripts' own
        // collision handling.
        Assert.Equal(10, obstacle.GetComponent<Rigidbody>().mass);
        // 0.25 s is 16 frames. After the first wait the obstacle wears the Obstacles material, and
        // after the second its own material, named obstacle by Build, is back.
        Run("wait 0.25");
        Assert.Same(Car.GetComponent<Obstacles>().materialToAssign, obstacle.GetComponent<Renderer>().material);
        Run("wait 0.25");
        Assert.Equal("obstacle", obstacle.GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void AFailBeforeTheFinishBlocksTheFinish()
    {
        // When the fail comes first, a later finish gives nothing, even after the full one-second
        // wait.
        Run("level 1", "trigger obstacle", "trigger finish", "wait 1");
        Assert.False(Design.GameCompletePanel.activeSelf);
        Assert.False(GameObject.FindGameObjectWithTag("mar").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void ButtonsAfterTheLevelLoadTheirScene()
    {
        Run("level 1");
        // GuiControl next returns to MainMenu with the levels panel open, marked by the static
        // GameDesign.isnext.
        Assert.Contains("loading: on", Run("GuiControl next"));
        Assert.True(GameDesign.isnext);
        Assert.True(Menu.LevelsPanel.activeSelf);
        Assert.False(Menu.MainAd.activeSelf);

        Run("level 1");
        string printed = Run("GuiControl home");
        Assert.Contains("loading: on", printed);
        Assert.Equal("MainMenu", Engine.loaded);

        Run("level 1");
        // Currentlives is static and outlives each reload, so it is set back to 0 before every
        // button.
        foreach ((string button, int lives) in new[] { ("GuiControl retry", 2), ("GuiControl VideoCross", 1), ("AddLife", 2) })
        {
            MenuUserInterface.Currentlives = 0;
            printed = Run(button);
            Assert.Contains("loading: on", printed);
            Assert.Contains("scene GamePlay loaded", printed);
            Assert.Equal(lives.ToString(), Design.lives[0].text);
        }
    }

    [Fact]
    public void ContinueReloadsAtTheCheckpointFiveSecondsLater()
    {
        // The continue frame plus 314 frames (4.9 × 64 = 313.6) plus 6 frames (0.1 × 64 = 6.4)
        // makes 321 steps of 1/64 s. That is just past five seconds, so the reload shows only in
        // the last wait. Build puts the checkpoint at (12, 0, 240).
        Run("level 1", "trigger checkpoint", "trigger obstacle", "GuiControl continue");
        Assert.Equal(1, MenuUserInterface.Currentlives);
        Assert.True(Design.loading.activeSelf);
        Assert.DoesNotContain("scene", Run("wait 4.9"));
        Assert.Contains("scene GamePlay loaded", Run("wait 0.1"));
        Assert.Equal(new Vector3(12, 0, 240), Design.Player.transform.position);
        Assert.Equal("1", Design.lives[0].text);
    }

    [Fact]
    public void GearCameraCloseAndCrosssButtons()
    {
        MenuUserInterface.Currentlives = 0;
        Run("level 1", "GuiControl gear");
        // Each gear press swaps the D and R gear buttons, and with them which of Race and Reverse
        // is on.
        Assert.Equal(new[] { false, true, false, true }, Shown(new[] { Design.DGear, Design.RGear, Design.Race, Design.Reverse }));
        Run("GuiControl gear");
        Assert.Equal(new[] { true, false, true, false }, Shown(new[] { Design.DGear, Design.RGear, Design.Race, Design.Reverse }));
        Run("GuiControl camera");
        Assert.False(Design.tutorial.activeSelf);

        Run("reward", "GuiControl close");
        Assert.False(Design.GameFailPanel.transform.GetChild(1).gameObject.activeSelf);

        Run("GuiControl Crosss");
        Assert.Equal(new[] { true, false, true, false, false, false, true },
            Shown(new[] { Design.Home, Design.LIVES, Design.RESTART, Design.CONTINUE, Design.REWARD, Design.Videotxt, Design.Failtxt }));
    }

    [Fact]
    public void RewardsGiveLives()
    {
        MenuUserInterface.Currentlives = 0;
        Run("level 1", "trigger obstacle");
        // The static flag is set by hand, as if the video had played. The reward then adds one
        // life and clears the flag.
        GameDesign.isRewardShown = true;
        Run("reward");
        Assert.Equal(1, MenuUserInterface.Currentlives);
        Assert.Equal(new[] { true, false, false }, Shown(Design.ContAndrewardVideoButton));
        Assert.False(GameDesign.isRewardShown);

        // Without the flag, reward gives no life and opens the fail panel's second child instead.
        Run("reward");
        Assert.Equal(1, MenuUserInterface.Currentlives);
        Assert.True(Design.GameFailPanel.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Design.FailCross.activeSelf);
        Assert.False(Design.VideoCross.activeSelf);

        string printed = Run("InappReward");
        // The carriage returns are dropped so the order check of labels before reload holds with
        // either line ending.
        Assert.Contains("lives[0]: \"5\"\nlives[1]: \"X 5\"\nscene GamePlay loaded", printed.Replace("\r", ""));
        Assert.Equal(5, MenuUserInterface.Currentlives);
    }

    [Fact]
    public void HurdleEventsSwitchItsCollider()
    {
        // Both events reach the Hurdle script that Build put on the hurdle object, the first
        // script with those methods.
        Run("level 1", "EventHurdleoff");
        BoxCollider collider = UnityEngine.Object.FindObjectOfType<Hurdle>().GetComponent<BoxCollider>();
        Assert.False(collider.enabled);
        Run("EventHurdleon");
        Assert.True(collider.enabled);
    }

    [Fact]
    public void GUIButtonLoadsByBuildIndex()
    {
        // Engine.Scenes lists GamePlay at index 0 and MainMenu at 1, so restart and next both land
        // on GamePlay here.
        Run("level 1");
        Assert.Contains("scene GamePlay loaded", Run("GUIButton restart"));
        Assert.Contains("scene GamePlay loaded", Run("GUIButton next"));
        Assert.Contains("scene MainMenu loaded", Run("GUIButton home"));
    }

    [Fact]
    public void LivesLabelsAtZeroAndBelowZero()
    {
        MenuUserInterface.Currentlives = 0;
        Run("level 1");
        Assert.Equal("0", Design.lives[0].text);
        Assert.Equal("x 1", Design.lives[1].text);
        Assert.Equal(new[] { false, true, false }, Shown(Design.ContAndrewardVideoButton));
        Assert.False(Design.CONTINUE.activeSelf);

        MenuUserInterface.Currentlives = -1;
        // The restart reloads GamePlay, so the labels and buttons are worked out again from the
        // new value.
        Run("GUIButton restart");
        Assert.Equal("0", Design.lives[0].text);
        Assert.Equal("x 1", Design.lives[1].text);
        Assert.Equal(new[] { false, false, true }, Shown(Design.ContAndrewardVideoButton));
    }

    [Fact]
    public void FinishingAReplayedLevelKeepsTheUnlockedLevels()
    {
        PlayerPrefs.SetInt("levels", 3);
        PlayerPrefs.Save();
        Player.Launch();
        // The saved count follows the highest level finished: level 1 leaves 3 as it is, and level
        // 4 raises it to 4.
        Run("level 1", "trigger finish", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        Run("GuiControl home", "level 4", "trigger finish", "wait 1");
        Assert.Equal(4, PlayerPrefs.GetInt("levels"));
    }
}
