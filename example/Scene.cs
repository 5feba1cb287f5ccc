// The host's part, which Unity would do: it loads codestorm's scene, made here in code (art and sound are
// blank placeholders), passes the keys typed on standard input and prints the screen on standard output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Show appends the name of each entry whose colour equals a GUIText's colour field for field,
    /// so text in exactly Color.green reads "... (green)"; the default white is not listed and adds
    /// nothing.
    /// </summary>
    private static readonly (Color colour, string name)[] Colours = { (Color.green, "green"), (Color.blue, "blue"), (Color.red, "red"), (Color.yellow, "yellow"), (Color.cyan, "cyan"), (Color.magenta, "magenta") };

    // A fresh scene, loaded: every object's Awake and Start have run in its first frame.
    public static GameController Load()
    {
        // Must come first: each GameObject constructor adds itself to Engine.scene, so without the
        // reset a second Load would keep the previous scene's objects beside the new ones.
        Engine.Reset();
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        MoveCamera drift = camera.AddComponent<MoveCamera>();
        drift.fSpeedX = 0.5f;
        drift.fSpeedY = 0.25f;
        drift.fMaxPosX = 1f;
        drift.fMaxPosY = 0.5f;
        GameObject controller = new GameObject("GameController");
        controller.AddComponent<AudioSource>();
        GameController game = controller.AddComponent<GameController>();
        // A GUITexture starts enabled, so Show lists "[DORDELIN]" from the first screen until it
        // is disabled or its object deactivated.
        game.DORDELIN = new GameObject("DORDELIN").AddComponent<GUITexture>();
        // Text makes each label disabled, so none of these appear in Show until something sets
        // enabled to true.
        game.CopyrightText = Scene.Text("CopyrightText", "(C) DORDELIN");
        game.TextBanner = Scene.Text("TextBanner", "codestorm");
        game.InstructionsText = Scene.Text("InstructionsText", "PRESS 'A' TO PLAY, ESC TO QUIT");
        Scene.Text("FlashText", "PRESS START").gameObject.AddComponent<FlashText>().bTextActive = true;
        game.HowToPlayText = Scene.Text("HowToPlayText", "DODGE THE WALLS: 'A' TURNS YOU AROUND. PRESS 'A' TO START");
        game.RetryText = Scene.Text("RetryText", "PRESS 'A' TO RETRY");
        game.ExitText = Scene.Text("ExitText", "PRESS 'B' TO EXIT");
        // Mesh creates these objects inactive, and Show skips inactive objects, so no score line
        // shows until they are activated.
        game.ScoreText = Scene.Mesh("ScoreText", "SCORE");
        game.ScoreDigits = Scene.Mesh("ScoreDigits", "0");
        game.HiScoreText = Scene.Mesh("HiScoreText", "HI SCORE");
        game.HiScoreDigits = Scene.Mesh("HiScoreDigits", "0");
        GUIText fps = Scene.Text("FPS", "");
        // Enabled but empty, so Show prints nothing for it while its text stays blank.
        fps.enabled = true;
        fps.gameObject.AddComponent<FramesPerSecond>().updateInterval = 0.5f;
        game.Web = new GameObject("Web");
        game.Web.AddComponent<Renderer>();
        game.StarField = new GameObject("StarField");
        game.StarField2 = new GameObject("StarField2");
        game.StarField3 = new GameObject("StarField3");
        game.StarField4 = new GameObject("StarField4");
        // The walls come down the tunnel towards the player; each blocks the orbit where its collider stands.
        game.ObstacleParent = new GameObject("Obstacles");
        // Placed at z = 20, the same as fStartPosZ below; after the 180° turn about z, the
        // collider's own-space centre (2,0,0) lies at world (-2,0,20), since Raycast adds rotation
        // * center to the position.
        game.Obstacle = Scene.Child("Obstacle", game.ObstacleParent, new Vector3(0f, 0f, 20f));
        game.Obstacle.transform.eulerAngles = new Vector3(0f, 0f, 180f);
        game.Obstacle.AddComponent<Rigidbody>();
        game.Obstacle.AddComponent<Renderer>();
        SphereCollider block = game.Obstacle.AddComponent<SphereCollider>();
        block.center = new Vector3(2f, 0f, 0f);
        block.radius = 1.5f;
        game.Player = new GameObject("Player");
        game.Player.transform.position = new Vector3(0f, -2f, 0f);
        game.Player.AddComponent<ParticleSystem>();
        // Placed at (0,-2,0.5), half a unit past the player's (0,-2,0) in z, before Child parents
        // it to the player.
        game.RayEmitter = Scene.Child("RayEmitter", game.Player, new Vector3(0f, -2f, 0.5f));
        game.PlayerParts = new GameObject[6];
        for (int index = 0; index < game.PlayerParts.Length; ++index)
        {
            game.PlayerParts[index] = Scene.Child("PlayerPart" + index, game.Player, new Vector3(0f, -2f, 0f));
            // Kinematic, so Frame never moves these parts: they stay where they were placed unless
            // a script moves them.
            game.PlayerParts[index].AddComponent<Rigidbody>().isKinematic = true;
        }
        game.Explosion = new AudioClip { name = "Explosion" };
        game.Music = new AudioClip { name = "Music" };
        game.fWallMoveSpeed = -10f;
        game.fStartPosZ = 20f;
        game.fMaxPosZ = -5f;
        game.fOffset = 10f;
        game.iScoreOffset = 2f;
        game.fRotateSpeed = 120f;
        game.iObstacleArraySize = 10;
        GameObject cog = new GameObject("Cog");
        cog.AddComponent<Rigidbody>();
        cog.AddComponent<RotateCog>();
        // One frame: it sends Awake, Main and Start to each behaviour on an active object, then
        // one Update, and moves time on by 1/60 s, so the controller returned has already started.
        Engine.Frame();
        return game;
    }

    // What the screen shows: the texts, the digits, the sound that plays.
    public static string Show()
    {
        string screen = "";
        string digits = "";
        foreach (GameObject shown in Engine.objects.Where(shown => shown.activeInHierarchy))
        {
            GUITexture splash = shown.GetComponent<GUITexture>();
            GUIText text = shown.GetComponent<GUIText>();
            TextMesh mesh = shown.GetComponent<TextMesh>();
            AudioSource sound = shown.GetComponent<AudioSource>();
            if (splash != null && splash.enabled)
                screen += "[" + shown.name + "]\n";
            if (text != null && text.enabled && text.text != "")
                screen += text.text + string.Concat(Scene.Colours.Where(named => named.colour.Equals(text.color)).Select(named => " (" + named.name + ")")) + "\n";
            // Mesh texts are gathered apart and joined by spaces at the end, so with all four
            // shown the last line reads "SCORE 0 HI SCORE 0".
            if (mesh != null)
                digits += mesh.text + " ";
            if (sound != null && sound.isPlaying)
                screen += "sound: " + sound.clip.name + (sound.loop ? " (loop)" : "") + "\n";
        }
        return screen + digits.TrimEnd();
    }

    public static void Main()
    {
        Scene.Load();
        Console.WriteLine(Scene.Show());
        // Stops at end of input, or once Application.Quit has set hasQuit during a run of frames
        // or a key frame.
        for (string line; !Engine.hasQuit && (line = Console.ReadLine()) != null; )
        {
            line = line.Trim();
            if (line == "")
                continue;
            Console.WriteLine("> " + line);
            // A number is seconds of play: "1.5" runs Math.Round(1.5 * 60) = 90 frames, zero or a
            // negative runs none, and the invariant culture reads the dot the same on any machine.
            if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Engine.Run(seconds);
            else
            {
                // Any other line is a key or button name, matched exactly, so "a" and "A" differ;
                // the one frame that follows is the only one that sees it, as Frame clears the
                // presses at its end.
                Engine.Press(line);
                Engine.Frame();
            }
            Console.WriteLine(Scene.Show());
        }
    }

    private static GUIText Text(string name, string text)
    {
        GUIText shown = new GameObject(name).AddComponent<GUIText>();
        shown.text = text;
        shown.enabled = false;
        return shown;
    }

    private static GameObject Mesh(string name, string text)
    {
        GameObject digits = new GameObject(name);
        digits.AddComponent<TextMesh>().text = text;
        digits.SetActive(false);
        return digits;
    }

    private static GameObject Child(string name, GameObject parent, Vector3 position)
    {
        GameObject child = new GameObject(name);
        child.transform.position = position;
        child.transform.parent = parent.transform;
        return child;
    }
}
