/*
 * Runs the game without an editor. The constructor resets the engine, builds the assets once,
 * registers the three scene builders as closures over them and the arguments, loads one scene, and
 * runs one frame. Do takes a single command, changes input or acts on scene objects, then always
 * runs one more frame and restores the touches held from before. Click, tap and menu look up
 * objects in the live scene, menu also searches Assets.All, and show walks the hierarchy through
 * Show, Describe and Tree. Exceptions from clicks and menu items are printed through Run, so the
 * command loop keeps going.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine player's part: makes the assets, registers the scenes, starts one and carries out the
/// typed commands, each followed by one frame.
/// </summary>
public class Player
{
    public readonly Assets Assets;

    /// <summary>
    /// args: SCENE (default Menu), then its arguments: "UseRandom" for random enemy armies, or the
    /// Benchmark's SpawnType and NumberOfNPC.
    /// </summary>
    public Player(params string[] args)
    {
        // The reset comes before the assets are made, because the scene builders registered below
        // capture Assets.
        Engine.Reset();
        Application.bundleIdentifier = "com.evrotro.tribebattle";
        Assets = new Assets();
        // Arguments after the scene name become numbers, and non-numbers become 0. With "Benchmark
        // 2", SpawnType is 2 and NumberOfNPC defaults to 12.
        int[] numbers = args.Skip(1).Select(a => int.TryParse(a, out int n) ? n : 0).ToArray();
        SceneManager.AddScene("Menu", () => MenuScene.Build(Assets));
        SceneManager.AddScene("Game", () => GameScene.Build(Assets, args.Contains("UseRandom")));
        SceneManager.AddScene("Benchmark", () => BenchmarkScene.Build(Assets, numbers.FirstOrDefault(), numbers.Length > 1 ? numbers[1] : 12));
        // Registration must come first, because LoadScene runs the matching builder.
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        Engine.Frame();
    }

    /// <summary>
    /// Carries out one command line; false once the player quits.
    /// </summary>
    public bool Do(string line)
    {
        // The line splits into a command and the rest. An empty line matches case "" and still
        // advances one frame.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        // Touches set by other commands are put back after the closing frame, so only press and
        // release, which also update held, last beyond it.
        Touch[] held = Input.touches;
        switch (words[0])
        {
            case "click":
                Click(rest);
                break;
            case "tap":
                GameObject tapped = Objects().FirstOrDefault(go => go.name == rest);
                if (tapped == null)
                    Console.WriteLine("nothing named " + rest);
                else
                    Engine.SendMessage(tapped, "OnMouseDown");
                break;
            case "wait":
                // Seconds become a count of fixed steps, and the loop runs one fewer because the
                // closing frame makes up the last. With a 0.02 step, "wait 1" gives 49 frames plus
                // 1.
                for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 1; i--)
                    Engine.Frame();
                break;
            case "axis":
                string[] axis = rest.Split(' ');
                // An axis keeps its value until another axis command changes it.
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                break;
            case "press":
                Input.touches = held = new[] { new Touch { position = new Vector2(500, 500) } };
                break;
            case "release":
                Input.touches = held = new Touch[0];
                break;
            case "pinch":
                // With "pinch 100", the fingers start at x 300 and 700, then move to 250 and 750
                // with deltas of 50. The moved state lasts only the closing frame.
                float half = float.Parse(rest, CultureInfo.InvariantCulture) / 2;
                // The two fingers touch down for a frame before they move.
                Input.touches = new[] { new Touch { position = new Vector2(300, 500) }, new Touch { position = new Vector2(700, 500) } };
                Engine.Frame();
                Input.touches = new[]
                {
                    new Touch { position = new Vector2(300 - half, 500), deltaPosition = new Vector2(-half, 0) },
                    new Touch { position = new Vector2(700 + half, 500), deltaPosition = new Vector2(half, 0) },
                };
                break;
            case "show":
                foreach (GameObject root in Engine.Roots)
                    Show(root.transform, 0);
                break;
            case "menu":
                Menu(rest);
                break;
            case "quit":
                // Quitting returns before the closing frame.
                return false;
            case "":
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        Engine.Frame();
        Input.touches = held;
        return true;
    }

    static IEnumerable<GameObject> Objects()
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject);
    }

    static IEnumerable<string> Texts(Transform t)
    {
        return t.GetComponentsInChildren<TMP_Text>().Select(text => text.text.Trim());
    }

    // "click TEXT [N]": the Nth active button whose name, or a text on it, is TEXT.
    static void Click(string text)
    {
        // The full text is tried first; the last word is read as N only when nothing matches. With
        // "click Buy 2", no button is called "Buy 2", so the second "Buy" is pressed.
        int n = 1;
        List<Button> buttons = Buttons(text);
        int space = text.LastIndexOf(' ');
        if (buttons.Count == 0 && space > 0 && int.TryParse(text.Substring(space + 1), out n))
            buttons = Buttons(text = text.Substring(0, space));
        Button button = buttons.Skip(n - 1).FirstOrDefault();
        if (button == null)
            Console.WriteLine("no button " + text);
        else if (!button.interactable || !button.enabled)
            Console.WriteLine(text + " cannot be pressed");
        else
            Run(button.onClick.Invoke);
    }

    // An exception in a script is printed and the game goes on, as in the engine.
    static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // For a method called by reflection, the script's own exception arrives as
            // InnerException, so that is printed when there is one.
            Console.WriteLine("Exception: " + (e.InnerException ?? e));
        }
    }

    static List<Button> Buttons(string text)
    {
        // A button matches on its own name or on any trimmed text in its subtree.
        return UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.name == text || Texts(b.transform).Contains(text)).ToList();
    }

    // "menu OBJECT ITEM": the context-menu item ITEM of a scene object or an asset named OBJECT, as the editor runs it.
    void Menu(string rest)
    {
        // Candidates are the components of scene objects and unit prefabs, then the
        // ScriptableObject assets. The first one whose name followed by a space starts the text
        // and that has the item wins, so names with spaces work.
        IEnumerable<UnityEngine.Object> targets = Objects().Concat(Assets.All.OfType<GameObject>())
            .SelectMany(go => go.GetComponents<UnityEngine.Object>()).Concat(Assets.All.OfType<ScriptableObject>());
        foreach (UnityEngine.Object target in targets)
        {
            string name = target.name;
            if (!rest.StartsWith(name + " "))
                continue;
            MethodInfo item = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttributes<ContextMenu>().Any(c => c.menuItem == rest.Substring(name.Length + 1)));
            if (item == null)
                continue;
            Run(() => item.Invoke(target, null));
            // For UnitPicker its level set is printed instead. Inspect prints nothing for targets
            // that are neither a level set nor the tribes.
            Inspect(target is UnitPicker ? ((UnitPicker)target).levelData : target);
            return;
        }
        Console.WriteLine("no menu item " + rest);
    }

    // Prints what the inspector would show of a level set or the tribes after a menu item has changed them.
    static void Inspect(object asset)
    {
        if (asset is LevelData)
        {
            LevelData data = (LevelData)asset;
            // Each level prints on one line listing only its filled cells, numbered from 1.
            // Savages level 1 prints "cell 3=1".
            for (int i = 0; i < data.levels.Count; i++)
                Console.WriteLine("{0} level {1}: {2}", data.name, i + 1, string.Join(" ", data.levels[i].Units.Select((id, cell) => id == 0 ? null : "cell " + (cell + 1) + "=" + id).Where(s => s != null)));
        }
        if (asset is TribeData)
        {
            foreach (TribeData.UnitsOfTribe tribe in ((TribeData)asset).Tribes)
                Console.WriteLine("{0}: {1}", tribe.tribe, string.Join(", ", tribe.Units.Select(u => u.Name + " " + u.IDType)));
        }
    }

    // Prints an object's text, buttons, images and units; the children of one that has no deeper children share its line.
    static void Show(Transform t, int depth)
    {
        // An inactive object hides its whole subtree.
        if (!t.gameObject.activeSelf)
            return;
        List<Transform> children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToList();
        List<string> parts = new List<string> { Describe(t) };
        // When the object is a button, or every active child is a button or has no children, the
        // children are not printed on lines of their own.
        bool flat = t.GetComponent<Button>() != null || children.All(c => c.GetComponent<Button>() != null || c.childCount == 0);
        // A button already folds its children into its label, so they are added here only for
        // objects that are not buttons.
        if (flat && t.GetComponent<Button>() == null)
            parts.AddRange(children.Select(Describe));
        parts.RemoveAll(string.IsNullOrEmpty);
        if (parts.Count > 0)
            Console.WriteLine(new string(' ', depth * 2) + string.Join("  ", parts));
        if (!flat)
            children.ForEach(c => Show(c, parts.Count > 0 ? depth + 1 : depth));
    }

    static string Describe(Transform t)
    {
        Button button = t.GetComponent<Button>();
        if (button != null)
        {
            // The label joins the descriptions of all active descendants, so nested buttons appear
            // bracketed inside it.
            string label = string.Join(" ", Tree(t).Where(c => c != t).Select(Describe).Where(s => !string.IsNullOrEmpty(s)));
            return "[" + label + "]" + (button.interactable ? "" : " (cannot be pressed)");
        }
        UnitController unit = t.GetComponent<UnitController>();
        if (unit != null)
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1}) at {2} HP {3:0.#}{4}", unit.name, unit.MyTribe, t.position, unit.HP, unit.isDead ? " dead" : "");
        Camera camera = t.GetComponent<Camera>();
        if (camera != null)
            return string.Format(CultureInfo.InvariantCulture, "camera at {0} rotation {1} size {2:0.##}", t.position, t.rotation.eulerAngles, camera.orthographicSize);
        TMP_Text text = t.GetComponent<TMP_Text>();
        if (text != null)
            return text is TextMeshPro ? string.Format("\"{0}\" size {1} {2}", text.text, text.fontSize, text.color) : text.text.Trim();
        TextMesh mesh = t.GetComponent<TextMesh>();
        if (mesh != null)
            return string.Format("\"{0}\" size {1} {2} font {3}", mesh.text, mesh.fontSize, mesh.color, mesh.font.name);
        Image image = t.GetComponent<Image>();
        if (image != null && image.sprite != null)
            return "<" + image.sprite.name + ">";
        if (image != null && image.color.Equals(Color.black))
            return "<black>";
        Slider slider = t.GetComponent<Slider>();
        // Anything not matched yields null, and Show's RemoveAll drops it.
        return slider != null ? string.Format("progress {0:0%}", slider.value) : null;
    }

    static IEnumerable<Transform> Tree(Transform t)
    {
        // Lists t, then its active descendants depth first; an inactive child prunes its whole
        // subtree.
        return new[] { t }.Concat(Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).SelectMany(Tree));
    }
}
