/*
 * Runs the game as a console tool: it builds and loads the main menu, then reads one command per
 * line and turns it into frames of the stub host, key presses, messages to live objects, or a
 * printout of the active scene and its objects. Each key or send is followed by exactly one frame
 * so that its effect can be seen. Bad arguments print the exception's message, and the loop goes
 * on until input ends or the game quits.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.LoadMainMenu();

string line;
// hasQuit is tested before each read, so no further line is read after a quit.
while (!Host.hasQuit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.Length == 0 ? "" : words[0])
        {
            case "wait":
                Scenes.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                Host.Step(Scenes.frameTime);
                break;
            case "send":
                GameObject target = GameObject.Find(words[1]) ?? throw new ArgumentException("No live object " + words[1]);
                // A missing fourth word sends null, and true or false sends a bool. Anything else
                // must parse as a float, or the FormatException message is printed.
                target.SendMessage(words[2], words.Length < 4 ? null : bool.TryParse(words[3], out bool on) ? on : float.Parse(words[3], CultureInfo.InvariantCulture));
                Host.Step(Scenes.frameTime);
                break;
            case "show":
                Console.WriteLine(SceneManager.GetActiveScene().name);
                foreach (GameObject gameObject in Host.objects)
                {
                    Console.WriteLine($"  {gameObject.name} {gameObject.transform.position} {Holds(gameObject)}");
                }
                break;
            default:
                Console.WriteLine("Commands: wait SECONDS, key KEYCODE, send OBJECT MESSAGE [VALUE], show");
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(e.Message);
    }
}
Console.WriteLine(Host.hasQuit ? "The game quit." : "End of input.");

static string Holds(GameObject gameObject)
{
    // Only the first of these components, taken in this order, is described.
    return gameObject.GetComponent<Text>() is Text text ? $"text \"{text.text}\" colour {text.color}"
        : gameObject.GetComponent<Image>() is Image image ? $"colour {image.color}"
        : gameObject.GetComponent<SpriteRenderer>() is SpriteRenderer sprite ? $"colour {sprite.color} size {gameObject.transform.localScale.x:0.00}"
        : gameObject.GetComponent<AudioSource>() is AudioSource audio ? $"volume {audio.volume:0.00}"
        : gameObject.GetComponent<Slider>() is Slider slider ? $"value {slider.value:0.00}"
        : "";
}
