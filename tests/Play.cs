using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in for the Unity engine keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/** Plays the example's scenes as the program does: frames with keys held, and named contacts. */
static class Play
{
    // loads a scene afresh and runs its first frame
    public static void Load(string scene)
    {
        // Time.timeScale is static and outlives a test, so it is reset here so that a value left
        // by an earlier test cannot slow or stop this scene.
        Time.timeScale = 1;
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame(0);
    }

    public static void Wait(float seconds, float horizontal = 0)
    {
        // Each frame counts as 0.02 seconds and the count is rounded to the nearest frame, so
        // Wait(1) runs 50 frames.
        for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--)
        {
            Engine.Frame(horizontal);
        }
    }

    public static void Touch(string a, string b)
    {
        Engine.Touch(GameObject.Find(a), GameObject.Find(b));
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Sprite(string name)
    {
        // A missing object or renderer throws here rather than returning null.
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static CharacterHealth Health
    {
        get { return Object.FindObjectOfType<CharacterHealth>(); }
    }

    public static Vector2 Velocity
    {
        get { return Object.FindObjectOfType<Rigidbody2D>().velocity; }
    }
}
