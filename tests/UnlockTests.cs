/*
 * Covers the two ways to unlock selector content, a rewarded video and paying gems, and checks
 * saved keys, lock overlays and the unlock popup. Unlocked reports whether the popup child named
 * after the content is active, which tells which item the panel announces.
 */
using UnityEngine;
using Xunit;

public class UnlockTests
{
    static bool Unlocked(string content)
    {
        return Play.Get("Pupup").transform.Find(content).gameObject.activeSelf;
    }

    [Fact]
    public void ARewardedVideoOpensOnlyWhenReadyAndWatchingItUnlocksAndClosesThePopup()
    {
        Play.Menu();
        // With ads off the video button opens nothing. With ads on it opens the popup, and Watch
        // plays a Unity Ads rewarded video, removes the lock, saves 1 under Character3 and shows
        // the unlock panel.
        Play.Do("click Characters", "wait 1", "ads off", "click VideoCharacter3");
        Assert.False(Play.Shown("RewardedVideoPopup"));
        Play.Do("ads on", "click VideoCharacter3");
        Assert.True(Play.Shown("RewardedVideoPopup"));
        Assert.Contains("[ad] Unity Ads rewardedVideo", Play.Do("click Watch"));
        Assert.False(Play.Shown("RewardedVideoPopup"));
        Assert.False(Play.Get("LockCharacter3").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Character3"));
        Assert.True(Play.Shown("PlanetUnlock"));
        Assert.True(Unlocked("Character3"));
        // After 0.6 s, selecting the unlocked character saves 3 under CharcterIndex.
        Play.Do("click SelectCharacter3", "wait 0.6");
        Assert.Equal(3, PlayerPrefs.GetInt("CharcterIndex"));
    }

    [Fact]
    public void BuyingWithEnoughGemsPaysSavesAndShowsTheUnlockPanelAndTooFewChangeNothing()
    {
        // Prefs are cleared here and Menu is told to keep them, so the round starts with exactly
        // 14 gems.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Gems", 14);
        Play.Menu(keepProgress: true);
        // With 14 gems Planet3 stays locked and nothing is paid, and its select button is not
        // found.
        Play.Do("click Planets", "wait 1", "click BuyPlanet3");
        Assert.True(Play.Get("LockPlanet3").activeSelf);
        Assert.Equal(14, PlayerPrefs.GetInt("Gems"));
        Assert.False(Play.Shown("PlanetUnlock"));
        Assert.Contains("is not there", Play.Do("click SelectPlanet3"));

        // Planet2 leaves 4 of 14 gems, so it costs 10. The gem text, the Planet2 key and the
        // unlock panel all update, and closing the panel hides its Planet2 child.
        Play.Do("click BuyPlanet2");
        Assert.Equal(4, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("4", Play.Text("GemsText"));
        Assert.False(Play.Get("LockPlanet2").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Planet2"));
        Assert.True(Play.Shown("PlanetUnlock"));
        Assert.True(Unlocked("Planet2"));
        Play.Do("click CloseUnlock");
        Assert.False(Play.Shown("PlanetUnlock"));
        Assert.False(Unlocked("Planet2"));
        Play.Do("click SelectPlanet2");
        Assert.Equal(2, PlayerPrefs.GetInt("PlanetIndex"));
    }
}
