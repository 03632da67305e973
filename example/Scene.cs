/*
 * Builds a game scene without the engine, as a set of named objects. Scripts are added to objects
 * and linked to each other by hand, and every object gets Start only once all links are set. Run
 * turns one typed line into frames with held keys, or into one message to one object followed by
 * one empty frame. Each frame first sets the input, then sends OnTriggerStay to the objects marked
 * inside, then sends Update to every object. State turns the texts, the objects that are off, the
 * positions and the flags into one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scene of shared/JOBS.md: builds the objects from the scripts of src/, wires their fields as
/// a Unity scene would, and turns one typed line into messages and frames.
/// </summary>
public class Scene
{
    /// <summary>
    /// Keyed by object name, and every lookup elsewhere depends on it. Make replaces any earlier
    /// object with the same name, so a name given twice keeps only the last object.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Objects that got OnTriggerEnter without a later OnTriggerExit; each frame sends them
    /// OnTriggerStay.
    /// </summary>
    readonly HashSet<GameObject> inside = new HashSet<GameObject>();

    public Scene()
    {
        // The loaded scene name is static, so it is cleared here and each new Scene starts with
        // null.
        SceneManager.loaded = null;
        Script<data>("hud");
        var player = Script<test_to>("player").gameObject;
        player.AddComponent<Animator>();
        player.AddComponent<CharacterController>();
        Script<move_S>("ship").gameObject.AddComponent<CharacterController>();
        var birga = Script<BirgaOp>("birga");
        birga.podskazka = Make("prompt", false);
        birga.okno = Make("window", false);
        var exchange = Script<KYPI_PRODAY>("exchange");
        exchange.gm = Make("confirm", false);
        exchange.klik_stop = Make("klik_stop");
        exchange.obrabotka = Make("obrabotka", false);
        var button = Script<Dbatton>("button");
        button.game = exchange.gameObject;
        button.tovar = birga.okno;
        Script<poexaly>("travel");
        var arrival = Script<pribitie>("arrival");
        arrival.tovar = Make("goods", false);
        arrival.sam = arrival.gameObject;
        var info = Script<INFAOPCL>("info");
        info.anim = info.gameObject.AddComponent<Animator>();
        // Sent last, so each Start sees its fields already set; objects made off get no Start,
        // because SendMessage skips inactive objects.
        Send("Start");
    }

    GameObject Make(string name, bool on = true)
    {
        var o = objects[name] = new GameObject(name);
        o.SetActive(on);
        return o;
    }

    /// <summary>An object with the script T, each Text field of T set to an object named after it.</summary>
    T Script<T>(string name) where T : MonoBehaviour, new()
    {
        var script = Make(name).AddComponent<T>();
        // GetFields returns only public fields, and each Text field becomes an object named after
        // the field, such as text1, which is what State and the tests read.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            f.SetValue(script, Make(f.Name).AddComponent<Text>());
        }
        return script;
    }

    void Send(string message)
    {
        // Loops over a copy, so the receivers are fixed when the loop starts.
        foreach (var o in objects.Values.ToList()) { o.SendMessage(message); }
    }

    void Frame(IEnumerable<KeyCode> keys)
    {
        // Set before any message, so GetKeyDown in this frame reports only keys that were not held
        // in the frame before.
        Input.Hold(keys);
        foreach (var o in inside.ToList()) { o.SendMessage("OnTriggerStay"); }
        Send("Update");
    }

    /// <summary>Runs "OBJECT MESSAGE [NUMBER]" or "frames N [KEY ...]" and gives the state after it.</summary>
    public string Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w[0] == "frames")
        {
            // Every frame in the batch holds the same keys, so GetKeyDown is true only in the
            // first one; "frames 50 LeftShift W" gives 50 frames with both keys held.
            for (int i = 0; i < int.Parse(w[1]); i++) { Frame(w.Skip(2).Select(Enum.Parse<KeyCode>)); }
        }
        else
        {
            var o = objects[w[0]];
            // The number is passed boxed, and SendMessage converts it to the type of the method's
            // first parameter.
            o.SendMessage(w[1], w.Length > 2 ? int.Parse(w[2]) : null);
            if (w[1] == "OnTriggerEnter") { inside.Add(o); }
            if (w[1] == "OnTriggerExit") { inside.Remove(o); }
            // This frame holds no keys, so any keys held by earlier frames are released.
            Frame(new KeyCode[0]);
        }
        return State();
    }

    public void Quit() => Send("OnApplicationQuit");

    string State()
    {
        string At(string name)
        {
            var t = objects[name].transform;
            // Invariant culture keeps the decimal point as a dot; position is rounded to three
            // places and heading to one.
            return FormattableString.Invariant($"{t.position.x:0.###},{t.position.y:0.###},{t.position.z:0.###} {t.heading:0.#}");
        }
        var texts = objects.Values.Select(o => o.GetComponent<Text>()).Where(t => t != null);
        // Lists every object that has a Text as name=text, then the names of objects that are off,
        // then the player's true animator flags.
        return string.Join(" ", texts.Select(t => t.gameObject.name + "=" + t.text))
            + " off=" + string.Join(",", objects.Values.Where(o => !o.activeSelf).Select(o => o.name))
            + " player=" + At("player") + " ship=" + At("ship")
            + " flags=" + string.Join(",", objects["player"].GetComponent<Animator>().flags.Where(f => f.Value).Select(f => f.Key))
            + " move=" + objects["info"].GetComponent<Animator>().flags["move"]
            + " scene=" + SceneManager.loaded;
    }
}
