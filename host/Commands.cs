// The host's commands, in place of a player's touches, driving, keys and waiting: each runs the game
// on and then writes what it changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// 32 frames a second: an exact binary fraction, so timings land on whole frames.
    /// </summary>
    public const float FrameTime = 1f / 32;

    public static GameObject Find(string name)
    {
        return PlayerLoop.Objects.Find(o => o.name == name);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame(FrameTime);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var before = PlayerLoop.Objects.ToDictionary(o => o, o => (o.activeSelf, o.GetComponent<Text>()?.text));
        var frames = 1;
        switch (words.FirstOrDefault() + "/" + words.Length)
        {
            case "press/2":
                Press(words[1]);
                break;
            case "enter/3":
                Enter(Need(words[1]), Need(words[2]));
                break;
            case "hit/3":
                var (a, b) = (Need(words[1]), Need(words[2]));
                if (a != null && b != null)
                {
                    a.SendMessage("OnCollisionEnter", new Collision(b));
                    b.SendMessage("OnCollisionEnter", new Collision(a));
                }
                break;
            case "click/2":
                var clicked = Need(words[1]);
                if (clicked != null && clicked.activeInHierarchy)
                    foreach (var handler in clicked.GetComponents<IPointerClickHandler>())
                        Call(() => handler.OnPointerClick(new PointerEventData()));
                break;
            case "key/2":
                if (!Enum.TryParse(words[1], out Input.HeldKey))
                    Console.WriteLine("no key " + words[1]);
                break;
            case "turn/3":
                var turned = Need(words[1]);
                if (turned != null)
                    turned.transform.rotation = Quaternion.Euler(0f, float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
                break;
            case "wait/2":
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
                break;
            case "show/2":
                Show(Need(words[1]));
                return;
            case "prefs/1":
                Console.WriteLine(File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath).TrimEnd() : "no PlayerPrefs saved");
                return;
            case "gizmos/1":
                foreach (var o in PlayerLoop.Objects.ToArray())
                    o.SendMessage("OnDrawGizmos");
                return;
            case "ads/2":
                AdNetworks.Fill = words[1] == "on";
                Console.WriteLine("ad networks " + (AdNetworks.Fill ? "fill" : "do not fill"));
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Frames(frames);
        Input.HeldKey = KeyCode.None;
        // A newly loaded scene runs its first frame before the player can touch it.
        if (PlayerLoop.Objects.Any(o => !before.ContainsKey(o)))
            Frames(1);
        foreach (var o in PlayerLoop.Objects.Where(before.ContainsKey))
        {
            if (o.activeSelf != before[o].activeSelf)
                Console.WriteLine("  " + (o.activeSelf ? "shown: " : "hidden: ") + o.name);
            var text = o.GetComponent<Text>()?.text;
            if (text != before[o].text)
                Console.WriteLine($"  {o.name} text: \"{before[o].text}\" -> \"{text}\"");
        }
    }

    static GameObject Need(string name)
    {
        var found = Find(name);
        if (found == null)
            Console.WriteLine("no object " + name);
        return found;
    }

    static void Call(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
        }
    }

    /// <summary>
    /// A UI button: calls the public method on the first active component that has it (Class.NAME
    /// picks the class).
    /// </summary>
    static void Press(string button)
    {
        var split = button.LastIndexOf('.');
        var method = button.Substring(split + 1);
        foreach (var behaviour in PlayerLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (found == null || (split > 0 && behaviour.GetType().Name != button.Substring(0, split)))
                continue;
            Call(() =>
            {
                var result = found.Invoke(behaviour, null);
                if (found.ReturnType != typeof(void))
                    Console.WriteLine(button + " returned " + result);
            });
            return;
        }
        Console.WriteLine("no active button " + button);
    }

    /// <summary>
    /// A drives into trigger B: both hear OnTriggerEnter when both are active with colliders enabled.
    /// </summary>
    static void Enter(GameObject a, GameObject b)
    {
        var (colliderA, colliderB) = (a?.GetComponent<Collider>(), b?.GetComponent<Collider>());
        if (colliderA?.enabled != true || colliderB?.enabled != true || !a.activeInHierarchy || !b.activeInHierarchy)
        {
            Console.WriteLine($"{a?.name} does not reach {b?.name}");
            return;
        }
        b.SendMessage("OnTriggerEnter", colliderA);
        a.SendMessage("OnTriggerEnter", colliderB);
    }

    static void Show(GameObject shown)
    {
        if (shown == null)
            return;
        var parts = new List<string>
        {
            shown.name + ": " + (shown.activeInHierarchy ? "active" : shown.activeSelf ? "under an inactive parent" : "inactive"),
            "position " + shown.transform.position,
            "rotation " + shown.transform.rotation.eulerAngles
        };
        foreach (var component in shown.GetComponents<Component>())
        {
            var flag = component switch
            {
                Text text => $"\"{text.text}\"",
                Button button => "interactable " + button.interactable,
                Rigidbody body => "isKinematic " + body.isKinematic,
                Collider collider => "enabled " + collider.enabled,
                MeshRenderer renderer => "enabled " + renderer.enabled,
                Behaviour behaviour => "enabled " + behaviour.enabled,
                _ => null
            };
            if (flag != null)
                parts.Add(component.GetType().Name + " " + flag);
        }
        Console.WriteLine(string.Join(", ", parts));
    }
}
