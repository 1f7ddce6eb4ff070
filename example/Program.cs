using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * Does the host's part that the Unity editor and player do: loads the Menu scene, then reads standard input
 * a line at a time. `wait S` runs S seconds of frames, `touch A B` / `leave A B` begin / end a contact,
 * `show` prints the scene's objects, and any other line is one frame with its words held.
 */
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // Printed on every load, also those a script asks for, which happen at the end of the
        // frame or contact.
        Engine.loaded = name => System.Console.WriteLine("scene " + name);
        Engine.Load("Menu");
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, so an empty line is one frame with nothing
            // held.
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "wait")
            {
                // Frames are 0.02 s, so "wait 0.5" runs 25 frames and a time under 0.01 runs none.
                // A word that is not a number throws.
                for (int i = (int)System.Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f); i > 0; i--)
                {
                    Engine.Frame(0);
                }
            }
            else if (words.Length == 3 && (words[0] == "touch" || words[0] == "leave"))
            {
                Contact(words[0], words[1], words[2]);
            }
            else if (line == "show")
            {
                Show();
            }
            else
            {
                // Left and Right set the axis; every word is a button, and a key for the title menu
                Engine.Frame(words.Contains("Left") ? -1 : words.Contains("Right") ? 1 : 0, words);
            }
        }
    }

    static void Contact(string verb, string a, string b)
    {
        // Find sees active objects only, so a hidden or destroyed one is reported as missing.
        GameObject x = GameObject.Find(a), y = GameObject.Find(b);
        if (x == null || y == null)
        {
            System.Console.WriteLine("no active object named " + (x == null ? a : b));
        }
        else if (verb == "touch")
        {
            Engine.Touch(x, y);
        }
        else
        {
            Engine.Leave(x, y);
        }
    }

    // the scene, then each active object: its position, sprite, velocity, health and energy
    static void Show()
    {
        System.Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            string s = t.gameObject.name + " " + Text(t.position);
            SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
            Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
            CharacterHealth ch = t.GetComponent<CharacterHealth>();
            if (sr != null && sr.sprite != null)
            {
                s += " sprite " + sr.sprite.name;
            }
            if (rb != null)
            {
                s += " velocity " + Text(rb.velocity);
            }
            if (ch != null)
            {
                s += " health " + ch.GetHealth() + "/" + ch.GetMaxHealth() + " energy " + ch.GetEnergy() + "/" + ch.GetMaxEnergy();
            }
            System.Console.WriteLine(s);
        }
    }

    // adding 0 turns -0 into 0
    static string Text(Vector2 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", v.x + 0f, v.y + 0f);
    }
}
