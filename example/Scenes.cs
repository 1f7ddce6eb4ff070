/*
 * Fills the engine's table of scene builders so that Engine.Load can build a scene by name, which
 * means Register must run before the first load. Each builder creates the scene's objects, adds
 * their colliders, renderers and scripts, and sets the fields those scripts read. All of this
 * happens before the engine calls any Start, which it does only on the next frame or contact.
 * Every object comes from Make, which places it at a local position under an optional parent. The
 * other helpers add a sized collider, a sprite trigger, an enemy under a holder or a row of
 * numbered children.
 */
using UnityEngine;

/**
 * Builds the game's scenes in code, as the editor's scenes would: the objects, the scripts on them and
 * their wired fields. Sprites are blank placeholders named after the art.
 */
public static class Scenes
{
    // registers every scene's builder with the stand-in for the Unity engine
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Intro"] = () => Make("Intro").AddComponent<IntroScript>();
        Engine.scenes["Tutorial"] = Tutorial;
        // The Death Scene holds one bare object named GameOver, with no scripts on it.
        Engine.scenes["Death Scene"] = () => Make("GameOver");
        Engine.scenes["End Screen"] = EndScreen;
    }

    static void Menu()
    {
        GameObject title = Make("Title");
        GameObject menu = Make("Menu");
        menu.AddComponent<MenuInteractionScript>();
        // The menu is built inactive, and the title's MenuScript reaches it only through its menu
        // field; the Menu test expects it to appear between 2.4 and 2.6 seconds in.
        menu.SetActive(false);
        title.AddComponent<MenuScript>().menu = menu;
    }

    static void Tutorial()
    {
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        // The solid 1 by 1 body and the thin trigger under it (its -0.5 offset puts it on the
        // body's bottom edge) make two collider pairs with the ground. So touching the ground
        // sends the player both OnCollisionEnter2D and OnTriggerEnter2D, while leaving it sends
        // only OnTriggerExit2D.
        Box(player, 1, 1, false);
        Box(player, 0.8f, 0.2f, true).offset = new Vector2(0, -0.5f);
        player.AddComponent<Animator>();
        player.AddComponent<CharacterHealth>();
        player.AddComponent<MovementScript>();
        AttackControlScript attack = player.AddComponent<AttackControlScript>();
        // A child's world position is its local one scaled by the parent's lossy scale. When the
        // player's localScale.x is -1, this hitbox at local x 0.8 sits 0.8 to the player's left,
        // and the ray origin at 0.6 likewise.
        attack.meleeObject = Make("Melee", 0.8f, 0, player);
        Box(attack.meleeObject, 0.6f, 1, true);
        attack.meleeObject.AddComponent<AttackScript>();
        attack.meleeObject.SetActive(false);
        attack.rayOrigin = Make("RayOrigin", 0.6f, 0, player);

        GameObject ground = Make("Ground", 0, -1);
        ground.tag = "Environment";
        Box(ground, 40, 1, false);
        // The spikes test expects the player to be sent back to this x of -4.
        Make("SpawnPoint", -4, 0);
        // The Slime stands right of the player's start and the Bat left, so a stun aimed the way
        // the player faces picks one of them.
        Foe("Enemy1", "Slime", 3);
        Foe("Enemy2", "Bat", -3);

        // These two sprite instances are shared by all three levers; the tests compare sprite
        // names, not instances.
        Sprite lever = new Sprite("lever"), flipped = new Sprite("lever flipped");
        GameObject spikes = Make("Spikes", 7, 0);
        spikes.tag = "Spike";
        Box(spikes, 1, 1, false);
        SpikeLever spikeLever = Switch("SpikeLever", 5, 2, lever).AddComponent<SpikeLever>();
        spikeLever.spikes = spikes;
        spikeLever.flipped = flipped;
        Switch("Lever1", 9, 0, lever).AddComponent<LeverControl>().flipped = flipped;
        Switch("Lever2", 11, 0, lever).AddComponent<LeverControl>().flipped = flipped;
        DoorScript door = Switch("Door", 13, 0, new Sprite("d0")).AddComponent<DoorScript>();
        // d0 is the very sprite instance the door starts out showing.
        door.d0 = door.GetComponent<SpriteRenderer>().sprite;
        door.d1 = new Sprite("d1");
        door.d2 = new Sprite("d2");

        Sprite[] rotations = { new Sprite("cube 0"), new Sprite("cube 1"), new Sprite("cube 2") };
        foreach (GameObject cube in new[] { Make("Cube1", 2, 4), Make("Cube2", 4, 4) })
        {
            cube.AddComponent<SpriteRenderer>();
            cube.AddComponent<CubeRenderScript>().rotations = rotations;
        }
        Make("Cubes").AddComponent<CubeRotatorController>();

        GameObject hud = Make("HUD");
        hud.AddComponent<UIManager>();
        HealthBarController health = Make("HealthBar", 0, 0, hud).AddComponent<HealthBarController>();
        health.healthSegments = Segments("Health", 7, health.gameObject);
        health.lastSegment = Make("HealthLast", 0, 0, health.gameObject);
        health.lastSegment.SetActive(false);
        EnergyBarController energy = Make("EnergyBar", 0, 0, hud).AddComponent<EnergyBarController>();
        energy.energySegments = Segments("Energy", 9, energy.gameObject);
        // Called at build time, before any script's Start has run.
        energy.UpdateEnergy(9); // the bar starts full: only Energy9 shown
        PauseMenuManager pause = Make("PauseManager").AddComponent<PauseMenuManager>();
        pause.pauseMenu = Make("PauseMenu");
        pause.regularUI = hud;
    }

    static void EndScreen()
    {
        // The credits start 12 units below the origin; the test expects them still there at 7.9 s
        // and near y 0 twenty seconds later.
        GameObject credits = Make("Credits", 0, -12);
        Make("CreditRoll").AddComponent<CreditAnimator>().holder = credits;
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        // The position is set after parenting, so x and y are relative to the parent, or world
        // values for a root object; z is always 0.
        g.transform.localPosition = new Vector2(x, y);
        return g;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        // The collider is returned so a caller can set more on it, as the player's feet set their
        // offset.
        return box;
    }

    // a trigger showing a sprite: the levers and the door
    static GameObject Switch(string name, float x, float y, Sprite sprite)
    {
        GameObject g = Make(name, x, y);
        Box(g, 1, 1, true);
        g.AddComponent<SpriteRenderer>().sprite = sprite;
        return g;
    }

    // an enemy is a child tagged Enemy, so that its Hit takes the holder away
    static void Foe(string holder, string name, float x)
    {
        // Destroy removes an object with everything under it, and GameObject.Find skips removed
        // objects, so the tests can watch the holder vanish by its name.
        GameObject e = Make(name, 0, 0, Make(holder, x, 0));
        e.tag = "Enemy";
        e.AddComponent<Enemy>();
        Box(e, 1, 1, false);
    }

    static GameObject[] Segments(string name, int count, GameObject bar)
    {
        GameObject[] segments = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Names count from 1: index i holds segment i + 1, so seven segments run from Health1
            // to Health7.
            segments[i] = Make(name + (i + 1), 0, 0, bar);
        }
        return segments;
    }
}
