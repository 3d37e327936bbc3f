using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void CharacterSelectorStepsItsContentInSelectsSavesAndGoesBack()
    {
        Play.Menu();
        Play.Do("click Characters", "wait 0.1");
        Assert.False(Play.Shown("MainMenu"));
        Assert.False(Play.Shown("Player"));
        // The waits mark out a timeline: 0.1 s after opening, the content still sits at y 340 with
        // no item shown; by 0.4 s the first item is up but not the tenth; by 1.1 s the tenth has
        // reached full scale.
        Assert.Equal(340f, Play.Get<RectTransform>("CharacterContent").anchoredPosition.y);
        Assert.False(Play.Shown("ItemCharacter0"));
        Play.Do("wait 0.3");
        Assert.True(Play.Shown("ItemCharacter0"));
        Assert.False(Play.Shown("ItemCharacter9"));
        Play.Do("wait 0.7");
        Assert.Equal(Vector3.one, Play.Get("ItemCharacter9").transform.localScale);
        Play.Do("click SelectCharacter2", "wait 0.6");
        Assert.Equal(2, PlayerPrefs.GetInt("CharcterIndex"));
        Assert.True(Play.Shown("Character2"));
        Assert.False(Play.Get("Character0").activeSelf);
        Assert.Same(Play.Get("Character2").transform, Play.Get<PlayerMovementController>("Player").character);
        Assert.False(Play.Shown("CharacterSelector"));
        Assert.True(Play.Shown("MainMenu"));

        // Both the Back button and the Escape key must close the selector and return to the main
        // menu, leaving the saved index at 2.
        Play.Do("click Characters", "wait 1", "click CharactersBack", "wait 0.6");
        Assert.False(Play.Shown("CharacterSelector"));
        Assert.True(Play.Shown("MainMenu"));
        Play.Do("click Characters", "wait 1", "key escape", "wait 0.6");
        Assert.False(Play.Shown("CharacterSelector"));
        Assert.True(Play.Shown("MainMenu"));
        Assert.Equal(2, PlayerPrefs.GetInt("CharcterIndex"));
    }

    [Fact]
    public void PlanetSelectorSelectsSavesAndGoesBack()
    {
        Play.Menu();
        Play.Do("click Planets", "wait 1");
        Assert.False(Play.Shown("Planets"));
        Play.Do("click SelectPlanet1", "wait 0.6");
        Assert.Equal(1, PlayerPrefs.GetInt("PlanetIndex"));
        Assert.True(Play.Shown("Planet1"));
        Assert.False(Play.Get("Planet0").activeSelf);
        Assert.True(Play.Shown("MainMenu"));
        Play.Do("click Planets", "wait 1", "click PlanetsBack", "wait 0.6");
        Assert.False(Play.Shown("PlanetSelector"));
        Assert.True(Play.Shown("Planet1"));
        Assert.True(Play.Shown("MainMenu"));
    }

    [Fact]
    public void SoundToggleSetsTheSpriteTheVolumeAndTheSavedChoice()
    {
        Play.Menu();
        Play.Do("click Sound");
        Assert.Equal("mute", Play.Get<Image>("Sound").sprite.name);
        Assert.Equal(0f, AudioListener.volume);
        // The default 1 differs from the expected 0, so this check fails if nothing was saved; the
        // later read uses the default 0 for the same reason.
        Assert.Equal(0, PlayerPrefs.GetInt(GameController.Pref_IsSoundOn, 1));
        // AudioSource's Sound prints the volume times AudioListener.volume in the format 0.##, so
        // the tap sound at 1 × 0 shows as "ButtonTap 0".
        Assert.Contains("[sound] ButtonTap 0", Play.Do("click Characters"));
        Play.Do("click CharactersBack", "wait 0.6", "click Sound");
        Assert.Equal("unmute", Play.Get<Image>("Sound").sprite.name);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt(GameController.Pref_IsSoundOn, 0));
    }

    [Fact]
    public void BackKeyOffersExitOutsideARoundWhereYesQuitsAndNoReturns()
    {
        Play.Menu();
        Play.Do("key escape");
        Assert.True(Play.Shown("ExitPopup"));
        Assert.False(Play.Shown("MainMenu"));
        Play.Do("click No", "wait 0.6");
        Assert.False(Play.Shown("ExitPopup"));
        Assert.True(Play.Shown("MainMenu"));
        Play.Do("key escape", "key escape", "wait 0.6");
        Assert.False(Play.Shown("ExitPopup"));
        Assert.True(Play.Shown("MainMenu"));
        Play.Do("key escape");
        Assert.Contains("[app] quit", Play.Do("click Yes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackKeyClosesTheTopmostPopupFirstAndDoesNothingElseInARound()
    {
        Play.Menu();
        // Escape with the planet selector open must only close it; the exit popup must not appear
        // as well.
        Play.Do("click Planets", "wait 1", "key escape");
        Assert.False(Play.Shown("PlanetSelector"));
        Assert.False(Play.Shown("ExitPopup"));
        // After Play and 2.4 s the round is running, so Escape must neither open the popup nor
        // take the HUD away.
        Play.Do("wait 0.6", "click Play", "wait 2.4", "key escape");
        Assert.False(Play.Shown("ExitPopup"));
        Assert.True(Play.Shown("HUD"));
        Assert.True(Globals.isGameStarted);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirLinks()
    {
        Play.Menu();
        // Application.OpenURL prints the link after "[url] ", so only the store address prefix is
        // checked, not the id.
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=", Play.Do("click MoreGames"));
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=", Play.Do("click RateUs"));
    }

    [Fact]
    public void FestiveModeShowsTheFestiveCharacterAndSnowAndOffRestoresTheSavedChoices()
    {
        Play.Menu();
        Play.Do("click Characters", "wait 1", "click SelectCharacter2", "wait 0.6", "click Sound", "click Santa", "wait 0.6");
        Assert.True(Play.Shown("Character10"));
        Assert.False(Play.Get("Character2").activeSelf);
        Assert.True(Play.Shown("Snow"));
        Assert.Same(Play.Get("Character10").transform, Play.Get<PlayerMovementController>("Player").character);
        // Festive mode swaps the model without overwriting the saved index.
        Assert.Equal(2, PlayerPrefs.GetInt("CharcterIndex"));
        Play.Do("click Santa");
        Assert.True(Play.Shown("Character2"));
        Assert.False(Play.Get("Character10").activeSelf);
        Assert.False(Play.Shown("Snow"));
        Assert.Same(Play.Get("Character2").transform, Play.Get<PlayerMovementController>("Player").character);
        Assert.True(Play.Shown("Planet0"));
        Assert.Equal("mute", Play.Get<Image>("Sound").sprite.name);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        // Clears the saved file and leaves just 5 gems, so the run starts from a known state.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Gems", 5);
        Play.Menu(keepProgress: true);
        Play.Do("click Characters", "wait 1", "click BuyCharacter3", "click CloseUnlock", "click SelectCharacter3", "wait 0.6");
        Play.Do("click Planets", "wait 1", "click SelectPlanet1", "wait 0.6", "click Sound", "click Play", "wait 2.4", "hit gem");
        Play.Do("hit space", "wait 0.1", "hit hurdle", "wait 2.2");

        // A second start reads the same PlayerPrefs file, so the gems, the choices, mute and the
        // unlock made before must all come back.
        Play.Menu(keepProgress: true);
        Assert.Equal("1", Play.Text("GemsText"));
        Assert.True(Play.Shown("Character3"));
        Assert.True(Play.Shown("Planet1"));
        Assert.Equal("mute", Play.Get<Image>("Sound").sprite.name);
        Assert.Equal(0f, AudioListener.volume);
        Play.Do("click Characters", "wait 1");
        Assert.False(Play.Get("LockCharacter3").activeSelf);
        Assert.True(Play.Shown("LockCharacter4"));
        Play.Do("click CharactersBack", "wait 0.6");
        // Social's Report prints its "[games] score" line even when it refuses, so the line's
        // absence means no score was reported at all for a game over at 1.
        Assert.DoesNotContain("[games] score", Play.GameOver(1));
        Assert.Equal("1", Play.Text("BestScore"));
    }
}
