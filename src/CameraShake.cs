using UnityEngine;

/// <summary>
/// Shakes this transform for a moment and puts it back where it was: a strong shake for the death,
/// a little one when a hurdle is cleared.
/// </summary>
public class CameraShake : MonoBehaviour
{
    float shakeTime;

    float shakeAmount;

    Vector3 originalPos;

    public void DoShake()
    {
        Shake(0.5f, 0.15f);
    }

    public void doLittleShake()
    {
        Shake(0.2f, 0.05f);
    }

    void Shake(float duration, float amount)
    {
        // A shake that starts during another keeps the first rest position.
        if (shakeTime <= 0f)
        {
            originalPos = transform.localPosition;
        }
        shakeTime = duration;
        shakeAmount = amount;
    }

    void Update()
    {
        if (shakeTime <= 0f)
            return;

        shakeTime -= Time.deltaTime;
        transform.localPosition = shakeTime > 0f ? originalPos + Random.insideUnitSphere * shakeAmount : originalPos;
    }
}
