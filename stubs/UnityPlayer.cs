// Stands in for the Unity player: it loads the first scene in build order, then turns each command read from
// standard input into a button click, a key press, a collision or game time, and runs one frame after it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class UnityPlayer
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        SceneManager.buildScenes = Scenes.buildOrder;
        SceneManager.LoadScene(0);
        PlayerLoop.RunFrame();
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                Click(words[1], words.Length > 2 ? GameObject.Find(words[2]).GetComponent<Button>() : null);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "trigger":
                GameObject.FindWithTag("Player").SendMessage("OnTriggerEnter", GameObject.FindWithTag(words[1]).GetComponent<Collider>());
                break;
            case "hit":
                var rock = new GameObject("Rock");
                rock.SetActive(false);
                GameObject.FindWithTag("Player").SendMessage("OnCollisionEnter", new Collision { gameObject = rock });
                break;
            case "wait":
                PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
        PlayerLoop.RunFrame();
    }

    // A UI button: calls the public method of the script in the loaded scene that has it.
    static void Click(string methodName, Button button)
    {
        // Only methods declared on the script's own class count, and the first match in object
        // order wins, whereas a Unity click runs whatever listeners the Button's onClick holds.
        foreach (var script in PlayerLoop.objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>())
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method != null)
            {
                method.Invoke(script, button == null ? null : new object[] { button });
                return;
            }
        }
        Console.WriteLine("No script in this scene has " + methodName);
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale);
        foreach (var gameObject in PlayerLoop.objects.Where(gameObject => gameObject.activeInHierarchy))
        {
            var shown = gameObject.GetComponent<Text>()?.text ?? gameObject.GetComponent<Image>()?.sprite?.name;
            Console.WriteLine("  " + gameObject.name + (shown == null ? "" : ": " + shown));
        }
    }
}
