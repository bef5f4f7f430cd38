/*
 * Opens the main menu and checks each button's printed output in full: the click sound, then the
 * ad, link, quit or volume change that the button makes.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Game
{
    [Fact]
    public void PlayRequestsAdMobThenLoadsLevelSelect()
    {
        Open("MainMenu");
        Find<MainMenu>().PlayButton();
        Engine.Frame();
        // Play shows the AdMob interstitial at once; the LevelSelect load is printed only after
        // the next frame.
        Assert.Equal(new[] { Click, "ad AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID", "scene LevelSelect loaded" }, Engine.printed);
    }

    [Theory]
    [InlineData("RateButton", "url https://play.google.com/store/apps/details?id=com.ralvalio.anacondasnake")]
    [InlineData("MoreGames", "url https://play.google.com/store/search?q=ralvalio")]
    [InlineData("ExitButton", "quit")]
    public void ButtonsClickThenAct(string button, string result)
    {
        Open("MainMenu");
        typeof(MainMenu).GetMethod(button).Invoke(Find<MainMenu>(), null);
        Assert.Equal(new[] { Click, result }, Engine.printed);
    }

    [Fact]
    public void VolumeSwitchesSoundOffAndOn()
    {
        Open("MainMenu");
        Find<MainMenu>().VolumeButton();
        // Each press toggles the listener volume between 1 and 0, and its click is printed at the
        // volume in force before the toggle.
        Assert.Equal(0, AudioListener.volume);
        Find<MainMenu>().VolumeButton();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(new[] { Click, "sound click at (0, 0, 0), volume 0" }, Engine.printed);
    }
}
