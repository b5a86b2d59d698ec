// The program's start: builds what the game's scene holds, then lets a user drive it by typed commands.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Names of the button objects, in the order that Show lists them; the click command accepts only
/// these names.
/// </summary>
public static class Program
{
    static readonly string[] buttons = { "PausePlay", "Speed", "Size", "Clear" };

    public static void Main()
    {
        Build();
        string line;
        // ReadLine gives null at the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            string answer = Run(line);
            // Commands that succeed return "", so they print nothing.
            if (answer != "")
                Console.WriteLine(answer);
        }
    }

    // A fresh scene in an 800 by 600 window, after its first frame.
    public static void Build()
    {
        // Clearing the static scene, hover and held buttons lets Build run again, as each test
        // does, without objects or input left from an earlier run.
        Engine.scene.Clear();
        Engine.hover = null;
        Array.Clear(Input.held);
        (Screen.width, Screen.height, Time.deltaTime) = (800, 600, 0.01f);
        // The cube is never added to the scene, so it is only the template that copies are made
        // from. Copies share these two Material objects, which lets Show tell a yellow (live) cell
        // by reference.
        var cube = new GameObject("Cube", new MeshRenderer(), new CubeScript { white = new Material(), yellow = new Material() });
        var camera = new CameraResizeScript();
        Engine.scene.AddRange(new[]
        {
            new GameObject("GameManager", new StartUpScript
            {
                cube = cube, numberX = 30, numberY = 30, sizeX = 2.72f, sizeY = 1.35f,
                spacingX = 2.82f, spacingY = 1.45f, alignX = 43.6f, alignY = 19.3f,
            }, new ManagerScript()),
            new GameObject("Main Camera", camera),
            new GameObject("PausePlay", new PauseSlowPlayScript { text = Label() }),
            new GameObject("Speed", new SpeedScript { text = Label() }),
            new GameObject("Size", new SizeScript { text = Label() }),
            new GameObject("Clear", new ClearScript()),
        });
        // The script's gameObject is set only when the Main Camera object is constructed, so this
        // assignment must come after it.
        camera.camera = camera.gameObject;
        // In this first frame every script's Start runs before any Update, so the board exists
        // once Build returns.
        Engine.Frame();
    }

    static GameObject Label() => new GameObject("Text", new Text());

    // Carries out one typed command and gives what it prints.
    public static string Run(string line)
    {
        // Dropping empty entries makes extra spaces harmless. A blank line has no words, so
        // FirstOrDefault gives null and the command is reported as unknown.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var game = GameObject.Find("GameManager").GetComponent<StartUpScript>();
        int a = 0, b = 0;
        // This is true only for exactly three words whose last two parse as ints; otherwise a and
        // b may hold partial values and must not be used.
        bool numbers = words.Length == 3 && int.TryParse(words[1], out a) && int.TryParse(words[2], out b);
        switch (words.FirstOrDefault())
        {
            case "show" when words.Length == 1:
                return Show();
            case "paint" or "erase" when numbers:
                // Cells count from 1, so on the 30x30 board "paint 31 1" and "paint 0 5" get this
                // message.
                if (a < 1 || b < 1 || a > game.numberX || b > game.numberY)
                    return $"There is no cell {a} {b} on the {game.numberX}x{game.numberY} board.";
                // The cell is hovered for exactly one frame, with the left button held to paint or
                // the right button held to erase, and then released.
                Engine.hover = game.cubes[a, b];
                Hold(words[0] == "paint" ? 0 : 1, Engine.Frame);
                Engine.hover = null;
                return "";
            case "click" when words.Length == 2 && buttons.Contains(words[1]):
                var button = Button(words[1]);
                // Button returns the base type, so OnClick is found by reflection. The left button
                // is held during the click, and a frame follows it.
                Hold(0, () => button.GetType().GetMethod("OnClick").Invoke(button, null));
                Engine.Frame();
                return "";
            // Each frame stands for 10 ms, so the frame count rounds up: "wait 30" runs 3 frames,
            // "wait 35" runs 4 and "wait 0" runs none.
            case "wait" when words.Length == 2 && int.TryParse(words[1], out a) && a >= 0:
                for (int ms = 0; ms < a; ms += 10)
                    Engine.Frame();
                return "";
            case "resize" when numbers && a > 0 && b > 0:
                (Screen.width, Screen.height) = (a, b);
                Engine.Frame();
                return "";
        }
        return $"Unknown command: {line.Trim()} (try show, paint X Y, erase X Y, click {string.Join("|", buttons)}, wait MS, resize W H)";
    }

    /// <summary>
    /// The button counts as held only while the action runs, and the frames inside it read that
    /// state.
    /// </summary>
    static void Hold(int button, Action action)
    {
        Input.held[button] = true;
        action();
        Input.held[button] = false;
    }

    static MonoBehaviour Button(string name) => GameObject.Find(name).GetComponent<MonoBehaviour>();

    static string Show()
    {
        // Cube copies are grouped by height, with the highest row printed first and each row read
        // left to right; a cell is '#' when its material is the shared yellow one.
        var rows = Engine.scene.Select(o => o.GetComponent<CubeScript>()).Where(c => c != null)
            .GroupBy(c => c.transform.position.y).OrderByDescending(row => row.Key)
            .Select(row => string.Concat(row.OrderBy(c => c.transform.position.x)
                .Select(c => c.GetComponent<MeshRenderer>().material == c.yellow ? '#' : '.')));
        // ClearScript holds no label, so the Clear button's line has none.
        var labels = buttons.Select(Button).Select(script =>
        {
            var text = script.GetType().GetField("text")?.GetValue(script) as GameObject;
            // Line breaks in a label become spaces, so each button stays on one output line.
            var label = text == null ? "" : ": " + text.GetComponent<Text>().text.Replace('\n', ' ');
            var position = script.transform.localPosition;
            return $"{script.gameObject.name} at {position.x},{position.y}{label}";
        });
        return string.Join("\n", rows.Concat(labels));
    }
}
