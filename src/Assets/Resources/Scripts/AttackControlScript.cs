using UnityEngine;

/** 
 * This script handles all of the players attacks
 * 
 * Attacks currently supported: melee, stun 
 */
public class AttackControlScript : MonoBehaviour
{
    Animator anim; // animation object


    public GameObject meleeObject; // melee game object
    public GameObject rayOrigin; // ray origin source for the stun ray cast

    // health object to manage changes in energy
    CharacterHealth ch;

    // flags for attacks 
    bool attacking;

    // melee and stun cooldown timers
    float meleeCooldown;
    float stunCooldown;

    // stun attack range
    float stunRange = 5f;

    // Start is called before the first frame update
    void Start()
    {
        ch = GetComponent<CharacterHealth>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        /** 
         * Melee behavior:
         *  Instantiates the melee game object to which handles melee resolution with the scipt "AttackScript"
         * 
         * Checks for walls and spikes are done with unity's collision system
         */
        if (Input.GetButtonDown("Melee") && !attacking)
        {
            attacking = true;
            meleeObject.SetActive(attacking);
            meleeCooldown = 0.3f;
            anim.SetTrigger("punch");
        }

        /**
         * Stun behavior:
         *  Uses raycast in the player direction. If the ray collides with an enemy, it calls stun on that enemy.
         *  Stunning costs one energy.
         */
        if(Input.GetButtonDown("Stun") && !attacking)
        {
            // With zero energy the stun press does nothing at all: no animation, no cooldown, no
            // energy change.
            if(ch.GetEnergy() > 0)
            {
                attacking = true;
                // Spending energy here also restarts the five second delay before energy starts
                // refilling.
                ch.ChangeEnergy(-1);
                anim.SetTrigger("stun");
                // localScale.x is set to 1 or -1 by MovementScript's facing flip, so the ray
                // points the way the player faces and reaches at most stunRange (5) units.
                RaycastHit2D r = Physics2D.Raycast(rayOrigin.transform.position, transform.right * transform.localScale.x, stunRange);
                if (r.collider != null && r.collider.tag == "Enemy")
                {
                    r.collider.GetComponent<Enemy>().Stun();
                    Debug.Log("Stun Hit");
                }
                stunCooldown = 0.3f;
            }
        }

        // attacking is cleared only once both cooldowns have reached zero, so neither attack can
        // start while the other is running.
        if (meleeCooldown > 0)
        {
            meleeCooldown -= Time.deltaTime;
        } else if (stunCooldown <= 0)
        {
            attacking = false;
            meleeObject.SetActive(attacking);
        }

        if(stunCooldown > 0)
        {
            stunCooldown -= Time.deltaTime;
        } else if (meleeCooldown <= 0)
        {
            attacking = false;
        }
    }
}
