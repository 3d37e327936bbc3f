/*
 * Reuses child objects as gems. Each call takes the first child, places it at a random point on a
 * circle of radius 1.16 around the origin and moves it to the end, so two children alternate.
 * clearGems hides the first two children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GemsPoolController : MonoBehaviour
{
    public PlayerMovementController PlayerParent;

    public void generateGem()
    {
        StartCoroutine(generateGemAtPos());
    }

    IEnumerator generateGemAtPos()
    {
        Vector3 pos = RandomCircle(Vector3.zero, 1.16f);
        // A point within 0.9 of the player is replaced by the player's mirror point across the
        // origin and checked again each frame. Example: player at (0, 1.16) gives (0, -1.16),
        // which is 2.32 away.
        while (Vector3.Distance(pos, PlayerParent.character.position) < 0.9f)
        {
            pos = PlayerParent.character.position * -1f;
            yield return null;
        }

        Transform obj = gameObject.transform.GetChild(0);
        obj.position = pos;
        // Moved last so the next call takes the other child at index 0.
        obj.SetAsLastSibling();
        obj.gameObject.SetActive(true);
    }

    public void clearGems()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// The angle is 0 to 360 degrees with sin for x and cos for y, so an angle of 0 points straight
    /// up from center.
    /// </summary>
    Vector3 RandomCircle(Vector3 center, float radius)
    {

        float ang = Random.value * 360;
        Vector3 pos;
        pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
        pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        pos.z = center.z;
        return pos;
    }
}
