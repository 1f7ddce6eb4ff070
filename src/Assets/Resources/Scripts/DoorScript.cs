using UnityEngine;
using UnityEngine.SceneManagement;

/**
* This script controls the door behavior. The door is a flag populated final action on the last level.
* 
* The door must be unlocked by lever for the player to get to it. 
*/
public class DoorScript : MonoBehaviour
{
    // texture refs
    public Sprite d0;
    public Sprite d1;
    public Sprite d2;

    // number of unlocks for the door
    int doorsUnlocked;

    SpriteRenderer sr;

    // Start is called before the first frame update
    void Start()
    {
        doorsUnlocked = 0;
        sr = GetComponent<SpriteRenderer>();
    }

    /**
     * Controls the door's sprite based on the number of unlocks.
     */
    public void AddUnlock()
    {
        // The counter is raised before the switch, so case 0 is never reached from here. The first
        // unlock shows d1, the second shows d2, and any later unlock keeps d2.
        doorsUnlocked += 1;
        switch (doorsUnlocked)
        {
            case 0: sr.sprite = d0; break;
            case 1: sr.sprite = d1; break;
            case 2: sr.sprite = d2; break;
            default: break;
        }
    }

    // loads the end screen once the door is fully unlocked
    void OnTriggerEnter2D(Collider2D c)
    {
        // Touching the door loads the end screen only when exactly two unlocks have happened.
        if(doorsUnlocked == 2)
        {
            SceneManager.LoadScene("End Screen");
        }
    }
}
