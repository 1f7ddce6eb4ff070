using UnityEngine;

/** 
 * This script manages the behavior of the pause menu, controling the state of the game (is it paused or not) as well as 
 * configuring display behavior to show/hide the pause menu and gameplay items.
 */
public class PauseMenuManager : MonoBehaviour
{
    // flag
    bool isPaused;

    // refs
    public GameObject pauseMenu, regularUI;

    // Start is called before the first frame update
    void Start()
    {
        pauseMenu.SetActive(false);
        regularUI.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Pause"))
        {
            // Pause only toggles on the press frame, because Update still runs when timeScale is
            // 0.
            isPaused = !isPaused;
        }

        // This is redrawn every frame, so any timeScale set elsewhere is overwritten here. A
        // timeScale of 0 stops FixedUpdate and makes Time.deltaTime 0, which freezes every timer.
        ReDraw();
    }

    // this method configures the menu to show or hide itself. It is called every frame by Update.
    void ReDraw()
    {
        // configures the menu to show if it is paused, otherwise hides.
        pauseMenu.SetActive(isPaused);

        // configures the default hud to show if it is not paused, otherwise it is hidden.
        regularUI.SetActive(!isPaused);

        // configures the timeScale so that everything animation restricted by timescale is halted.
        Time.timeScale = isPaused ? 0 : 1;
    }

    // return the pause state
    public bool GetPaused()
    {
        return isPaused;
    }
}
