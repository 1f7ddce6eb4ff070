using UnityEngine;
using UnityEngine.SceneManagement;

public class SpikeLever : MonoBehaviour
{
    SpriteRenderer sr;

    public Sprite flipped;

    bool flip;

    public GameObject spikes;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    // if the player touches the lever, the spikes are removed
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.tag == "Player" && !flip)
        {
            // One-time only. Unlike LeverControl, this lever costs no energy and adds no door
            // unlock.
            spikes.SetActive(false);
            sr.sprite = flipped;
            flip = true;
        }
    }
}
