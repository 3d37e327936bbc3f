/*
 * Plays whole rounds through the Play helpers and checks what the player, hurdles, gems, scores,
 * ads and game services do in response. Each test starts over with Play.Menu, Play.Round or
 * Play.Start, which clear saved prefs, so no test leans on another's progress. Play.Do returns
 * only the text printed during that call, so sounds, ads and service calls are checked by their
 * bracketed tags in that slice of output.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RoundTests
{
    [Fact]
    public void PressWalksAndTurnsWhileHeldReleaseStopsAndOutsideARoundNothingHappens()
    {
        Play.Menu();
        var player = Play.Get("Player").transform;
        var character = Play.Get("Character0").transform;
        var animator = character.GetComponent<Animator>();
        // Before Play is clicked, half a second of holding must leave the player unturned and not
        // walking.
        Play.Do("press", "wait 0.5", "release");
        Assert.Equal(0f, player.rotation.eulerAngles.z);
        Assert.False(animator.GetBool("Walk"));

        Play.Do("click Play", "wait 2.4");
        // The round is running 2.4 s after Play. eulerAngles.z reads 0 to 360 degrees, and half a
        // second of holding must land it between 260 and 275.
        string heard = Play.Do("press", "wait 0.5");
        float turned = player.rotation.eulerAngles.z;
        Assert.InRange(turned, 260f, 275f);
        Assert.Equal(1f, character.localScale.x);
        Assert.True(animator.GetBool("Walk"));
        Assert.Contains("[sound] Walk 1", heard);
        int particles = Play.Get<ParticleSystem>("FootParticles").particleCount;
        Assert.True(particles > 0);
        // Release must freeze the angle exactly and stop walking, and the particle count half a
        // second later must equal the one read while held.
        heard = Play.Do("release", "wait 0.5");
        Assert.Equal(turned, player.rotation.eulerAngles.z);
        Assert.False(animator.GetBool("Walk"));
        Assert.Contains("[sound] Walk stopped", heard);
        Assert.Equal(particles, Play.Get<ParticleSystem>("FootParticles").particleCount);
        // A second press flips facing from scale 1 to -1, and a quarter second of holding adds 40
        // to 50 degrees to the frozen angle.
        Play.Do("press", "wait 0.25");
        Assert.Equal(-1f, character.localScale.x);
        Assert.InRange(player.rotation.eulerAngles.z, turned + 40f, turned + 50f);

        // The character is moved off zero by hand so the pop animation message can be seen to
        // reset it.
        character.localPosition = new Vector3(0.2f, 0.4f, 0f);
        Play.Do("send Player playerPopAnimation");
        Assert.Equal(Vector3.zero, character.localPosition);
    }

    [Fact]
    public void ClearingAHurdleScoresClearsGemsSpawnsTheNextAndShakesThePlanet()
    {
        Play.Round();
        var first = Commands.CurrentHurdle();
        var gem = Play.ShownGem();
        var planet = Play.Get("Planet0").transform;
        // One clear scores 1, hides the shown gem and brings a different one, and replaces the
        // current hurdle with a new one at scale 2.5.
        string heard = Play.Do("hit space");
        Assert.Contains("[sound] HurdleClear", heard);
        Assert.Equal("1", Play.Text("ScoreText"));
        Assert.False(gem.activeSelf);
        Assert.NotSame(gem, Play.ShownGem());
        var next = Commands.CurrentHurdle();
        Assert.NotSame(first, next);
        Assert.Equal(2.5f, next.transform.localScale.x);
        // The cleared hurdle must be fading at speed 3 with every edge collider disabled.
        var old = first.GetComponent<HurdleMovementController>();
        Assert.True(old.fadeOut);
        Assert.Equal(3f, old.speed);
        Assert.All(first.GetComponents<EdgeCollider2D>(), edge => Assert.False(edge.enabled));
        // The planet is off zero at 0.1 s and back at zero by 0.4 s, and the old hurdle is
        // inactive by 1.2 s.
        Play.Do("wait 0.1");
        Assert.NotEqual(Vector3.zero, planet.localPosition);
        Play.Do("wait 0.3");
        Assert.Equal(Vector3.zero, planet.localPosition);
        Play.Do("wait 0.8");
        Assert.False(first.activeSelf);
    }

    [Fact]
    public void AGemAddsOneShownAndSavedAndAGemThatAHurdleTouchesIsHidden()
    {
        Play.Round();
        var gem = Play.ShownGem();
        // A collected gem plays its sound at 0.6, shows the new total and saves it under Gems.
        Assert.Contains("[sound] CoinCollect 0.6", Play.Do("hit gem"));
        Assert.False(gem.activeSelf);
        Assert.Equal("1", Play.Text("GemsText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gems"));
        Play.Do("hit space");
        gem = Play.ShownGem();
        // After a clear, a gem the hurdle touches must hide, and a later gem hit finds no contact,
        // so the saved count stays 1.
        Play.Do("gem hurdle");
        Assert.False(gem.activeSelf);
        Assert.Contains("no contact", Play.Do("hit gem"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gems"));
    }

    [Fact]
    public void AHurdleFadesInShrinksToHalfAndReturnsToThePool()
    {
        Play.Round();
        var hurdle = Commands.CurrentHurdle();
        var sprite = hurdle.GetComponent<SpriteRenderer>();
        float alpha = sprite.color.a;
        // Half a second in, alpha has risen and scale is between 1.9 and 2.2. By 3.1 s the hurdle
        // is inactive and back at scale 0.5.
        Play.Do("wait 0.5");
        Assert.True(sprite.color.a > alpha);
        Assert.InRange(hurdle.transform.localScale.x, 1.9f, 2.2f);
        Play.Do("wait 2.6");
        Assert.False(hurdle.activeSelf);
        Assert.Equal(0.5f, hurdle.transform.localScale.x);
    }

    [Fact]
    public void GameOverShowsTheScoresSavesABestOnlyWhenBeatenAndBringsTheMenuBack()
    {
        Play.Round();
        var camera = Play.Get("Camera").transform;
        // Two clears make the score 2, then the hurdle is hit with the press held, so both the
        // death sound and the walk stop must be heard.
        Play.Do("hit space", "wait 0.1", "hit space", "wait 0.1");
        var hurdle = Commands.CurrentHurdle();
        string heard = Play.Do("press", "hit hurdle", "wait 0.1");
        Assert.Contains("[sound] Dead", heard);
        Assert.Contains("[sound] Walk stopped", heard);
        Assert.NotEqual(Vector3.zero, camera.localPosition);
        Assert.False(hurdle.GetComponent<HurdleMovementController>().isMoving);
        Assert.False(Globals.isGameStarted);
        Assert.False(Play.Shown("HUD"));
        Assert.Equal("2", Play.Text("FinalScore"));
        Assert.Equal("2", Play.Text("BestScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
        // The game over panel shows only after 0.25 s, and 1.7 s later the menu is back with the
        // player upright, the camera at zero and the old hurdle gone.
        Assert.False(Play.Shown("GameOver"));
        Play.Do("wait 0.25");
        Assert.True(Play.Shown("GameOver"));
        Assert.False(Play.Shown("MainMenu"));
        Play.Do("wait 1.7");
        Assert.True(Play.Shown("MainMenu"));
        Assert.True(Play.Shown("Player"));
        Assert.Equal(0f, Play.Get("Player").transform.rotation.eulerAngles.z);
        Assert.Equal(Vector3.zero, camera.localPosition);
        Assert.False(hurdle.activeSelf);

        // A tie is no new best.
        heard = Play.GameOver(2);
        // Each GameOver call clicks Play, then runs score pairs of space hits 0.1 s apart, then a
        // hurdle hit and a 2.2 s wait, so the menu is back for the next call.
        Assert.Equal("2", Play.Text("FinalScore"));
        Assert.DoesNotContain("[games] score", heard);
        // A lower score of 1 keeps best 2 both on screen and in prefs, and only beating it with 3
        // posts a score.
        heard = Play.GameOver(1);
        Assert.Equal("2", Play.Text("BestScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("BestScore"));
        Assert.Contains("[games] score 3", Play.GameOver(3));
    }

    [Fact]
    public void AnAdShowsOnEvenCountsOfGameOversAndSelectorOpenings()
    {
        Play.Menu();
        // The expected pattern: no ad on the first game over, an ad on the second, an AdMob ad on
        // the first Characters opening and none on the Planets opening after it.
        Assert.DoesNotContain("[ad]", Play.GameOver(0));
        Assert.Contains("[ad]", Play.GameOver(0));
        Assert.Contains("[ad] AdMob", Play.Do("click Characters"));
        Play.Do("click CharactersBack", "wait 1");
        Assert.DoesNotContain("[ad]", Play.Do("click Planets"));
        Play.Do("click PlanetsBack", "wait 1");
        // Unity Ads with nothing ready falls back to AdMob.
        Advertisement.hasAd = false;
        Assert.Contains("[ad] AdMob", Play.GameOver(0));
    }

    [Fact]
    public void PlayGamesSignsInAndANewBestPostsTheScoreAndUnlocksAchievementsCumulatively()
    {
        // Start followed by wait 8 matches Play.Menu, but it keeps the output of the wait, which
        // holds the sign-in line.
        Play.Start();
        Assert.Contains("[games] signed in", Play.Do("wait 8"));
        // A score of 41 on a fresh profile must post to the top players leaderboard and unlock two
        // of the three named achievements, with nothing refused.
        string heard = Play.GameOver(41);
        Assert.Contains("[games] score 41 on " + GPGSIds.leaderboard_top_players, heard);
        Assert.Contains("achievement " + GPGSIds.achievement_solid_temprament, heard);
        Assert.Contains("achievement " + GPGSIds.achievement_solid_player, heard);
        Assert.DoesNotContain("achievement " + GPGSIds.achievement_last_knight, heard);
        Assert.DoesNotContain("refused", heard);
    }
}
