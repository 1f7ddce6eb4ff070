using UnityEngine;
/** 
 * This script is to be added to the melee attack game object.
 * 
 * Currently sets up the melee attacks for the player.
 */
public class AttackScript : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D c)
    {
        // Only objects tagged Enemy react, and Hit destroys the enemy's parent object.
        if(c.gameObject.tag == "Enemy")
        {
            c.GetComponent<Enemy>().Hit();
        }
    }
}
