using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInteractionScript : MonoBehaviour
{
    bool started;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // started stops further key presses from requesting the Intro load again before the scene
        // switches.
        if(Input.anyKeyDown && !started)
        {
            started = true;
            SceneManager.LoadScene("Intro");
        }
    }
}
