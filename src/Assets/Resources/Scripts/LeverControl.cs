using UnityEngine;

public class LeverControl : MonoBehaviour
{
    SpriteRenderer sr;

    // flags
    bool flip;

    // sprite sheet that controls if the lever is activated or not
    public Sprite flipped;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // if the player touches the lever, the lever is pulled and consequnce behavior is resolved 
    void OnTriggerEnter2D(Collider2D c)
    {
        // flip makes the lever work once. Later touches change nothing.
        if(c.tag == "Player" && !flip)
        {
            sr.sprite = flipped;
            FindObjectOfType<DoorScript>().AddUnlock();
            // Every pulled lever costs 3 max energy and refills to the new maximum. Two levers
            // take the default 9 down to 3.
            FindObjectOfType<CharacterHealth>().ChangeMaxEnergy(-3);
            flip = true;
        }
    }
}
