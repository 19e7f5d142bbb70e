/*
 * Plays Unity's part for the game: loads InitScene, runs frames of 1/60 s, turns typed commands
 * into taps, touches, contacts and moves, and prints the screen as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    int printedLog;
    public bool quit;

    /// <summary>Starts the game the way Unity would: InitScene first, then one frame.</summary>
    public Host(AdsPlatform platform = AdsPlatform.None, string channel = "oppo")
    {
        Scenes.platform = platform;
        AndroidJavaObject.channel = channel;
        Application.platform = platform == AdsPlatform.Android ? RuntimePlatform.Android
            : platform == AdsPlatform.IOS ? RuntimePlatform.IPhonePlayer
            : platform == AdsPlatform.StarkAd ? RuntimePlatform.WebGLPlayer : RuntimePlatform.WindowsEditor;
        Application.quitting += () => quit = true;
        printedLog = Debug.lines.Count;
        Scenes.Register();
        SceneManager.Load("InitScene");
        Frame();
    }

    /// <summary>One frame; while a web request is on its way, frames take real time as on a device.</summary>
    public void Frame()
    {
        if (UnityEngine.Networking.UnityWebRequest.pending > 0) System.Threading.Thread.Sleep(16);
        Engine.Step();
    }
    public void Wait(float seconds) { for (int i = 0; i < Mathf.RoundToInt(seconds * 60); i++) Frame(); }

    /// <summary>An object by path from a root ("Canvas/MainView/SettingBtn") or by the end of its
    /// path; "PATH#N" is the N-th such object (from 1), e.g. "LevelItem(Clone)#3".</summary>
    public GameObject Find(string path)
    {
        int hash = path.IndexOf('#');
        if (hash < 0)
        {
            GameObject go = GameObject.Find(path);
            return go ? go : Matches(path).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        }
        string[] rest = path.Substring(hash + 1).Split('/', 2);
        GameObject found = Matches(path.Substring(0, hash)).ElementAtOrDefault(int.Parse(rest[0]) - 1);
        return rest.Length == 1 || found == null ? found : found.transform.Find(rest[1])?.gameObject;
    }

    static IEnumerable<GameObject> Matches(string path)
    {
        return Engine.AllLive().Where(g => ("/" + PathOf(g)).EndsWith("/" + path));
    }

    static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    public bool Tap(string path)
    {
        GameObject go = Find(path);
        return go != null && Button.Tap(go);
    }

    /// <summary>One touch: down at the first screen point, moved through the rest, up at the last.</summary>
    public void Draw(IList<Vector2> points, bool overUI = false)
    {
        Input.SetTouch(TouchPhase.Began, points[0], overUI);
        Frame();
        for (int i = 1; i < points.Count; i++)
        {
            Input.SetTouch(TouchPhase.Moved, points[i], overUI);
            Frame();
        }
        Input.SetTouch(TouchPhase.Ended, points[points.Count - 1], overUI);
        Frame();
    }

    /// <summary>Screen point of a world point, through the main camera.</summary>
    public static Vector2 ScreenOf(float x, float y) { return UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

    public void Contact(string a, string b) { Physics2D.Contact(Find(a), Find(b)); }
    public void Part(string a, string b) { Physics2D.Part(Find(a), Find(b)); }

    /// <summary>Puts the object at that world position, at rest: the user plays the physics.</summary>
    public void Move(string path, Vector2 pos)
    {
        GameObject go = Find(path);
        go.transform.position = pos;
        if (go.GetComponent<Rigidbody2D>() is Rigidbody2D rb) rb.velocity = Vector2.zero;
    }

    public void Type(string path, string text)
    {
        InputField field = Find(path).GetComponent<InputField>();
        field.text = text;
        field.onEndEdit.Invoke(text);
    }

    public void Focus(bool focus) { Engine.Broadcast("OnApplicationFocus", focus); }

    public void Quit()
    {
        Engine.Broadcast("OnApplicationQuit");
        quit = true;
    }

    /// <summary>Every active object under Canvas and GameRoot, the sounds playing, then the log lines since the last print.</summary>
    public string Screen()
    {
        var sb = new StringBuilder();
        foreach (string root in new[] { "Canvas", "GameRoot" })
        {
            GameObject go = GameObject.Find(root);
            if (go) Print(go.transform, 0, sb);
        }
        foreach (AudioSource src in Engine.AllLive().SelectMany(g => g.GetComponents<AudioSource>()).Where(a => a.isPlaying))
        {
            sb.Append("sound: ").Append(src.clip.name).Append(src.loop ? " loop" : "")
                .Append(' ').Append(src.volume.ToString("0.##", CultureInfo.InvariantCulture))
                .Append(src.mute ? " muted" : "").AppendLine(AudioListener.pause ? " paused" : "");
        }
        foreach (string line in Debug.lines.Skip(printedLog)) sb.Append("log: ").AppendLine(line);
        printedLog = Debug.lines.Count;
        return sb.ToString();
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeSelf) return;
        sb.Append(' ', depth * 2).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
        {
            switch (c)
            {
                case Text text: if (!string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text).Append('"'); break;
                case Image img:
                    Sprite s = img.overrideSprite ?? img.sprite;
                    if (s) sb.Append(" <").Append(s.name).Append('>');
                    if (img.fillAmount < 1) sb.Append(" fill=").Append(img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                    break;
                case Button btn: sb.Append(btn.interactable ? " [button]" : " [button, locked]"); break;
                case InputField input: sb.Append(" [input \"").Append(input.text).Append("\"]"); break;
                case SpriteRenderer sr: if (sr.sprite) sb.Append(" <").Append(sr.sprite.name).Append('>'); break;
                case LineRenderer line: sb.Append(" line of ").Append(line.positionCount).Append(" points"); break;
            }
        }
        if (t.root.name == "GameRoot" && depth > 1)
            sb.Append(string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##})", t.position.x, t.position.y));
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
    }

    static Vector2 Point(string s)
    {
        float[] v = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
        return new Vector2(v[0], v[1]);
    }

    /// <summary>"no object NAME" for the first path that names no object, else null.</summary>
    string Missing(params string[] paths)
    {
        string path = paths.FirstOrDefault(p => Find(p) == null);
        return path == null ? null : "no object " + path + "\n";
    }

    /// <summary>Runs one typed command; game commands then let 0.5 s of frames pass.</summary>
    public string Command(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "tap": if (!Tap(w[1])) return "no active button " + w[1] + "\n"; break;
            case "draw": Draw(w.Skip(1).Where(x => x != "ui").Select(Point).ToList(), w.Contains("ui")); break;
            case "line": Draw(w.Skip(1).Select(Point).Select(p => ScreenOf(p.x, p.y)).ToList()); break;
            case "contact": if (Missing(w[1], w[2]) is string c) return c; Contact(w[1], w[2]); break;
            case "part": if (Missing(w[1], w[2]) is string p) return p; Part(w[1], w[2]); break;
            case "move": if (Missing(w[1]) is string m) return m; Move(w[1], Point(w[2])); break;
            case "type": Type(w[1], string.Join(" ", w.Skip(2))); break;
            case "escape": Input.PressKey(KeyCode.Escape); Frame(); break;
            case "focus": Focus(w[1] != "off"); break;
            case "mode": MonoSingleton<GameMgr>.Ins.m_GameType = (E_GameType)int.Parse(w[1]); return "";
            case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); return Screen();
            case "screen": return Screen();
            case "quit": Quit(); return Screen();
            default: return "commands: tap PATH | draw X,Y X,Y ... [ui] | line X,Y X,Y ... | contact A B | part A B | move PATH X,Y | type PATH TEXT | escape | focus on|off | mode N | wait SECONDS | screen | quit\n";
        }
        Wait(0.5f);
        return Screen();
    }

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        AdsPlatform platform = AdsPlatform.None;
        string channel = "oppo";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--platform") platform = Enum.Parse<AdsPlatform>(args[i + 1], true);
            if (args[i] == "--channel") channel = args[i + 1];
            if (args[i] == "--attention") Scenes.attention = Enum.Parse<AttentionType>(args[i + 1], true);
            if (args[i] == "--prefs") { PlayerPrefs.path = args[i + 1]; PlayerPrefs.Reload(); }
            if (args[i] == "--reward-fails") AndroidJavaObject.rewardFails = args[i + 1] == "true";
        }
        var host = new Host(platform, channel);
        host.Wait(1);
        Console.Write(host.Screen());
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(host.Command(line));
        }
    }
}
