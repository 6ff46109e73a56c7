/*
 * Drives the menu scene through text commands and checks its panels, car showroom, purchases,
 * music setting and cash labels against the saved prefs. Each test starts from the fresh first
 * launch set up by the Launch constructor, then sends commands through Run, which also captures
 * what the example prints. Menu is looked up again on every access, so assertions made after a
 * second Player.Launch see the newly loaded menu object. Where a test must prove a value was
 * saved, it reloads the prefs before reading them back.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Launch
{
    [Fact]
    public void FirstLaunchSeedsThePrefsAndShowsTheCash()
    {
        // A first launch is expected to write each key as 0, so the -1 fallback would appear only
        // if a key had not been written at all.
        PlayerPrefs.Load();
        foreach (string key in new[] { "Cash", "LiteGREEN", "BLUE", "GREEN", "YELLOW" })
        {
            Assert.True(PlayerPrefs.HasKey(key));
            Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        }
        Assert.Equal("0 $", Menu.LivesText[0].text);
        Assert.Equal("0 $", Menu.LivesText[1].text);
        // With no levels pref saved yet, only the first level button is expected to be usable.
        Assert.True(Menu.LevelsToiteract[0].interactable);
        Assert.False(Menu.LevelsToiteract[1].interactable);
    }

    [Fact]
    public void StartRestoresTheSaveAndDisplayCashFollowsTheCash()
    {
        // The prefs are saved before a second Player.Launch, so the start code reads them as it
        // would on a later run; levels 3 unlocks four buttons, indexes 0 to 3, and music 1 means
        // muted.
        PlayerPrefs.SetInt("Cash", 500);
        PlayerPrefs.SetInt("levels", 3);
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.Save();
        Player.Launch();
        Assert.Equal("500 $", Menu.LivesText[1].text);
        Assert.Equal(new[] { true, true, true, true, false }, Menu.LevelsToiteract.Take(5).Select(b => b.interactable));
        Assert.True(Menu.MusicOff.activeSelf);
        Assert.False(Menu.MusicOn.activeSelf);
        Assert.True(AudioListener.pause);

        // Cash is changed without any menu command, and both labels must show it after a one
        // second wait, so the display is refreshed over time and not only at start.
        PlayerPrefs.SetInt("Cash", 800);
        Run("wait 1");
        Assert.Equal("800 $", Menu.LivesText[0].text);
        Assert.Equal("800 $", Menu.LivesText[1].text);
    }

    [Fact]
    public void ButtonsOpenAndCloseThePanels()
    {
        // Play opens the showroom at once, but its inner panel is expected only after a one second
        // wait.
        Run("MenuUI play");
        Assert.True(Menu.ShowRoom.activeSelf);
        Assert.False(Menu.ShowroomPanel.activeSelf);
        Assert.Equal(1001, Android_Unity_Ads.ChaPing_Id);
        Run("wait 1");
        Assert.True(Menu.ShowroomPanel.activeSelf);
        Assert.False(Menu.MenuPanel.activeSelf);

        Run("MenuUI levels");
        Assert.True(Menu.LevelsPanel.activeSelf);
        Assert.False(Menu.ShowRoom.activeSelf);
        Assert.Equal(1000, Android_Unity_Ads.ChaPing_Id);
        Run("MenuUI back1");
        Assert.True(Menu.ShowroomPanel.activeSelf);
        Assert.False(Menu.LevelsPanel.activeSelf);
        Run("MenuUI back");
        Assert.True(Menu.MenuPanel.activeSelf);
        Assert.False(Menu.ShowRoom.activeSelf);

        Run("MenuUI exit");
        Assert.True(Menu.ExitPanel.activeSelf);
        Run("MenuUI no");
        Assert.False(Menu.ExitPanel.activeSelf);
        Assert.True(Menu.MainAd.activeSelf);
        // Cros is a separate command from cross and is expected to open the showroom.
        Run("MenuUI exit", "MenuUI cross");
        Assert.False(Menu.ExitPanel.activeSelf);
        Run("MenuUI Cros");
        Assert.True(Menu.ShowRoom.activeSelf);
        Assert.False(Menu.MenuPanel.activeSelf);

        Assert.Contains("quit", Run("MenuUI yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeWalksBack()
    {
        // Escape is checked at three depths: from the exit panel to the menu, from the showroom to
        // the menu, and from levels to the showroom.
        Run("MenuUI exit", "escape");
        Assert.False(Menu.ExitPanel.activeSelf);
        Assert.True(Menu.MenuPanel.activeSelf);

        Run("MenuUI play", "wait 1", "escape");
        Assert.False(Menu.ShowRoom.activeSelf);
        Assert.True(Menu.MenuPanel.activeSelf);

        Run("MenuUI levels", "escape");
        Assert.False(Menu.LevelsPanel.activeSelf);
        Assert.True(Menu.ShowRoom.activeSelf);
    }

    [Fact]
    public void NextShowsOnlyTheChosenCarAndWraps()
    {
        // From car 1, next selects car 2, which is not owned on a first launch, so the lock shows
        // with its 1300 price.
        Run("MenuUI next");
        Assert.Equal(new[] { false, true, false, false, false }, Menu.carRoom.Select(c => c.activeSelf));
        Assert.True(Menu.Lock.activeSelf);
        Assert.False(Menu.Play.activeSelf);
        Assert.Equal("1300 $", Menu.LevelNeededTounlock.text);

        // Four more presses go from car 2 to car 5 and then wrap to car 1, which can be played
        // without buying.
        Run("MenuUI next", "MenuUI next", "MenuUI next", "MenuUI next");
        Assert.Equal(1, MenuUserInterface.CarSelected);
        Assert.True(Menu.carRoom[0].activeSelf);
        Assert.True(Menu.Play.activeSelf);
        Assert.False(Menu.Lock.activeSelf);
    }

    [Fact]
    public void PrevWrapsBelowCarOne()
    {
        // From car 1, prev wraps to car 5, the last car, priced at 3500.
        Run("MenuUI prev");
        Assert.Equal(5, MenuUserInterface.CarSelected);
        Assert.Equal(new[] { false, false, false, false, true }, Menu.carRoom.Select(c => c.activeSelf));
        Assert.Equal("3500 $", Menu.LevelNeededTounlock.text);
    }

    [Fact]
    public void BuyTakesThePriceAndSaves()
    {
        // 1500 minus the 1300 price of car 2 leaves 200; reloading the prefs shows that the
        // purchase and the new balance were saved.
        PlayerPrefs.SetInt("Cash", 1500);
        Run("MenuUI next", "MenuUI Buy");
        PlayerPrefs.Load();
        Assert.Equal(1, PlayerPrefs.GetInt("LiteGREEN"));
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
        Assert.True(Menu.Play.activeSelf);
        Assert.False(Menu.Lock.activeSelf);
        Assert.Equal("200 $", Menu.LivesText[1].text);
    }

    [Fact]
    public void BuyWithTooLittleCashOpensTheWatchVideoPanel()
    {
        // 1299 is one short of the price, so nothing is bought and the watch video panel takes the
        // place of the showroom.
        PlayerPrefs.SetInt("Cash", 1299);
        Run("MenuUI next", "MenuUI Buy");
        Assert.True(Menu.WatchVideoPanel.activeSelf);
        Assert.False(Menu.ShowRoom.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LiteGREEN"));
        Assert.Equal(1299, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void MusicToggleIsKeptForTheNextLaunch()
    {
        Run("MenuUI music");
        Assert.True(Menu.MusicOff.activeSelf);
        Assert.False(Menu.MusicOn.activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));

        // Quit followed by Launch acts as a restart that keeps the prefs file, so the muted state
        // has to come from the saved pref.
        Application.Quit();
        Player.Launch();
        Assert.True(Menu.MusicOff.activeSelf);
        Assert.True(AudioListener.pause);
        Run("MenuUI music");
        Assert.True(Menu.MusicOn.activeSelf);
        Assert.False(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
    }

    [Fact]
    public void WatchingAVideoAddsOneHundredCashOnlyWhenRewarded()
    {
        Run("MenuUI watchvideo");
        Assert.Equal(1, Android_Unity_Ads.ShiPin_Id);
        Assert.True(Menu.tip.gameObject.activeSelf);
        // The tip must be hidden within 1.1 seconds of appearing.
        Run("wait 1.1");
        Assert.False(Menu.tip.gameObject.activeSelf);

        // The set flag marks a finished ad, so reward pays 100 once and clears it; the second
        // reward, with the flag false, pays nothing and instead shows the panel's second child,
        // which close hides.
        MenuUserInterface.isRewardShown = true;
        Run("reward", "wait 1");
        PlayerPrefs.Load();
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("100 $", Menu.LivesText[0].text);
        Assert.False(MenuUserInterface.isRewardShown);

        Run("reward");
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.True(Menu.WatchVideoPanel.transform.GetChild(1).gameObject.activeSelf);
        Run("MenuUI close");
        Assert.False(Menu.WatchVideoPanel.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void OnlyAnUnlockedLevelLoads()
    {
        // Level 2 is locked on a first launch, so the menu scene stays loaded and no loading
        // screen appears.
        Run("level 2");
        Assert.Equal("MainMenu", Engine.loaded);
        Assert.False(Menu.Loading.activeSelf);

        string printed = Run("level 1");
        Assert.Contains("Loading: on", printed);
        Assert.Equal("GamePlay", Engine.loaded);
        Assert.Equal(1, MenuUserInterface.Level);
    }

    [Fact]
    public void LinksOpenTheStorePages()
    {
        // Four commands are expected to print four store page openings, each at the start of its
        // own line.
        string printed = Run("Link1", "Link2", "MenuUI Ad1", "MenuUI rate");
        Assert.Equal(4, Regex.Matches(printed, "^open https://play.google.com/store/apps/", RegexOptions.Multiline).Count);
        Assert.Contains("com.galtaro.real.city.car.parking", printed);
    }

    [Fact]
    public void SetLivesAndRefreshCashShowTheCash()
    {
        // SetLives writes the value with a dollar suffix and stores it in the static Cash;
        // refresh_cash then writes the bare number into the first label.
        PlayerPrefs.SetInt("Cash", 700);
        Run("SetLives");
        Assert.Equal("700 $", Menu.LivesText[0].text);
        Assert.Equal("700 $", Menu.LivesText[1].text);
        Assert.Equal(700, MenuUserInterface.Cash);
        Run("refresh_cash");
        Assert.Equal("700", Menu.LivesText[0].text);
    }

    [Fact]
    public void BackChecksRunInSequence()
    {
        // Back acts on whatever is open: from the menu it opens the exit panel, a second press
        // closes it, from levels it returns to the showroom, and with GameDesign.isnext set it
        // leaves the showroom and shows the main ad.
        Run("MenuUI back");
        Assert.True(Menu.ExitPanel.activeSelf);
        Assert.False(Menu.MenuPanel.activeSelf);
        Run("MenuUI back");
        Assert.False(Menu.ExitPanel.activeSelf);
        Assert.True(Menu.MenuPanel.activeSelf);

        Run("MenuUI levels", "MenuUI back");
        Assert.False(Menu.LevelsPanel.activeSelf);
        Assert.True(Menu.ShowRoom.activeSelf);

        GameDesign.isnext = true;
        Run("MenuUI back");
        Assert.False(Menu.ShowRoom.activeSelf);
        Assert.True(Menu.MainAd.activeSelf);
    }
}
