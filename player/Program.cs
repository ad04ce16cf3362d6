// The host's part: loads a scene, runs its first frame, then turns typed commands into frames and input (shared/DESIGN.md, "The player").
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Read once when the class is first used, so a later change of screen size does not move it.
    /// For a 1080x1920 screen it is (540, 960), and every click, tap, swipe and drag starts here.
    /// </summary>
    static readonly Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);

    public static int Main(string[] args)
    {
        string scene = "Game";
        // Stopping at i + 1 < args.Length means each flag has a value to read; a flag given as the
        // last argument is ignored, and a flag given twice keeps its later value.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[i + 1];
            // An unknown platform name makes Enum.Parse throw here, outside the command loop's
            // catch, so the process stops before any scene loads.
            if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
        }
        // The returned types are discarded; only the loading of the game's assembly happens here.
        // A type that fails to load makes GetTypes throw ReflectionTypeLoadException.
        typeof(GameManage).Assembly.GetTypes();
        Player.LoadScene(scene);
        Player.Step();
        string line;
        while (!Player.quitting && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            // Each command is echoed before its own output, so a transcript shows which lines each
            // command printed.
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                Player.Quit();
                break;
            }
            try
            {
                // The whole line is passed as well, because paths in click, drag and show may hold
                // spaces that Split would cut apart.
                Run(line.Split(' '), line);
            }
            catch (Exception e)
            {
                // Any failure, whether a bad number, a missing word giving
                // IndexOutOfRangeException or an unknown object, is printed, and the loop goes on
                // to the next command.
                Console.WriteLine("player: " + e.Message);
            }
        }
        // Application.Quit was called: OnApplicationQuit runs. The end of input ends the process as it is.
        if (Player.quitting) Player.Quit();
        return 0;
    }

    static void Run(string[] words, string line)
    {
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" mean half a second whatever the machine's
                // locale is.
                Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                Press(Target(line), center, center);
                break;
            case "tap":
                Press(null, center, center);
                break;
            case "swipe":
                Press(null, center, center + Direction(words[1]));
                break;
            case "drag":
                // The path is the line without its last word. For "drag Canvas/Shop/Scroll View
                // left", Target receives "drag Canvas/Shop/Scroll View" and looks up
                // "Canvas/Shop/Scroll View", and the pointer moves by (-100, 0).
                Press(Target(line.Substring(0, line.LastIndexOf(' '))), center, center + Direction(words[words.Length - 1]));
                break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                Player.Key(key, true);
                // With no duration given, the key is held for 1/60 s, one frame at 60 frames per
                // second, and the Step after the release lets the game see it let go.
                Player.Run(words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 1f / 60f);
                Player.Key(key, false);
                Player.Step();
                break;
            case "send":
                // GameObject.Find returns only active objects, so a hidden target gives null and
                // the error below.
                GameObject go = GameObject.Find(words[1]);
                if (go == null) throw new ArgumentException("no active object " + words[1]);
                // Every word after the method name is joined back with single spaces into one
                // string argument. For example, "send NativeConnect InvokeEvent Video|True" calls
                // InvokeEvent("Video|True").
                go.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
                Player.Step();
                break;
            case "pause":
                Player.Pause(true);
                Player.Step();
                break;
            case "resume":
                Player.Pause(false);
                Player.Step();
                break;
            case "show":
                // Substring(5) drops "show " to leave the typed path, which becomes the first
                // label. Without a path, each root is printed with its own name.
                if (words.Length > 1) Show(Target(line), line.Substring(5).Trim());
                else foreach (GameObject root in Player.roots) Show(root, root.name);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    /// <summary>The object at the path that follows the command word.</summary>
    static GameObject Target(string line)
    {
        // When the line has no space, IndexOf gives -1, so the path becomes the whole line.
        // "click" on its own therefore looks up an object named "click" and fails with "no object
        // click".
        string path = line.Substring(line.IndexOf(' ') + 1).Trim();
        GameObject go = Player.Find(path);
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    static Vector2 Direction(string word)
    {
        switch (word)
        {
            // Offsets are 100 pixels, and screen y grows upward, so "up" raises the end point.
            case "up": return new Vector2(0, 100);
            case "down": return new Vector2(0, -100);
            case "left": return new Vector2(-100, 0);
            case "right": return new Vector2(100, 0);
        }
        throw new ArgumentException("no direction " + word);
    }

    /// <summary>Pointer down over the object, moved to the end point within one frame if it differs, then up; one more frame lets what it opened start.</summary>
    static void Press(GameObject over, Vector2 from, Vector2 to)
    {
        Player.Pointer(from, true, over);
        Player.Step();
        // A tap or click takes three frames: down, up, then a clear. A swipe or drag adds one move
        // frame, making four.
        if (to != from)
        {
            Player.Pointer(to, true, over);
            Player.Step();
        }
        Player.Pointer(to, false, over);
        Player.Step();
        // The final call passes no object, so the pointer is over nothing in the frame that
        // follows the release.
        Player.Pointer(to, false, null);
        Player.Step();
    }

    /// <summary>The active objects under go, one a line, with texts, sprites, materials and positions.</summary>
    static void Show(GameObject go, string path)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!go.activeInHierarchy) return;
        StringBuilder sb = new StringBuilder(path);
        Text text = go.GetComponent<Text>();
        // Escaping newlines keeps each object on one output line. The font name is added only when
        // a font is assigned.
        if (text != null) sb.Append(" text=\"").Append(text.text.Replace("\n", "\\n")).Append('"').Append(text.font ? " font=" + text.font.name : "");
        Image image = go.GetComponent<Image>();
        if (image != null) sb.Append(" image=").Append(image.sprite ? image.sprite.name : "none");
        // Alpha is printed only when it is below 1, with at most two decimals, so 0.5 gives "0.5"
        // and 0.333 gives "0.33".
        if (image != null && image.color.a < 1f) sb.Append(" alpha=").Append(image.color.a.ToString("0.##", CultureInfo.InvariantCulture));
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        if (sr != null) sb.Append(" sprite=").Append(sr.sprite ? sr.sprite.name : "none");
        MeshRenderer mr = go.GetComponent<MeshRenderer>();
        if (mr != null) sb.Append(" material=").Append(mr.material ? mr.material.name : "none");
        Camera cam = go.GetComponent<Camera>();
        if (cam != null) sb.Append(" fov=").Append(cam.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture)).Append(" near=").Append(cam.nearClipPlane);
        sb.Append(" pos=").Append(go.transform.position);
        Console.WriteLine(sb.ToString());
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Transform child = go.transform.GetChild(i);
            // Each child's label extends its parent's path, so the output runs depth-first in
            // child order, with the full path on every line.
            Show(child.gameObject, path + "/" + child.name);
        }
    }
}
