/*
 * Static flags shared between scripts: the run state set by GameController, the Santa mode toggle
 * and a string field.
 */
using UnityEngine;

public class Globals
{
    public static bool isGameStarted;

    public static bool isGameOver;

    public static string LastUnlockContent = string.Empty;

    public static bool isSantaModeOn;
}
