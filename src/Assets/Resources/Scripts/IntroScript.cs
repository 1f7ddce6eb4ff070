using UnityEngine;
using UnityEngine.SceneManagement;

/** 
 * This script directs the game from the intro to the first level. 
 * It has basic intro stuff, as well as a timer.
 */
public class IntroScript : MonoBehaviour
{
    // timer for the length of the intro clip
    float timer;

    // prefab game object instance
    public GameObject intro; 

    // Start is called before the first frame update
    void Start()
    {
        // The intro lasts 31 seconds of scaled time before the Tutorial scene loads.
        timer = 31f;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        // The Tutorial scene must be in the build settings for loading it by name to work.
        if(timer <= 0)
        {
            // once the timer runs out, the game switches to the tutorial level.
            SceneManager.LoadScene("Tutorial");
        }
    }
}
