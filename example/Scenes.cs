// The engine's part: the Splash and Gameplay scenes, built in code with the objects, components
// and wiring that the scripts' fields, GetChild calls and public handlers need. Art and sounds are
// blank named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The Player gets 11 characters, and the character selector offers Characters - 1 = 10 of
    /// them. Planets gives 4 planets and 4 selector items. HurdleGroups gives 3 groups of 2 hurdles
    /// each, 6 in all.
    /// </summary>
    public const int Characters = 11, Planets = 4, HurdleGroups = 3;

    public static void Register()
    {
        // Engine.Load looks a scene up by name here, so Register must run before the first Load.
        Engine.scenes["Splash"] = Splash;
        Engine.scenes["Gameplay"] = Gameplay;
    }

    static GameObject Obj(string name, Transform parent, bool active, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.parent = parent;
        // Builders run while Engine.building is true, so activating an object here calls no Awake
        // or OnEnable. Load calls them once the whole scene is built and its fields are wired.
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, bool active = true, params Type[] types)
    {
        // Every UI object also gets a RectTransform, the type that LeanTween.move works on.
        return Obj(name, parent, active, types.Append(typeof(RectTransform)).ToArray());
    }

    static Button Btn(string name, Transform parent, Action click)
    {
        var button = Ui(name, parent, true, typeof(Button)).GetComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static Text Txt(string name, Transform parent)
    {
        return Ui(name, parent, true, typeof(Text)).GetComponent<Text>();
    }

    static T Art<T>(string name) where T : UnityEngine.Object, new()
    {
        // A blank asset of its type that carries only its name, which Commands.Show prints for
        // sprites.
        return new T { name = name };
    }

    static GameObject Camera()
    {
        var camera = Obj("Camera", null, true, typeof(Camera), typeof(AudioListener));
        // MainCamera is the tag that Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        return camera;
    }

    static void Splash()
    {
        Camera();
        Obj("Splash", null, true, typeof(SpriteRenderer), typeof(SplashController)).GetComponent<SpriteRenderer>().enabled = false;
        var enabler = Obj("SplashEnabler", null, true, typeof(SplashEnabler)).GetComponent<SplashEnabler>();
        enabler.Logo = Obj("Logo", enabler.transform, false, typeof(SpriteRenderer));
        var canvas = Ui("Canvas", null);
        Ui("Fade", canvas.transform, true, typeof(Image), typeof(ScreenFadeController)).GetComponent<Image>().color = new Color(0, 0, 0, 1);
    }

    static void Gameplay()
    {
        var camera = Camera();
        camera.AddComponent<Animator>();
        // The camera carries GameStartController, an Animator and the CameraShake that
        // GameController uses. GameController itself sits on its own Game object.
        var start = camera.AddComponent<GameStartController>();
        var gc = Obj("Game", null, true, typeof(GameController)).GetComponent<GameController>();
        gc.camShake = camera.AddComponent<CameraShake>();
        gc.audioListner = camera.GetComponent<AudioListener>();

        var sounds = Obj("Sounds", null, true, typeof(SoundsEffect), typeof(AudioSource)).GetComponent<SoundsEffect>();
        sounds.CoinCollect = Art<AudioClip>("CoinCollect");
        sounds.DeadEffect = new[] { Art<AudioClip>("Dead0"), Art<AudioClip>("Dead1") };
        sounds.ButtonTap = Art<AudioClip>("ButtonTap");
        sounds.HurdleClear = Art<AudioClip>("HurdleClear");
        // WalkSound is the Sounds object's own AudioSource, given the Walk clip.
        sounds.WalkSound = sounds.GetComponent<AudioSource>();
        sounds.WalkSound.clip = Art<AudioClip>("Walk");

        gc.planetsParent = Obj("Planets", null, true).transform;
        for (int i = 0; i < Planets; i++)
            Obj("Planet" + i, gc.planetsParent, false, typeof(SpriteRenderer), typeof(CameraShake));

        // One death particle object and one gem particle object are shared by all eleven
        // characters' collision controllers.
        var deathHead = Obj("DeathHeadParticle", null, false, typeof(ParticleSystem));
        var gemParticle = Obj("GemParticle", null, false, typeof(ParticleSystem));
        gc.bestScoreParticles = Obj("BestScoreParticle", null, false, typeof(ParticleSystem));
        gc.player = Obj("Player", null, true, typeof(PlayerMovementController));
        var movement = gc.player.GetComponent<PlayerMovementController>();
        movement.gc = gc;
        movement.speed = 180f;
        movement.footParticles = Obj("FootParticles", null, true, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        // The characters stand at local zero, the spot that playerPopAnimation puts them back on;
        // the Player turns them round the planet.
        for (int i = 0; i < Characters; i++)
        {
            // A character's BoxCollider2D is not made a trigger. Touching a gem, a hurdle edge or
            // a Space, all of which are triggers, therefore sends OnTriggerEnter2D to both sides
            // through Engine.Contact.
            var character = Obj("Character" + i, gc.player.transform, false, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(PlayerCollisionController));
            var collision = character.GetComponent<PlayerCollisionController>();
            collision.deathHeadParticle = deathHead;
            collision.gemParticle = gemParticle;
            collision.deathParticlePosObj = Obj("Head", character.transform, true).transform;
            // Head sits 1.3 units above its character and serves as deathParticlePosObj.
            collision.deathParticlePosObj.localPosition = new Vector3(0f, 1.3f, 0f);
        }

        gc.gemPoolController = Obj("Gems", null, true, typeof(GemsPoolController)).GetComponent<GemsPoolController>();
        gc.gemPoolController.PlayerParent = movement;
        // Two pooled gems, tagged Gem for Commands.Active and made triggers, start inactive.
        for (int i = 0; i < 2; i++)
        {
            var gem = Obj("Gem" + i, gc.gemPoolController.transform, false, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(GemController));
            gem.tag = "Gem";
            gem.GetComponent<BoxCollider2D>().isTrigger = true;
        }

        gc.hurdlePool = Obj("Hurdles", null, true, typeof(HurdlePoolController)).GetComponent<HurdlePoolController>();
        gc.hurdlePool.gemPoolController = gc.gemPoolController;
        for (int g = 0; g < HurdleGroups; g++)
        {
            var group = Obj("HurdleGroup" + g, gc.hurdlePool.transform, true);
            for (int i = 0; i < 2; i++)
            {
                // Every hurdle is named Hurdle, so Commands finds hurdles by tag. Both of a
                // hurdle's edge colliders are triggers.
                var hurdle = Obj("Hurdle", group.transform, false, typeof(SpriteRenderer), typeof(HurdleMovementController), typeof(EdgeCollider2D), typeof(EdgeCollider2D));
                hurdle.tag = "Hurdle";
                foreach (var edge in hurdle.GetComponents<EdgeCollider2D>())
                    edge.isTrigger = true;
                // Space must stay child 0 of its hurdle, because Commands.Hit reaches it with
                // GetChild(0).
                var space = Obj("Space", hurdle.transform, true, typeof(BoxCollider2D));
                space.tag = "Space";
                space.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }

        start.cometParent = Obj("Comets", null, true).transform;
        for (int i = 0; i < 3; i++)
            Obj("Comet" + i, start.cometParent, false, typeof(SpriteRenderer));
        // No field refers to the lower Stars group; only UpperStars goes to GameStartController.
        Stars("Stars", 4);
        start.upperStars = Stars("UpperStars", 2);
        gc.SnowParticle = Obj("Snow", null, false, typeof(ParticleSystem));

        // All three service controllers share one object, and only UnityAdsController is given the
        // GameController.
        var services = Obj("Services", null, true, typeof(UnityAdsController), typeof(GPGController), typeof(AdmonController));
        gc.unityads = services.GetComponent<UnityAdsController>();
        gc.unityads.gc = gc;
        gc.gpg = services.GetComponent<GPGController>();
        gc.admob = services.GetComponent<AdmonController>();

        Canvas(gc, start);
    }

    static GameObject Stars(string name, int count)
    {
        var stars = Obj(name, null, true);
        for (int i = 0; i < count; i++)
            Obj("Star" + i, stars.transform, true, typeof(Animator), typeof(StarController)).GetComponent<Animator>().enabled = false;
        return stars;
    }

    static void Canvas(GameController gc, GameStartController start)
    {
        var canvas = Ui("Canvas", null).transform;
        // GemsText sits directly under Canvas, outside every panel.
        gc.gemsText = Txt("GemsText", canvas);

        // One object goes into both controllers' fields, so a change made through either is what
        // the other sees.
        gc.mainMenu = start.mainMenuObj = Ui("MainMenu", canvas, false);
        gc.topBtns = start.topBtnsParent = Ui("TopBtns", gc.mainMenu.transform);
        var sound = Btn("Sound", gc.topBtns.transform, gc.SoundBtnClick);
        // The Sound button's Image becomes GameController's SoundBtnImg, and Commands.Show prints
        // its sprite. The mute and unmute sprites below are made for it.
        gc.SoundBtnImg = sound.gameObject.AddComponent<Image>();
        gc.mute = Art<Sprite>("mute");
        gc.unmute = Art<Sprite>("unmute");
        Btn("MoreGames", gc.topBtns.transform, gc.moreGames);
        Btn("RateUs", gc.topBtns.transform, gc.rateUS);
        Btn("Santa", gc.topBtns.transform, gc.SantaModeBtnPressed);
        gc.bottomButtons = start.bottomButtons = Ui("BottomBtns", gc.mainMenu.transform);
        gc.charactersBtnObj = Btn("Characters", gc.bottomButtons.transform, gc.openCharacterSelector).gameObject;
        gc.planetsBtnObj = Btn("Planets", gc.bottomButtons.transform, gc.openPlanetSelector).gameObject;
        gc.playButton = start.playButton = Btn("Play", gc.mainMenu.transform, gc.startGame).gameObject;

        // HUD and GameOver start hidden.
        gc.HUDObj = Ui("HUD", canvas, false);
        gc.scoreText = Txt("ScoreText", gc.HUDObj.transform);
        gc.gameOverObj = Ui("GameOver", canvas, false);
        gc.finalScoreText = Txt("FinalScore", gc.gameOverObj.transform);
        gc.bestScoreText = Txt("BestScore", gc.gameOverObj.transform);

        // PlanetUnlock starts hidden. It holds Pupup, where Selector places one hidden child per
        // locked item, and a close button.
        var unlock = Ui("PlanetUnlock", canvas, false, typeof(PlanetUnlockPanel));
        var pupup = Ui("Pupup", unlock.transform).transform;
        Btn("CloseUnlock", unlock.transform, unlock.GetComponent<PlanetUnlockPanel>().CloseUnlockPanel);
        // Character items: 10, with the first 3 free, so Character3 to Character9 are locked at 5,
        // 10, … 35 gems. Planet items: 4, with 2 free, so Planet2 and Planet3 cost 10 and 20.
        gc.charactertSelector = Selector(gc, canvas, pupup, "Character", Characters - 1, 3, gc.selectCharacter, gc.CharacterPopupBackEvent);
        gc.planetSelector = Selector(gc, canvas, pupup, "Planet", Planets, 2, gc.selectPalanet, gc.PlanetSelecterBackEvent);

        gc.ExitPopup = Ui("ExitPopup", canvas, false);
        Btn("Yes", gc.ExitPopup.transform, gc.ExitYesOnClick);
        Btn("No", gc.ExitPopup.transform, gc.ExitNoOnClick);

        gc.rewardedVideoPopup = Ui("RewardedVideoPopup", canvas, false);
        Btn("Watch", gc.rewardedVideoPopup.transform, gc.watchRewardedVideo);
        Btn("CloseVideo", gc.rewardedVideoPopup.transform, gc.closeRewardedVideoPopup);
        // PlanetUnlock becomes Canvas's last child, after the popups built after it, so it is
        // listed last and drawn over them.
        unlock.transform.SetAsLastSibling();
    }

    /// <summary>
    /// A selector popup: its content steps in item by item; from firstLocked on, each item is
    /// covered by a lock with a buy and a video button, and has its content in PlanetUnlock's Pupup.
    /// </summary>
    static GameObject Selector(GameController gc, Transform canvas, Transform pupup, string kind, int count, int firstLocked, Action<int> select, Action back)
    {
        var selector = Ui(kind + "Selector", canvas, false);
        var content = Ui(kind + "Content", selector.transform, true, typeof(PopupContentAnimationController));
        for (int i = 0; i < count; i++)
        {
            // Each pass takes its own copy. A lambda capturing i itself would read i's final
            // value, count, on every click.
            int index = i;
            var item = Ui("Item" + kind + i, content.transform);
            Btn("Select" + kind + i, item.transform, () => select(index));
            if (i < firstLocked)
                continue;
            // The Lock is an Image added after the Select button in the same item, so
            // Commands.Click reports Select as covered until the lock object is deactivated.
            var lockObj = Ui("Lock" + kind + i, item.transform, true, typeof(Image), typeof(UnlockController));
            var lockCtrl = lockObj.GetComponent<UnlockController>();
            // For example "Planet2": this is both the PlayerPrefs key of the unlock and the name
            // of the Pupup child made below.
            lockCtrl.unlockContent = kind + i;
            // The price rises in steps of 10 for planets or 5 for characters: Character4 costs (4
            // - 3 + 1) * 5 = 10 gems.
            lockCtrl.price = (i - firstLocked + 1) * (kind == "Planet" ? 10 : 5);
            lockCtrl.gc = gc;
            // For both kinds, the panel shown on unlock is Pupup's parent, PlanetUnlock.
            lockCtrl.unlockPanel = pupup.parent.gameObject;
            Btn("Buy" + kind + i, lockObj.transform, lockCtrl.buyWithGems);
            // lockObj is declared inside the loop, so each Video button opens the popup for its
            // own lock.
            Btn("Video" + kind + i, lockObj.transform, () => gc.openRewardedVideoPopup(lockObj));
            Ui(kind + i, pupup, false);
        }
        // Named from the kind plus "sBack", e.g. CharactersBack and PlanetsBack.
        Btn(kind + "sBack", selector.transform, back);
        return selector;
    }
}
