// Plays the engine's and the scene's part: builds the scene, runs a frame a typed command.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Holds the scene between calls, so Frame needs BuildScene to have run first; each BuildScene
    /// call builds a fresh scene and replaces this one, which is what lets every test start from a
    /// new game.
    /// </summary>
    static Sphere sphere;
    static GameObject wall;

    public static Sphere BuildScene()
    {
        var board = new GameObject("Plate") { tag = "Plate" };
        var ball = new GameObject("Ball");
        ball.AddComponent<Rigidbody>();
        sphere = ball.AddComponent<Sphere>();
        sphere.plate = board.AddComponent<Plate>();
        sphere.mainCamera = new GameObject("Main Camera");
        sphere.win = new GameObject("Win") { tag = "Win" };
        sphere.win.AddComponent<Collider>();
        sphere.resultInfo = Add<Text>("Result");
        sphere.pointInfo = Add<Text>("Points");
        sphere.newGameButton = Add<Button>("New game");
        sphere.cancelButton = Add<Button>("Cancel");
        sphere.winSound = Add<AudioSource>("Win sound");
        sphere.gameOverSound = Add<AudioSource>("Game over sound");
        sphere.collectSound = Add<AudioSource>("Collect sound");
        sphere.damageSound = Add<AudioSource>("Damage sound");
        wall = new GameObject("Wall") { tag = "Wall" };
        // Runs the new-game handler once, then delivers Start to the board and then the ball;
        // SendMessage tries every component on the object, and Transform and Rigidbody, having no
        // Start, are skipped.
        sphere.OnNewGameButtonClick();
        board.SendMessage("Start");
        ball.SendMessage("Start");
        return sphere;
    }

    public static string Frame(string command)
    {
        // Splitting on single spaces makes "wall wall" two words, so one frame can deliver two
        // wall collisions, while every other command must match the whole line.
        var words = command.Split(' ');
        var ball = sphere.gameObject;
        // Each frame counts as a fixed tenth of a second.
        Time.deltaTime = 0.1f;
        // Only the exact one-letter commands set an axis; every other command writes 0, so a tilt
        // key acts for that single frame only.
        Input.axes["Horizontal"] = command == "a" ? -1 : command == "d" ? 1 : 0;
        Input.axes["Vertical"] = command == "w" ? 1 : command == "s" ? -1 : 0;
        foreach (var w in words) if (w == "wall") ball.SendMessage("OnCollisionEnter", new Collision { transform = wall.transform });
        if (command == "plate") ball.SendMessage("OnCollisionStay", new Collision { transform = sphere.plate.transform });
        if (command == "win") ball.SendMessage("OnTriggerEnter", sphere.win.GetComponent<Collider>());
        // "ball x y z" moves the ball before the updates run; numbers are parsed with the
        // invariant culture so "0.45" reads the same under any locale, and a malformed number
        // throws FormatException.
        if (words[0] == "ball" && words.Length == 4)
        {
            var p = Array.ConvertAll(words[1..], w => float.Parse(w, CultureInfo.InvariantCulture));
            sphere.transform.position = new Vector3(p[0], p[1], p[2]);
        }
        // Both buttons act only while shown, so "new" and "cancel" do nothing while they are
        // hidden.
        if (command == "new" && sphere.newGameButton.gameObject.activeSelf) sphere.OnNewGameButtonClick();
        if (command == "cancel" && sphere.cancelButton.gameObject.activeSelf) sphere.OnCancelButtonClick();
        // The board is updated before the ball in every frame.
        sphere.plate.gameObject.SendMessage("Update");
        ball.SendMessage("Update");
        // Hidden text and buttons add nothing, and TrimEnd drops the trailing space left when the
        // result text is empty, giving for example "board (0, 0, 0) ball (1, 0.5, 3) camera (0, 4,
        // -7) Punkte: 3".
        return ($"board {sphere.plate.transform.eulerAngles} ball {sphere.transform.position} camera {sphere.mainCamera.transform.position}"
            + Shown(sphere.pointInfo, sphere.pointInfo.text) + " " + sphere.resultInfo.text
            + Shown(sphere.newGameButton, "[new game]") + Shown(sphere.cancelButton, "[cancel]")).TrimEnd();
    }

    /// <summary>
    /// Every component gets a GameObject of its own, named after it.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static string Shown(Component c, string s) => c.gameObject.activeSelf ? " " + s : "";

    static void Main()
    {
        BuildScene();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) Console.WriteLine(Frame(line));
    }
}
