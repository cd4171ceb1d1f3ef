using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part that a scene file would play: it builds a scene's objects and sends the contacts
/// that physics would report. The example and the tests both use it.
/// </summary>
public static class Host
{
    public static GameObject Object(string name, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.AddComponent<Collider>();
        return gameObject;
    }

    /// <summary>The ball "Mine" with the given control script and its "Gameover" text as a child.</summary>
    public static GameObject Ball<TScript>() where TScript : MonoBehaviour
    {
        var ball = Object("Mine", "Mine");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<TScript>();
        new GameObject("Gameover").transform.parent = ball.transform;
        return ball;
    }

    public static TextMesh Text(string name, string text = "")
    {
        var mesh = new GameObject(name).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    /// <summary>Has physics report one contact between the two objects (see Engine.Contact).</summary>
    public static void Contact(string message, GameObject a, GameObject b) => Engine.Contact(message, a, b);

    public static void Frames(int count)
    {
        for (var i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>Taps the middle of a button the last frame drew, by its text or, for buttons without one,
    /// by its place among the buttons; then runs a frame.</summary>
    public static void Tap(string text) => Tap(GUI.drawn.Where(d => d.kind == "Button").First(d => d.text == text).rect);
    public static void Tap(int button) => Tap(GUI.drawn.Where(d => d.kind == "Button").ElementAt(button).rect);

    static void Tap(Rect rect)
    {
        Input.tap = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
        Engine.Frame();
    }

    public static string Drawn() => string.Join(" | ", GUI.drawn.Where(d => d.text != "").Select(d => d.kind + " " + d.text));
}
