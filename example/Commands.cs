// The start's typed commands: the host steps frames, clicks buttons, touches, presses keys,
// delivers contacts and animation events, switches the ad stand-ins, and shows the scene.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// One step of 1/60 s. Wait rounds a time to whole steps: "wait 0.5" runs 30 steps, "wait 0.01"
    /// runs one (0.6 rounds to 1) and "wait 0.005" runs none.
    /// </summary>
    public const float Frame = 1f / 60f;

    public static void Run(string line)
    {
        // Runs of spaces are dropped. A blank line therefore gives no words, FirstOrDefault
        // returns null and case null ignores it; words after the third are never read.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case null: break;
            // The invariant culture reads "0.5" the same way under any system locale.
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "click": Click(arg); break;
            // The input is queued and one frame is stepped, so scripts read it in their Update
            // before Engine.Step clears it at the frame's end. "key" with any other argument
            // matches no guard and is reported as unknown.
            case "key" when arg == "escape": Engine.Key(KeyCode.Escape); Wait(Frame); break;
            case "press": Engine.Press(); Wait(Frame); break;
            case "release": Engine.Release(); Wait(Frame); break;
            case "hit": Hit(Character(), arg); break;
            // Only "gem hurdle" is accepted: the active gem's collider touches the current
            // hurdle's collider.
            case "gem" when arg == "hurdle": Hit(Active("Gem")?.GetComponent<Collider2D>(), arg); break;
            case "send" when words.Length > 2: Send(arg, words[2]); break;
            // One word sets both ad switches: "on" turns them on, and any other word, or none,
            // turns them off.
            case "ads": Advertisement.hasAd = InterstitialAd.hasAd = arg == "on"; break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    /// <summary>Steps frames of 1/60 s until the time has passed or the game quits.</summary>
    public static void Wait(float seconds)
    {
        // The loop also stops as soon as a step sets Engine.quit, so no frames run after the game
        // quits.
        for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Engine.quit; i--)
            Engine.Step(Frame);
    }

    static void Click(string name)
    {
        // Takes the first active object of that name, in hierarchy order, whose Button is enabled.
        // A same-named inactive object, or one whose Button is disabled, is skipped.
        var button = Engine.Objects().Where(g => g.activeInHierarchy && g.name == name)
            .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
        // Only siblings under the button's own parent count. In a selector item, the Select button
        // lies under its Lock, an Image built after it, until the lock is deactivated.
        var parent = button?.transform.parent;
        // As the engine's raycast: a later sibling with an image lies over the button and takes the touch.
        bool covered = parent != null && Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
            .SkipWhile(t => t != button.transform).Skip(1).Any(t => t.gameObject.activeSelf && t.GetComponent<Image>() != null);
        if (button == null || covered)
            Console.WriteLine(name + " is not there to click");
        else
            button.onClick.Invoke();
    }

    static void Send(string name, string method)
    {
        var target = GameObject.Find(name);
        if (target == null) Console.WriteLine(name + " is not there");
        else target.SendMessage(method);
    }

    public static GameObject Named(string name)
    {
        // Inactive objects count too, unlike in Active; the first match in hierarchy order wins.
        return Engine.Objects().FirstOrDefault(g => g.name == name);
    }

    public static GameObject Active(string tag)
    {
        return Engine.Objects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    static Transform ActiveChild(string parent)
    {
        var t = Named(parent)?.transform;
        // Gives the first child whose own flag is on, whatever the parent's state, or null when
        // the parent is missing or no child is on.
        return t == null ? null : Enumerable.Range(0, t.childCount).Select(t.GetChild).FirstOrDefault(c => c.gameObject.activeSelf);
    }

    static Collider2D Character()
    {
        // Null when the Player is missing or inactive in the hierarchy, so "hit" then reports no
        // contact.
        return Named("Player") is GameObject player && player.activeInHierarchy ? ActiveChild("Player")?.GetComponent<Collider2D>() : null;
    }

    /// <summary>The newest hurdle: it starts largest and shrinks.</summary>
    public static GameObject CurrentHurdle()
    {
        // OrderByDescending is stable, so among hurdles of equal scale the first in hierarchy
        // order is taken.
        return Engine.Objects().Where(g => g.activeInHierarchy && g.tag == "Hurdle")
            .OrderByDescending(g => g.transform.localScale.x).FirstOrDefault();
    }

    static void Hit(Collider2D from, string what)
    {
        var hurdle = CurrentHurdle();
        // "space" takes the hurdle's first child, which Scenes builds as its Space trigger.
        // "hurdle" takes the first Collider2D on the hurdle itself. Any other word gives null.
        var to = what == "space" ? hurdle?.transform.GetChild(0).GetComponent<Collider2D>()
            : what == "hurdle" ? hurdle?.GetComponent<Collider2D>()
            : what == "gem" ? Active("Gem")?.GetComponent<Collider2D>() : null;
        // Engine.Contact also returns false for a disabled collider or an inactive object, and
        // this reports that case the same way.
        if (from == null || to == null || !Engine.Contact(from, to))
            Console.WriteLine("no contact with " + what);
    }

    static string Number(float value)
    {
        // At most two decimals and no trailing zeros: 0.5 gives "0.5", 1.256 gives "1.26" and 2
        // gives "2".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        var visible = Engine.Objects().Where(g => g.activeInHierarchy).ToList();
        var canvas = GameObject.Find("Canvas")?.transform;
        Console.WriteLine("scene " + Engine.sceneName);
        // Lists only Canvas's direct children whose own flag is on, in sibling order.
        if (canvas != null)
            Console.WriteLine("panels: " + string.Join(" ", Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
                .Where(t => t.gameObject.activeSelf).Select(t => t.name)));
        // Every active object with a Text, nested ones included, printed as name=text.
        Console.WriteLine("texts: " + string.Join(" ", visible.Select(g => g.GetComponent<Text>()).Where(t => t != null).Select(t => t.name + "=" + t.text)));
        var player = Named("Player");
        // The Player exists only in Gameplay, which also builds Sound, so the Sound lookup runs
        // only there.
        if (player != null)
            Console.WriteLine("character " + ActiveChild("Player")?.name + ", planet " + ActiveChild("Planets")?.name
                + ", sound " + Named("Sound").GetComponent<Image>().sprite?.name + " at volume " + Number(AudioListener.volume)
                + ", player " + (player.activeSelf ? "" : "hidden, ") + "rotation " + Number(player.transform.rotation.eulerAngles.z));
        var hurdle = CurrentHurdle();
        Console.WriteLine(hurdle == null ? "hurdle none" : "hurdle scale " + Number(hurdle.transform.localScale.x)
            + " alpha " + Number(hurdle.GetComponent<SpriteRenderer>().color.a));
        Console.WriteLine("gem " + (Active("Gem")?.transform.position.ToString() ?? "none"));
        // The PlayerPrefs file's lines joined by spaces, or empty until the file is written.
        Console.WriteLine("saved: " + (File.Exists(PlayerPrefs.File) ? string.Join(" ", File.ReadAllLines(PlayerPrefs.File)) : ""));
    }
}
