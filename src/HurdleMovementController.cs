/*
 * Shrinks a hurdle sprite toward scale 0.5 at speed units per second while isMoving, fading it in
 * from transparent. It deactivates itself once x scale reaches 0.5 and fades out while fadeOut is
 * set. OnEnable resets it to transparent white each time a pooled hurdle is reused.
 */
using UnityEngine;

public class HurdleMovementController : MonoBehaviour
{

    public float speed;

    public bool isMoving;

    Color tempColr;

    Color OrignalColor;

    public bool fadeOut;


    Vector3 moveToScale = new Vector3(0.5f, 0.5f, 0.5f);

    private void OnEnable()
    {
        fadeOut = false;
        tempColr = Color.white;
        OrignalColor = tempColr;
        tempColr.a = 0f;
        GetComponent<SpriteRenderer>().color = tempColr;
    }
    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            // MoveTowards does not overshoot, so x lands exactly on 0.5 and the check below
            // deactivates the hurdle.
            transform.localScale = Vector3.MoveTowards(transform.localScale, moveToScale, speed * Time.deltaTime);
            // Alpha moves toward 1 by a fraction 0.4 × deltaTime of the remaining gap; at 60 fps
            // that is about 0.7% per frame.
            tempColr = Color.Lerp(tempColr, OrignalColor, 0.4f * Time.deltaTime);
            GetComponent<SpriteRenderer>().color = tempColr;
        }

        // Runs even when not moving, so a hurdle enabled at scale 0.5 or less turns off at once.
        if (transform.localScale.x <= 0.5f)
        {
            gameObject.SetActive(false);
        }

        if(fadeOut)
        {
            tempColr.a = 0f;
            // Eases alpha toward 0 by 4 × deltaTime of the gap each frame while fadeOut is set.
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, tempColr, 4f * Time.deltaTime);
        }
    }

    public void stopHurdle()
    {
        isMoving = false;
    }
}
