/*
 * Runs the opening sequence. After 2 s it triggers "movedown" on this object's Animator, and after
 * 5 s it lays out the main menu: the top and bottom buttons are hidden, placed off-screen and slid
 * in, then 0.5 s later the play button pops in and upperStars is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameStartController : MonoBehaviour
{
    public Transform cometParent;

    public GameObject mainMenuObj;

    public GameObject playButton;

    public GameObject bottomButtons;

    public GameObject upperStars;

    public GameObject topBtnsParent;

    bool canMove;

    // Use this for initialization
    void Start()
    {
        Invoke("AnimateCam", 2f);
        StartCoroutine(EnableMenu());
    }

    /// <summary>
    /// Activates one random child of cometParent; the integer Random.Range excludes its upper
    /// bound, so every child can be picked, but at least one child is needed.
    /// </summary>
    void enableComet()
    {
        int random = Random.Range(0, cometParent.childCount);
        Transform childObj = cometParent.GetChild(random);
        childObj.gameObject.SetActive(true);
    }

    void AnimateCam()
    {
        GetComponent<Animator>().SetTrigger("movedown");
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    IEnumerator EnableMenu()
    {
        yield return new WaitForSeconds(5f);
        playButton.SetActive(false);
        bottomButtons.SetActive(false);
        topBtnsParent.SetActive(false);
        mainMenuObj.SetActive(true);

        // The buttons are placed at their off-screen start poses before they are activated and
        // tweened in.
        topBtnsParent.transform.localPosition = new Vector3(-196f, 1100f, 0F);
        topBtnsParent.SetActive(true);
        LeanTween.move(topBtnsParent.GetComponent<RectTransform>(), new Vector3(164f, -100f, 0f), 0.5f).setEase(LeanTweenType.easeOutCubic);

        bottomButtons.transform.localPosition = new Vector3(0f, -600f, 0);
        bottomButtons.SetActive(true);
        LeanTween.move(bottomButtons.GetComponent<RectTransform>(), new Vector3(0f, 485f, 0f), 0.5f).setEase(LeanTweenType.easeOutCubic);

        yield return new WaitForSeconds(0.5f);
        playButton.transform.localScale = Vector3.zero;
        playButton.SetActive(true);
        LeanTween.scale(playButton, Vector3.one, 0.4f).setEase(LeanTweenType.easeInBack);
        upperStars.SetActive(false);
        yield return null;
    }
}
