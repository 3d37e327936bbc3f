/*
 * Runs the loop from menu to play to game over and back. Start restores gems, best score,
 * character, planet and the sound setting from PlayerPrefs, then activates the matching child
 * objects. startGame animates the menu away, and timed Invoke calls then mark Globals as started
 * and ask the hurdle pool for the first hurdle. Each hurdleClear raises the score and asks for the
 * next hurdle, while collidedWithHurdle ends the run, saves a new best and schedules the score
 * panel, ads and the return to the menu. The selector, exit and rewarded-video popups hide the
 * player and planets while open, and loadMainMenu brings them back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
    public HurdlePoolController hurdlePool;

    public GemsPoolController gemPoolController;

    public Text scoreText;

    public Text gemsText;

    /// <summary>
    /// Score of the current run; reset to 0 in startGameAfterAnimations and compared with bestScore
    /// when the run ends.
    /// </summary>
    int currentScore;

    /// <summary>
    /// In-memory copy of the "Gems" PlayerPrefs value; addGem writes it back every time, while
    /// updateGemsCount changes only memory and the label.
    /// </summary>
    int totalGems;

    public GameObject mainMenu;

    public GameObject HUDObj;

    public GameObject gameOverObj;

    public Text finalScoreText;

    public Text bestScoreText;

    int bestScore;

    public GameObject player;

    public GameObject playButton;

    public GameObject bottomButtons;

    public CameraShake camShake;

    /// <summary>
    /// True only when this run beat bestScore; showScore checks it to decide on achievements, score
    /// posting and particles.
    /// </summary>
    bool isBestScore;

    public GameObject bestScoreParticles;

    public GameObject charactersBtnObj;

    public GameObject planetsBtnObj;

    public GameObject planetSelector;

    public GameObject charactertSelector;

    public GameObject ExitPopup;

    /// <summary>
    /// Index of the active child under player; saved under "CharcterIndex" except in Santa mode,
    /// where it is set to 10 without being saved.
    /// </summary>
    int currentCharacterIndex;

    /// <summary>
    /// Index of the active child under planetsParent, saved under "PlanetIndex".
    /// </summary>
    int currentPlanetIndex;

    public GameObject topBtns;

    public Transform planetsParent;

    /// <summary>
    /// PlayerPrefs key for the sound flag: 1 means on, 0 means off, and the default is 1.
    /// </summary>
    public static string Pref_IsSoundOn = "Pref_IsSoundOn";

    int IsSoundOn;

    public AudioListener audioListner;

    public Image SoundBtnImg;

    public Sprite mute;

    public Sprite unmute;

    public GameObject rewardedVideoPopup;

    public UnityAdsController unityads;

    public GPGController gpg;

    public AdmonController admob;

    /// <summary>
    /// Paces ads. showMixedAd increments it first and shows an ad only on even values, while the
    /// selectors show an ad when it is even and then increment it. Example: a selector opened at 0
    /// shows an ad and leaves 1, so the next game over makes it 2 and shows another.
    /// </summary>
    int AdShownTryCount = 0;

    /// <summary>
    /// Object passed in to openRewardedVideoPopup and handed to unityads when the video is watched.
    /// </summary>
    GameObject objToUnlock;

    public GameObject SnowParticle;

    // Use this for initialization
    void Start()
    {
        totalGems = PlayerPrefs.GetInt("Gems", 0);
        bestScore = PlayerPrefs.GetInt("BestScore", 0);
        gemsText.text = totalGems.ToString();
        currentCharacterIndex = PlayerPrefs.GetInt("CharcterIndex", 0);
        currentPlanetIndex = PlayerPrefs.GetInt("PlanetIndex", 0);
              

        // The saved index is used with GetChild without a range check, so it must be below
        // player's child count; the active child is also given to PlayerMovementController as its
        // character.
        player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(true);
        player.GetComponent<PlayerMovementController>().character = player.transform.GetChild(currentCharacterIndex);

        planetsParent.GetChild(currentPlanetIndex).gameObject.SetActive(true);
        // Read before SetSoundBtn so the button sprite and global volume match the saved choice
        // from the first frame.
        IsSoundOn = PlayerPrefs.GetInt(Pref_IsSoundOn, 1);
        SetSoundBtn();
    }

    void Update()
    {
        // Escape closes whichever overlay is open, in this priority order: character selector,
        // planet selector, exit popup. The exit popup is offered only when none of them is open
        // and no run is active, so during play Escape only plays the tap sound.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SoundsEffect.Instance.PlayButtonTapEffect();
            if (charactertSelector.activeSelf)
            {
                CharacterPopupBackEvent();
            }
            else if (planetSelector.activeSelf)
            {
                PlanetSelecterBackEvent();
            }
            else if (ExitPopup.activeSelf)
            {
                ExitNoOnClick();
            }
            else if (!Globals.isGameStarted)
            {
                ShowExitPopup();
            }
        }
    }

    /// <summary>
    /// Slides the top and bottom buttons off-screen over 1.5 s and shrinks the play button over 0.4
    /// s. The real start is delayed 1 s by Invoke so these animations are running before the menu
    /// is disabled.
    /// </summary>
    public void startGame()
    {
        topBtns.SetActive(true);
        LeanTween.move(topBtns.GetComponent<RectTransform>(), new Vector3(0f, 1100f, 0f), 1.5f).setEase(LeanTweenType.easeOutCubic);
        bottomButtons.SetActive(true);
        LeanTween.move(bottomButtons.GetComponent<RectTransform>(), new Vector3(0f, -600f, 0f), 1.5f).setEase(LeanTweenType.easeOutCubic);

        // Scale is reset to one first so the shrink always starts from full size, even after a
        // tween left it at zero.
        playButton.transform.localScale = Vector3.one;
        playButton.SetActive(true);
        LeanTween.scale(playButton, Vector3.zero, 0.4f).setEase(LeanTweenType.easeInBack);

        // Shrinks the game-over panel only when playing again from the game-over screen;
        // startGameAfterAnimations deactivates it afterwards.
        if(gameOverObj.activeSelf)
        {
            LeanTween.scale(gameOverObj, Vector3.zero, 0.4f).setEase(LeanTweenType.easeInBack);
        }

        SoundsEffect.Instance.PlayButtonTapEffect();
        Invoke("startGameAfterAnimations", 1f);
	}

    /// <summary>
    /// Switches to the playing state. Spawning waits another 1.3 s, so the first hurdle appears
    /// about 2.3 s after the play tap.
    /// </summary>
    void startGameAfterAnimations()
    {
        mainMenu.SetActive(false);
        Globals.isGameStarted = true;
        Globals.isGameOver = false;
        HUDObj.SetActive(true);
        gameOverObj.SetActive(false);
        currentScore = 0;
        scoreText.text = "0";
        isBestScore = false;
        Invoke("startSpawing", 1.3f);
    }

    void startSpawing()
    {
        hurdlePool.generateHurdle();
    }

    /// <summary>
    /// Adds one gem and saves the total at once, then pops the label from zero scale to full size
    /// over 0.1 s.
    /// </summary>
    public void addGem()
    {
        SoundsEffect.Instance.PlayCoinCollectSound();
        totalGems++;
        gemsText.text = totalGems.ToString();
        gemsText.transform.localScale = Vector3.zero;
        LeanTween.scale(gemsText.gameObject, Vector3.one, 0.1f).setEase(LeanTweenType.easeInBack);
        PlayerPrefs.SetInt("Gems", totalGems);
    }

    /// <summary>
    /// Replaces the total and label with val; nothing is written to PlayerPrefs here.
    /// </summary>
    public void updateGemsCount(int val)
    {
        gemsText.text = val.ToString();
        totalGems = val;
    }

    /// <summary>
    /// Called for each hurdle passed: adds one point, removes any gems still shown before the next
    /// hurdle is generated, and gives the current planet a small shake 0.05 s later.
    /// </summary>
    public void hurdleClear()
    {
        currentScore++;
        scoreText.text = currentScore.ToString();
        scoreText.transform.localScale = Vector3.zero;
        LeanTween.scale(scoreText.gameObject, Vector3.one, 0.1f).setEase(LeanTweenType.easeInBack);
        gemPoolController.clearGems();
        hurdlePool.generateHurdle();

        Invoke("shakePlanet", 0.05f);
    }

    void shakePlanet()
    {
        planetsParent.GetChild(currentPlanetIndex).GetComponent<CameraShake>().doLittleShake();
    }

    /// <summary>
    /// Ends the run. Globals flags flip so other scripts see the game over, and bestScore changes
    /// only on a strictly higher score, so a tie leaves isBestScore false. The score panel appears
    /// after 0.3 s, and SetGameOver returns to the menu after 1.5 s.
    /// </summary>
    public void collidedWithHurdle()
    {
        
        SoundsEffect.Instance.PlayDeadEffect();
        SoundsEffect.Instance.StopWalkSound();
        camShake.DoShake();
        hurdlePool.stopHurdles();
        Globals.isGameOver = true;
        Globals.isGameStarted = false;
        HUDObj.SetActive(false);

        if (currentScore > bestScore)
        {
            bestScore = currentScore;
            PlayerPrefs.SetInt("BestScore", bestScore);
            isBestScore = true;
        }

        finalScoreText.text = currentScore.ToString();
        bestScoreText.text = bestScore.ToString();

        Invoke("showScore", 0.3f);

        // The player stays hidden until SetGameOver re-enables it.
        player.SetActive(false);
        gemPoolController.clearGems();
        StartCoroutine(SetGameOver());

    }

    /// <summary>
    /// Shows an interstitial on every second call: count 1 shows nothing, count 2 shows one.
    /// Random.Range(0, 2) on ints returns 0 or 1, so each network gets half the chances, and Unity
    /// Ads falls back to admob when no ad is ready.
    /// </summary>
    void showMixedAd()
    {
        AdShownTryCount++;

        if (AdShownTryCount % 2 == 0)
        {
            if (Random.Range(0, 2) < 1)
            {
                admob.showAd();
            }
            else
            {
                if (Advertisement.IsReady())
                {
                    unityads.showSimpleVideoAd();
                }
                else
                {
                    admob.showAd();
                }
            }
        }
    }

    /// <summary>
    /// Pops in the game-over panel with an elastic scale over 1.5 s, then tries an ad, then runs
    /// the best-score extras.
    /// </summary>
    void showScore()
    {
        gameOverObj.transform.localScale = Vector3.zero;
        gameOverObj.SetActive(true);
        LeanTween.scale(gameOverObj, Vector3.one, 1.5f).setEase(LeanTweenType.easeOutElastic);

        showMixedAd();

        if (isBestScore)
        {
            unlockAcheivements();
            gpg.postScore(currentScore);
            StartCoroutine(showBestScoreParticles());
        }
    }


    /// <summary>
    /// Thresholds add up, so a best score of 65 unlocks achievements 0, 1 and 2 in one call; it
    /// runs only for a new best score.
    /// </summary>
    void unlockAcheivements()
    {
        if (currentScore >= 20)
        {
            gpg.unlockAcheivement(0);
        }

        if (currentScore >= 40)
        {
            gpg.unlockAcheivement(1);
        }

        if (currentScore >= 60)
        {
            gpg.unlockAcheivement(2);
        }

        if (currentScore >= 80)
        {
            gpg.unlockAcheivement(3);
        }

        if (currentScore >= 100)
        {
            gpg.unlockAcheivement(4);
        }
    }

    /// <summary>
    /// Spawns 8 particle effects 0.2 s apart, about 1.6 s in all. The integer Random.Range(-2, 2)
    /// gives x from -2 to 1.
    /// </summary>
    IEnumerator showBestScoreParticles()
    {
        for (int i = 0; i < 8; i++)
        {
            Instantiate(bestScoreParticles, new Vector3(Random.Range(-2, 2), Random.Range(2.8f, 3.8f), 0), Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
        }
        yield return null;
    }


    /// <summary>
    /// Runs 1.5 s after the collision. It resets the player's rotation and the hurdles, starts the
    /// menu return and shows the player again.
    /// </summary>
    IEnumerator SetGameOver()
    {
        yield return new WaitForSeconds(1.5f);
        player.transform.rotation = Quaternion.identity;
        hurdlePool.resetHurdle();
        StartCoroutine(loadMainMenu());

        player.SetActive(true);
        isBestScore = false;
        yield return null;
    }

    /// <summary>
    /// Puts the play button and the top and bottom buttons at their off-screen start poses, waits
    /// 0.5 s, then shows the menu and tweens them in. These poses and targets are the same ones
    /// GameStartController.EnableMenu uses for the first menu.
    /// </summary>
    IEnumerator loadMainMenu()
    {
        playButton.transform.localScale = Vector3.zero;
        bottomButtons.transform.localPosition = new Vector3(0f, -600f, 0f);
        topBtns.transform.localPosition = new Vector3(-196f, 1100f, 0f);

        yield return new WaitForSeconds(0.5f);
        mainMenu.SetActive(true);

        LeanTween.scale(playButton, Vector3.one, 0.4f).setEase(LeanTweenType.easeInBack);

        LeanTween.move(bottomButtons.GetComponent<RectTransform>(), new Vector3(0f, 485f, 0f), 0.5f).setEase(LeanTweenType.easeOutCubic);
        LeanTween.move(topBtns.GetComponent<RectTransform>(), new Vector3(164f, -100f, 0f), 0.5f).setEase(LeanTweenType.easeOutCubic);
    }

    /// <summary>
    /// Shows only the planet selector, scaled up from zero, by hiding the menu, player, planets and
    /// game-over panel; it may show an ad depending on AdShownTryCount.
    /// </summary>
    public void openPlanetSelector()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        mainMenu.SetActive(false);
        planetSelector.transform.localScale = Vector3.zero;
        planetSelector.SetActive(true);
        LeanTween.scale(planetSelector, Vector3.one, 0.6f).setEase(LeanTweenType.easeInBack);
        player.SetActive(false);
        planetsParent.gameObject.SetActive(false);
        gameOverObj.SetActive(false);
        if(AdShownTryCount % 2 == 0)
        {
            AdShownTryCount++;
            admob.showAd();
        }
    }

    public void openCharacterSelector()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        mainMenu.SetActive(false);
        charactertSelector.transform.localScale = Vector3.zero;
        charactertSelector.SetActive(true);
        LeanTween.scale(charactertSelector, Vector3.one, 0.6f).setEase(LeanTweenType.easeInBack);
        player.SetActive(false);
        planetsParent.gameObject.SetActive(false);
        gameOverObj.SetActive(false);
        if (AdShownTryCount % 2 == 0)
        {
            AdShownTryCount++;
            admob.showAd();
        }
    }

    /// <summary>
    /// Turns off the old planet before switching so only one planet child is active, saves the
    /// index and returns to the menu with the world visible. index must be a valid child index of
    /// planetsParent.
    /// </summary>
    public void selectPalanet(int index)
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        planetsParent.GetChild(currentPlanetIndex).gameObject.SetActive(false);
        currentPlanetIndex = index;
        planetsParent.GetChild(currentPlanetIndex).gameObject.SetActive(true);
        PlayerPrefs.SetInt("PlanetIndex", index);
        planetSelector.SetActive(false);
        StartCoroutine(loadMainMenu());
        player.SetActive(true);
        planetsParent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as selectPalanet for characters; PlayerMovementController.character is updated as
    /// well so it points at the newly active child.
    /// </summary>
    public void selectCharacter(int index)
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(false);
        currentCharacterIndex = index;
        player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(true);
        PlayerPrefs.SetInt("CharcterIndex", index);
        player.GetComponent<PlayerMovementController>().character = player.transform.GetChild(currentCharacterIndex);
        charactertSelector.SetActive(false);
        StartCoroutine(loadMainMenu());
        player.SetActive(true);
        planetsParent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Leaves the selector without changing the choice and restores the world the same way a
    /// selection does.
    /// </summary>
    public void CharacterPopupBackEvent()
    {
        charactertSelector.SetActive(false);
        StartCoroutine(loadMainMenu());
        player.SetActive(true);
        planetsParent.gameObject.SetActive(true);
    }

    public void PlanetSelecterBackEvent()
    {
        planetSelector.SetActive(false);
        StartCoroutine(loadMainMenu());
        player.SetActive(true);
        planetsParent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the menu and world, and scales ExitPopup up from zero.
    /// </summary>
    void ShowExitPopup()
    {
        mainMenu.SetActive(false);
        player.SetActive(false);
        planetsParent.gameObject.SetActive(false);
        ExitPopup.transform.localScale = Vector3.zero;
        LeanTween.scale(ExitPopup, Vector3.one, 0.4f).setEase(LeanTweenType.easeInBack);
        ExitPopup.SetActive(true);
    }

    public void ExitYesOnClick()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        Application.Quit();
    }

    public void ExitNoOnClick()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        ExitPopup.SetActive(false);
        StartCoroutine(loadMainMenu());
        player.SetActive(true);
        planetsParent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Flips the flag between 1 and 0 and saves it; the tap sound is played only when switching on.
    /// </summary>
    public void SoundBtnClick()
    {
        Debug.Log("Setting sound");
        if(IsSoundOn == 1)
        {
            IsSoundOn = 0;
        }
        else
        {
            IsSoundOn = 1;
            SoundsEffect.Instance.PlayButtonTapEffect();
        }

        PlayerPrefs.SetInt(Pref_IsSoundOn, IsSoundOn);
        SetSoundBtn();
    }

    /// <summary>
    /// Sets the global AudioListener.volume, so mute silences all audio, and sets the matching
    /// button sprite.
    /// </summary>
    void SetSoundBtn()
    {
        if (IsSoundOn == 1)
        {
            SoundBtnImg.sprite = unmute;
            AudioListener.volume = 1f;
        }
        else
        {
            SoundBtnImg.sprite = mute;
            AudioListener.volume = 0f;
        }
    }

    /// <summary>
    /// Opens the popup only if Unity Ads reports the "rewardedVideo" placement ready; otherwise the
    /// tap only plays its sound. obj is kept for watchRewardedVideo.
    /// </summary>
    public void openRewardedVideoPopup(GameObject obj)
    {
        SoundsEffect.Instance.PlayButtonTapEffect();

        if (!Advertisement.IsReady("rewardedVideo"))
            return;

        rewardedVideoPopup.transform.localScale = Vector3.zero;
        rewardedVideoPopup.SetActive(true);
        LeanTween.scale(rewardedVideoPopup, Vector3.one, 0.3f).setEase(LeanTweenType.easeInBack);
        objToUnlock = obj;
    }

    public void watchRewardedVideo()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        // The object is set on unityads before the rewarded ad is shown.
        unityads.callBackObj = objToUnlock;
        unityads.ShowRewardedAd();
    }

    public void closeRewardedVideoPopup()
    {
        SoundsEffect.Instance.PlayButtonTapEffect();
        rewardedVideoPopup.SetActive(false);
    }

    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void rateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.circlesurvival");
    }

    /// <summary>
    /// Toggles Santa mode. Turning it on switches to character child 10 without saving, closes the
    /// selector, returns to the menu and shows snow. Turning it off restores the saved character
    /// and planet from PlayerPrefs and applies the sound setting again. player must have at least
    /// 11 children.
    /// </summary>
    public void SantaModeBtnPressed()
    {
        Globals.isSantaModeOn = !Globals.isSantaModeOn;
        if(Globals.isSantaModeOn)
        {
            player.SetActive(false);
            SoundsEffect.Instance.PlayButtonTapEffect();
            player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(false);
            currentCharacterIndex = 10;
            player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(true);
            player.GetComponent<PlayerMovementController>().character = player.transform.GetChild(currentCharacterIndex);
            charactertSelector.SetActive(false);
            StartCoroutine(loadMainMenu());
            player.SetActive(true);
            planetsParent.gameObject.SetActive(true);
            SnowParticle.SetActive(true);
        }
        else
        {
            // Only the Santa character child is turned off here; the saved choices are then
            // reapplied in the same way as in Start.
            player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(false);
            SnowParticle.SetActive(false);
            currentCharacterIndex = PlayerPrefs.GetInt("CharcterIndex", 0);
            currentPlanetIndex = PlayerPrefs.GetInt("PlanetIndex", 0);

            player.transform.GetChild(currentCharacterIndex).gameObject.SetActive(true);
            player.GetComponent<PlayerMovementController>().character = player.transform.GetChild(currentCharacterIndex);

            planetsParent.GetChild(currentPlanetIndex).gameObject.SetActive(true);
            IsSoundOn = PlayerPrefs.GetInt(Pref_IsSoundOn, 1);
            SetSoundBtn();
        }
    }
}
