// The host's loop: plays frames on the input read from standard input and prints the screen's text after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // Registration has to come first: Engine.Load picks a scene by its index in the registered
        // list, and index 0 is Menu.
        Scenes.Register();
        Engine.Load(0);
        Console.WriteLine(Screen());
        string line;
        // ReadLine returns null at end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(Screen());
        }
    }

    // The README tells the words of a line.
    public static void Play(string line)
    {
        // Axes and keys last for this line only, so a key left out of the next line reads as
        // released in that line's first frame.
        Input.axes.Clear();
        Input.keys.Clear();
        float seconds = 0;
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] axis = word.Split('=');
            if (float.TryParse(word, CultureInfo.InvariantCulture, out float number))
            {
                seconds = number;
            }
            else if (axis.Length == 2)
            {
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            }
            else if (word.StartsWith("click:"))
            {
                // The click runs while the line is parsed, before any of its frames; a name with
                // no active object throws.
                GameObject.Find(word.Substring(6)).GetComponent<Button>().onClick.Invoke();
            }
            else
            {
                Input.keys.Add(word);
            }
        }
        // At 0.02 s a frame, 1 plays 50 frames and 0.2 plays 10; a line with no number, or with 0,
        // still plays one.
        int frames = Math.Max(1, (int)MathF.Round(seconds / Time.deltaTime));
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    static string Screen()
    {
        // Only active objects are listed: texts first, then sliders as name=value, then enabled
        // cameras and playing particle systems by name.
        var parts = Object.FindObjectsOfType<Text>().Select(t => t.text)
            .Concat(Object.FindObjectsOfType<Slider>().Select(s => s.gameObject.name + "=" + s.value))
            .Concat(Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.gameObject.name))
            .Concat(Object.FindObjectsOfType<ParticleSystem>().Where(p => p.isPlaying).Select(p => p.gameObject.name));
        string time = Time.time.ToString("0.00", CultureInfo.InvariantCulture);
        return time + " " + SceneManager.GetActiveScene().name + string.Concat(parts.Select(p => " | " + p));
    }
}
