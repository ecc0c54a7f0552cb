/*
 * Drives the game from typed commands. Start builds the first screen and runs one frame. Run
 * splits a line into words and dispatches on the first one. Every command that advances time goes
 * through Frames, which after each Engine.Frame loads any level that a script requested, so scene
 * changes happen inside the same command. The screen field only names the current screen in
 * messages. A malformed command is caught and answered with the list of commands instead of ending
 * the run.
 */
#region Using Directives

using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

#endregion

/// <summary>
/// The host's part of a run: loads the screens that scripts ask for, runs the frames and turns each typed command
/// into the player's input. Everything else comes from the scripts through the stand-ins.
/// </summary>
public class Session
{
    #region Fields

    /// <summary>
    /// Each frame is 1/60 s, so "wait 0.5" runs ceil(0.5 / (1/60) - 0.001) = ceil(29.999) = 30
    /// frames; the small subtraction keeps a quotient that lands a hair above a whole number from
    /// adding a frame.
    /// </summary>
    private const float FrameTime = 1f / 60f;

    public string screen;

    #endregion

    #region Methods

    public void Start()
    {
        Screens.StartGame();
        // Set here by hand, because StartGame calls Screens.Load directly rather than through Load
        // below.
        screen = "SelectHero";
        Console.WriteLine("[screen] SelectHero");
        Frames(1);
    }

    /// <summary>
    /// Runs one command; false once the player quits.
    /// </summary>
    public bool Run(string line)
    {
        // Splits on spaces and tabs and drops empty entries, so a blank line gives no words and
        // reaches the "" case.
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "":
                    break;
                case "scene":
                    // A missing argument makes w[1] throw IndexOutOfRangeException, which the
                    // catch below turns into the usage message.
                    Load(w[1]);
                    break;
                case "click":
                    Click(w[1], w.Length > 2 ? Int(w[2]) : -1);
                    // One frame follows the click, so the effects of the click are visible before
                    // the next command.
                    Frames(1);
                    break;
                case "frame":
                    Frames(w.Length > 1 ? Int(w[1]) : 1);
                    break;
                case "wait":
                    Frames((int)Math.Ceiling(float.Parse(w[1], CultureInfo.InvariantCulture) / FrameTime - 0.001f));
                    break;
                case "press":
                    // The flags are (down, held, up): press sets down and held, drag sets only
                    // held, and release sets only up.
                    Mouse(w, true, true, false);
                    break;
                case "drag":
                    Mouse(w, false, true, false);
                    break;
                case "release":
                    Mouse(w, false, false, true);
                    break;
                case "spawn":
                    Spawn(Int(w[1]), float.Parse(w[2], CultureInfo.InvariantCulture));
                    break;
                case "hit":
                    if (!Engine.Touch(Find(w[1]), Find(w[2])))
                    {
                        Console.WriteLine("no contact: one of them has no enabled Collider2D");
                    }
                    break;
                case "event":
                    // Throws NullReferenceException, which is caught below, when the object has no
                    // SkeletonAnimation in itself or its children.
                    Find(w[1]).GetComponentInChildren<SkeletonAnimation>().state.FireEvent(w[2]);
                    break;
                case "complete":
                    Find(w[1]).GetComponentInChildren<SkeletonAnimation>().state.CompleteAnimation();
                    break;
                case "pause":
                    Engine.Broadcast("OnApplicationPause", true);
                    break;
                case "quit":
                    // Returning false ends the input loop that calls Run.
                    Engine.Broadcast("OnApplicationQuit", null);
                    return false;
                case "show":
                    Show();
                    break;
                default:
                    // Unknown commands throw so that they get the same usage reply as malformed
                    // ones.
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is NullReferenceException || e is OverflowException)
        {
            Console.WriteLine("cannot read '" + line.Trim() + "'; commands: scene NAME, click METHOD [INDEX], frame [N], wait SECONDS, press|drag|release X Y, spawn TYPE X, hit A B, event OBJ NAME, complete OBJ, pause, quit, show");
        }
        return true;
    }

    /// <summary>
    /// A count of 0 or less runs no frame. Because Load itself runs Frames(1), a level requested
    /// during a load is handled in nested calls.
    /// </summary>
    private void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
            string level = Engine.TakeLevelRequest();
            if (level != null)
            {
                Load(level);
            }
        }
    }

    private void Load(string name)
    {
        // "Menu" is answered without loading anything, and screen keeps its value.
        if (name == "Menu")
        {
            Console.WriteLine("Menu has no script in this project; staying on " + screen);
        }
        else if (Screens.Load(name))
        {
            screen = name;
            Console.WriteLine("[screen] " + name);
            // One frame runs right after the load, so the new screen's scripts run before the next
            // command.
            Frames(1);
        }
        else
        {
            Console.WriteLine("no screen named " + name);
        }
    }

    /// <summary>
    /// Presses the screen's button that sends METHOD (with ButtonIndex INDEX where given). A button that is hidden,
    /// has its collider off or lies under a lock takes no press. Where the screen lays out no such button, one is
    /// made for the object that has the method.
    /// </summary>
    private void Click(string method, int index)
    {
        // Matches on the method name alone when index is below 0; otherwise the button must also
        // carry a ButtonIndex equal to index.
        tk2dUIItem[] items = Engine.Objects.SelectMany(o => o.GetComponents<tk2dUIItem>())
            .Where(i => i.SendMessageOnClickMethodName == method && (index < 0 || (i.GetComponent<ButtonIndex>() != null && i.GetComponent<ButtonIndex>().index == index))).ToArray();
        if (items.Length > 0)
        {
            // Takes the first match that can be pressed; if every match is refused, nothing is
            // clicked.
            tk2dUIItem item = items.FirstOrDefault(Takes);
            if (item == null)
            {
                Console.WriteLine("the " + method + " button is hidden or locked");
                return;
            }
            item.Click();
            return;
        }
        // Falls back to the first active object with a MonoBehaviour whose type has the method, as
        // Engine.FindMethod finds it.
        GameObject target = Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponents<MonoBehaviour>().Any(mb => Engine.FindMethod(mb.GetType(), method) != null));
        if (target == null)
        {
            Console.WriteLine("no button on " + screen + " sends " + method);
            return;
        }
        // A temporary button is made to send the message through tk2dUIItem.Click like a real one,
        // and it is destroyed right after.
        GameObject button = new GameObject("button");
        tk2dUIItem made = button.AddComponent<tk2dUIItem>();
        made.sendMessageTarget = target;
        made.SendMessageOnClickMethodName = method;
        if (index >= 0)
        {
            button.AddComponent<ButtonIndex>().index = index;
        }
        made.Click();
        UnityEngine.Object.Destroy(button);
    }

    /// <summary>
    /// A button can be pressed when it is active in the hierarchy, its Collider is absent or
    /// enabled, and no active child has a Collider. For example, a stage whose "lock" child is
    /// active is refused.
    /// </summary>
    private static bool Takes(tk2dUIItem item)
    {
        Collider c = item.GetComponent<Collider>();
        return item.gameObject.activeInHierarchy && (c == null || c.enabled)
            && !item.transform.Cast<Transform>().Any(t => t.gameObject.activeInHierarchy && t.GetComponent<Collider>() != null);
    }

    private void Mouse(string[] w, bool down, bool held, bool up)
    {
        Engine.SetMouse(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0), down, held, up);
        Frames(1);
        // Keeps the pointer where it is but clears all three flags, so the press or release counts
        // for one frame only.
        Engine.SetMouse(Input.mousePosition, false, false, false);
    }

    /// <summary>
    /// The wave's part: an enemy of that type at x, on the ground, among the live enemies.
    /// </summary>
    private void Spawn(int type, float x)
    {
        // EnemyPrefabs is null on every screen but GamePlay.
        if (Screens.EnemyPrefabs == null)
        {
            Console.WriteLine("enemies come only on the GamePlay screen");
            return;
        }
        // A type outside 0 to 13 throws IndexOutOfRangeException, which Run catches; every spawn
        // stands at y = -1.5.
        GameObject e = (GameObject)UnityEngine.Object.Instantiate(Screens.EnemyPrefabs[type], new Vector3(x, -1.5f, 0), Quaternion.identity);
        // Added to AllEnemy, where the game keeps its live enemies.
        GameManager.GetInstance().AllEnemy.Add(e);
        Console.WriteLine("spawned #" + e.GetInstanceID() + " " + e.name);
    }

    /// <summary>
    /// An object by its short id (#12 or 12), else the first active one of that name.
    /// </summary>
    private static GameObject Find(string id)
    {
        // A number, with or without a leading '#', is matched by instance id, whatever the
        // object's active state; any other word matches only active objects by name. A miss throws
        // FormatException, which Run turns into the usage message.
        int n;
        GameObject go = int.TryParse(id.TrimStart('#'), out n)
            ? Engine.Objects.FirstOrDefault(o => o.GetInstanceID() == n)
            : Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == id);
        if (go == null)
        {
            throw new FormatException();
        }
        return go;
    }

    private void Show()
    {
        Console.WriteLine("screen " + screen);
        // Copied to a list before the walk starts, so objects made or destroyed while printing do
        // not disturb it.
        foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList())
        {
            Show(go, "");
        }
        Console.WriteLine("VariableSave: " + Values(null, typeof(VariableSave), BindingFlags.Public | BindingFlags.Static));
        Console.WriteLine("GameManager: " + Values(GameManager.GetInstance(), typeof(GameManager), BindingFlags.Public | BindingFlags.Instance)
            + " key_Hero=" + GameManager.GetInstance().key_Hero + " isPause=" + GameManager.isPause);
    }

    private static void Show(GameObject go, string indent)
    {
        // Each line shows the id, name and world position, followed by only the details that
        // apply.
        string line = indent + "#" + go.GetInstanceID() + " " + go.name + " " + (Vector2)go.transform.position;
        float angle = go.transform.rotation.angleZ;
        line += Math.Abs(angle) > 0.01f ? " rot=" + angle.ToString("0.#", CultureInfo.InvariantCulture) : "";
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
        // Velocity is shown only for non-kinematic bodies.
        line += body != null && !body.isKinematic ? " v=" + body.velocity : "";
        SkeletonAnimation anim = go.GetComponent<SkeletonAnimation>();
        line += anim != null ? " anim=" + anim.state + Skin(anim.skeleton) : "";
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        line += sprite != null && sprite.spriteName != null ? " sprite=" + sprite.spriteName : "";
        line += sprite != null && sprite.color.a < 1 ? " dimmed" : "";
        line += sprite is tk2dClippedSprite ? " clip=" + ((tk2dClippedSprite)sprite).ClipRect : "";
        tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
        line += text != null ? " text=\"" + text.text + "\"" + (text.font != null ? " font=" + text.font.name : "") : "";
        Collider collider = go.GetComponent<Collider>();
        line += collider != null && !collider.enabled ? " locked" : "";
        Renderer renderer = go.GetComponent<Renderer>();
        line += renderer != null ? " layer=" + renderer.sortingLayerName + "/" + renderer.sortingOrder : "";
        // Lists only components defined in the game's own assembly, with their own public fields.
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == typeof(GameManager).Assembly))
        {
            line += " | " + mb.GetType().Name + " " + Values(mb, mb.GetType(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }
        Console.WriteLine(line);
        // Inactive children and their subtrees are skipped; each level is indented by two spaces.
        foreach (Transform child in go.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy))
        {
            Show(child.gameObject, indent + "  ");
        }
    }

    private static string Skin(Spine.Skeleton s)
    {
        // Prints nothing for an untinted white skeleton.
        return s.r == 1 && s.g == 1 && s.b == 1 ? "" : string.Format(CultureInfo.InvariantCulture, " tint=({0},{1},{2})", s.r, s.g, s.b);
    }

    /// <summary>
    /// name=value for each field that holds a number, a word or a vector; lists as their length.
    /// </summary>
    private static string Values(object obj, Type type, BindingFlags flags)
    {
        // A null string field prints as empty, and other nulls are dropped. An int[] is joined
        // with no separator, so star {3,2,0,...} prints as "320..."; any other list prints its
        // Count, for example AllEnemy=3.
        return string.Join(" ", type.GetFields(flags).Select(f => new { f.Name, Value = f.GetValue(obj) ?? (f.FieldType == typeof(string) ? "" : null) })
            .Where(f => f.Value is IConvertible || f.Value is Vector3 || f.Value is IList)
            .Select(f => f.Name + "=" + (f.Value is int[] ? string.Join("", (int[])f.Value) : f.Value is IList ? ((IList)f.Value).Count.ToString() : Convert.ToString(f.Value, CultureInfo.InvariantCulture))));
    }

    private static int Int(string s)
    {
        // Parsing uses the invariant culture, so numbers read the same on any machine.
        return int.Parse(s, CultureInfo.InvariantCulture);
    }

    #endregion
}
