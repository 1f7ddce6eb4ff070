using UnityEngine;

/**
* This script paces and configures the menu to be revealed after the variable length animator.
*/
public class MenuScript : MonoBehaviour
{
    // refs
    public GameObject menu;

    // timer for length of animation
    float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 2.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // timing for animations, to make things look smooth
        timer -= Time.deltaTime;

        // After 2.5 seconds of scaled time the menu is switched on and stays on.
        if(timer <= 0)
        {
            menu.SetActive(true);
        }
    }
}
