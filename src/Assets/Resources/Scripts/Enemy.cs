using UnityEngine;

/**
* This script handles all enemy behavior, not including cubes. 
*/
public class Enemy : MonoBehaviour
{
    float timer; // timer for stun
    public bool stunned; // flag for stun;

    // Update is called once per frame
    void Update()
    {
        // stunned clears itself once the timer runs out.
        if(timer > 0)
        {
            timer -= Time.deltaTime;
        } else
        {
            stunned = false;
        }
    }

    /** 
     * function that destroys the enemy if it is hit
     */
    public void Hit()
    {
        // This destroys the parent, so the Enemy component must sit on a child object.
        Destroy(transform.parent.gameObject);
    }

    /** 
     * starts stun timer
     */
    public void Stun()
    {
        stunned = true;
        // A stun on an enemy that is already stunned restarts the full 0.7 seconds.
        timer = 0.7f;
    }

    /**
     * returns if the enemy is stunned or not
     */
    public bool isStunned()
    {
        return stunned;
    }
}
