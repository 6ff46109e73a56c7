using UnityEngine;
using Xunit;

public class MenuTests : Launch
{
    [Fact]
    public void FirstLaunchSeedsThePrefsAndShowsTheCash()
    {
        PlayerPrefs.Load();
        foreach (string key in new[] { "Cash", "LiteGREEN", "BLUE", "GREEN", "YELLOW" })
        {
            Assert.True(PlayerPrefs.HasKey(key));
            Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        }
        Assert.Equal("0 $", Menu.LivesText[0].text);
        Assert.Equal("0 $", Menu.LivesText[1].text);
        Assert.True(Menu.LevelsToiteract[0].interactable);
        Assert.False(Menu.LevelsToiteract[1].interactable);
    }
}
