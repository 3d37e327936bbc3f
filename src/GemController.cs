/*
 * Deactivates this gem when a collider tagged "Hurdle" enters its trigger.
 */
using UnityEngine;

public class GemController : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Hurdle")
        {
            gameObject.SetActive(false);
        }
    }
}
