/*
 * Pins the timing of the splash, the intro that leads into the menu and the start of a round by
 * advancing the clock with wait commands. At set points it samples transforms, colors and
 * visibility.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashAndRoundTests
{
    [Fact]
    public void SplashTweensShowsTheLogoFadesAndLoadsGameplayAtTwoSeconds()
    {
        Play.Start();
        // At 0.5 s both splash objects are at half scale and the fade is half transparent, while
        // the logo is still hidden.
        Play.Do("wait 0.5");
        Assert.Equal(0.5f, Play.Get("Splash").transform.localScale.x);
        Assert.Equal(0.5f, Play.Get("SplashEnabler").transform.localScale.x);
        Assert.False(Play.Shown("Logo"));
        Assert.InRange(Play.Get<Image>("Fade").color.a, 0.4f, 0.6f);
        // AnimateLogo is sent by hand, and by 1.1 s the sprite and logo show and the fade image is
        // disabled.
        Play.Do("send Splash AnimateLogo", "wait 0.6");
        Assert.True(Play.Get<SpriteRenderer>("Splash").enabled);
        Assert.True(Play.Shown("Logo"));
        Assert.False(Play.Get<Image>("Fade").enabled);
        // The scene is still Splash at 1.9 s and Gameplay at 2.1 s, which pins the switch between
        // them.
        Play.Do("wait 0.8");
        Assert.Equal("Splash", Engine.sceneName);
        Play.Do("wait 0.2");
        Assert.Equal("Gameplay", Engine.sceneName);
    }

    [Fact]
    public void IntroMovesTheCameraThenSlidesTheMenuInAndStartsTheStars()
    {
        Play.Start();
        // At 3.6 s the camera has not moved down though every star animator runs. It has moved by
        // 4.2 s, yet the menu stays hidden until 7.2 s.
        Play.Do("wait 3.6");
        var camera = Play.Get<Animator>("Camera");
        Assert.False(camera.GetBool("movedown"));
        Assert.All(Engine.Objects().Where(g => g.GetComponent<StarController>() != null), s => Assert.True(s.GetComponent<Animator>().enabled));
        Play.Do("wait 0.6");
        Assert.True(camera.GetBool("movedown"));
        Assert.False(Play.Shown("MainMenu"));
        Play.Do("wait 3");
        Assert.True(Play.Shown("MainMenu"));
        // At 7.2 s the bottom buttons are still sliding, and by 7.7 s they settle at 485 and Play
        // shows.
        Assert.False(Play.Shown("Play"));
        Assert.InRange(Play.Get<RectTransform>("BottomBtns").anchoredPosition.y, -590f, 480f);
        Play.Do("wait 0.5");
        Assert.Equal(485f, Play.Get<RectTransform>("BottomBtns").anchoredPosition.y);
        Assert.Equal(new Vector2(164f, -100f), Play.Get<RectTransform>("TopBtns").anchoredPosition);
        Assert.True(Play.Shown("Play"));
        Assert.False(Play.Shown("UpperStars"));
        // enableComet must show exactly one of the three comets.
        Play.Do("send Camera enableComet");
        Assert.Single(Enumerable.Range(0, 3), i => Play.Shown("Comet" + i));
    }

    [Fact]
    public void PlayShowsTheHudAfterASecondAndAHurdleWithAGemAfterMore()
    {
        Play.Menu();
        // At 1.05 s after Play the HUD shows score 0 with no hurdle yet. By 2.35 s a moving hurdle
        // and a gem are out, just before the 2.4 s Play.Round waits.
        Play.Do("click Play", "wait 1.05");
        Assert.True(Play.Shown("HUD"));
        Assert.False(Play.Shown("MainMenu"));
        Assert.Equal("0", Play.Text("ScoreText"));
        Assert.True(Globals.isGameStarted);
        Assert.Null(Commands.CurrentHurdle());
        Play.Do("wait 1.3");
        Assert.True(Commands.CurrentHurdle().GetComponent<HurdleMovementController>().isMoving);
        Assert.NotNull(Play.ShownGem());
    }
}
