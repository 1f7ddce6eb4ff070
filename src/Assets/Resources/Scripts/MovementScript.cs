using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
* This script manages all character movement
* 
* This script manages 3 current movement types:
* regular left/right movement
* jumping
* and dashing
* 
* Interesting edge cases of dash jump movements.
*/
[RequireComponent(typeof(Rigidbody2D))]
public class MovementScript : MonoBehaviour
{
    /// <summary>
    /// speed is the per-step force, jumpHeight is the jump impulse, and maxSpeed is the velocity
    /// above which input force stops.
    /// </summary>
    public float speed = 300f, jumpHeight = 75f, maxSpeed = 5f;

    Rigidbody2D rb; // rigidbody2d component for the player

    PauseMenuManager pmm; // the pause menu manager, which is referenced for the flag that the player has paused

    CharacterHealth ch; // the characterhealth manager which is referenced for the amount of energy the player has
    Animator anim; // animator component

    // flags
    public bool grounded, isDashing, canDashJump, dashJumping, knockingBack; 

    float dashJumpTimer;
    public float knockBackTimer;
    /// <summary>
    /// Dash velocity in units per second. It has no vertical part, so gravity is overridden while
    /// dashing.
    /// </summary>
    Vector2 dashSpeed = new Vector2(12, 0);

    float dashCooldown = 0.25f;
    /// <summary>
    /// The dash-jump window counts from the start of the dash. The dash itself lasts about 0.25 s,
    /// so a dash jump is possible for roughly the 0.25 s after it ends.
    /// </summary>
    public float dashJumpTimerMax = 0.5f;

    public bool canDash = true, isFacingRight = true;

    bool dashPressed, stepped; // a Dash press that no physics step has seen yet; whether this frame has had a step

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        pmm = FindObjectOfType<PauseMenuManager>();
        ch = GetComponent<CharacterHealth>();
        anim = GetComponent<Animator>();
    }

    /** This update uses fixed update. It primarily handles all the movement for the character, including horizontal movement, jumping, and tetxure flips
     *  through the facing method.
     *  
     *  This method also managest the behaviors that move you from a regular jump to a dash jump, and counts down the knockback timer.
     */
    private void FixedUpdate()
    {
        // Knockback takes all input away. Its timer only counts down in the branch below, and
        // pausing freezes both.
        if (!pmm.GetPaused() && !knockingBack) // only runs if the game is not paused, otherwise things behave weirdly
        {
            // horizontal movement
            float hMove = Input.GetAxis("Horizontal"); // gets the player input for direction. 1 is right, -1 is left
            if (Mathf.Abs(hMove) > 0) // if you dont give input, you dont move
            {
                HorizontalMovement(hMove);
                anim.SetBool("running", true);
            }
            else if(!isDashing)
            {
                // While dashing, velocity is not zeroed so the dash coroutine keeps control of it.
                rb.velocity = new Vector2(0, rb.velocity.y); // if you do not give input, the player stops
                anim.SetBool("running", false);
            }
            // GetButton is true while held, so holding Jump jumps again as soon as grounded is set
            // on landing.
            if (Input.GetButton("Jump") && grounded && !isDashing) // jumping section
            {
                if(dashJumpTimer > 0 && canDashJump)
                {
                    Jump(2, hMove);
                } else
                {
                    Jump();
                }
            }

            // dashing sections
            if ((Input.GetButtonDown("Dash") || dashPressed) && canDash)
            {
                // Without energy the press is dropped. The latched press is still cleared at the
                // end of the step.
                if (ch.GetEnergy() > 0) // if you have the energy, dash
                {
                    anim.SetBool("hasDashed", false);
                    anim.SetBool("dashing", true);
                    ch.ChangeEnergy(-1);
                    Dash();
                    dashJumpTimer = dashJumpTimerMax;
                    canDashJump = true;
                    anim.SetBool("hasDashed", true);
                }
            }

            // dash jump manager
            if (dashJumpTimer > 0)
            {
                dashJumpTimer -= Time.deltaTime;
            }
            else
            {
                canDashJump = false;
                anim.SetBool("dashing", false);
                anim.SetBool("hasDashed", false);
            }
        }
        else if (!pmm.GetPaused())
        {
            if (knockBackTimer > 0)
            {
                knockBackTimer -= Time.deltaTime;
            } else
            {
                knockingBack = false;
            }
        }
        // Cleared on every step, paused or knocked back, so a press is never carried past one
        // physics step.
        dashPressed = false;
        stepped = true;
    }

    // Update is called once per frame. A Dash press on a frame with no physics step waits for the next step.
    void Update()
    {
        // GetButtonDown is true only on the press frame, and a frame can have no physics step. The
        // press is latched only if no step ran this frame, because a step that did run already
        // read it. Presses made while paused are dropped.
        dashPressed = dashPressed || Input.GetButtonDown("Dash") && !stepped && !pmm.GetPaused();
        stepped = false;
    }


    // collsion system checks
    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.gameObject.tag == "Environment")
        {
            grounded = true;
            dashJumping = false;
            anim.SetBool("inAir", false);
        }
    }

    void OnTriggerExit2D(Collider2D c)
    {
        if(c.gameObject.tag == "Environment")
        {
            grounded = false;
            anim.SetBool("inAir", true);
        }
    }

    /** 
     * OnCollision handles either knockbacks or deaths, depending on what is hit.
     */
    void OnCollisionEnter2D(Collision2D c)
    {
        if (c.collider.tag == "Enemy")
        {
            Enemy e = c.collider.GetComponent<Enemy>();
            // Dashing into a stunned enemy destroys it. Any other enemy contact costs 1 health and
            // knocks the player back.
            if(isDashing && e.isStunned())
            {
                e.Hit();
            } 
            else
            {
                ch.ChangeHealth(-1);
                KnockBack(e.transform.position);
            }
        } else if (c.collider.tag == "Spike")
        {
            ch.ChangeHealth(-1);
            ch.FillEnergy();
            // Spikes cost 1 health, refill energy and send the player to the object named
            // SpawnPoint, which must exist in the scene.
            transform.position = GameObject.Find("SpawnPoint").transform.position;
        }
    }

    // Facing method determines if the player needs a flip.
    bool Facing(float h)
    {
        // if you need to look right, and the character doesnt, look right
        if (h > 0) { transform.localScale = new Vector3(1, 1, 1); return true; }
        // if you need the look left, and the character doesnt, look left
        else if (h < 0) { transform.localScale = new Vector3(-1, 1, 1); return false; } 
        // otherwise, don't move.
        return isFacingRight;
    }

    // handles movement in the correct movement direction and controls max speed, preventing things like higher speed jumps 
    // when trying to move, unless the player is actively dashing or dashjumping.
    void HorizontalMovement(float h)
    {
        // changes facing
        isFacingRight = Facing(h);

        // force algorithm to reaching max speed
        if (rb.velocity.magnitude < maxSpeed)
        {
            // The magnitude includes vertical speed. A fast fall therefore stops input force and
            // hands over to the clamp below.
            rb.AddForce(Vector2.right * speed * h);
        } else if(!isDashing && !dashJumping){ // only executes this if there is actual horizontal movement
            // Outside a dash or long jump, horizontal speed is set to exactly maxSpeed in the
            // facing direction, and vertical speed is kept.
            rb.velocity = new Vector2(isFacingRight ? maxSpeed : -maxSpeed, rb.velocity.y);
        }
    }

    // intial jump method
    void Jump()
    {
        grounded = false; // not grounded anymore, cant double jump

        // initial jump force
        rb.AddForce(Vector2.up * jumpHeight, ForceMode2D.Impulse);

        anim.SetTrigger("jump");
    }

    // basic knockback ffunction that checks knockback direction and applies a force with a manually specified max speed
    void KnockBack(Vector2 enemy)
    {
        knockingBack = true;
        knockBackTimer = 0.5f;
        Vector2 knockDir;

        // An enemy at exactly the same x pushes the player left.
        if(transform.position.x > enemy.x)
        {
            knockDir = Vector2.right;
        } else
        {
            knockDir = Vector2.left;
        }

        // The impulse is 50 away from the enemy and 50 upward. Input stays off for 0.5 s.
        Vector2 force = new Vector2(50 * knockDir.x, 50);

        rb.AddForce(force, ForceMode2D.Impulse);
    }

    // jump that occurs during a dash. handles long and high jumps.
    void Jump(float modifier, float h)
    {
        grounded = false;
        // With defaults, a long jump is impulse (60*h, 97.5), while a high jump with modifier 2 is
        // 150 straight up.
        if (Mathf.Abs(h) > 0)
        {
            // long jump configurations
            Vector2 jumpForce = new Vector2(h * 60, jumpHeight*1.3f);
            rb.AddForce(jumpForce, ForceMode2D.Impulse);
            // Only long jumps set this. It lets the jump exceed maxSpeed until the player lands.
            dashJumping = true;
            Debug.Log("Long jump");
        }
        else
        {
            // high jump configurations
            rb.AddForce(Vector2.up * jumpHeight * modifier, ForceMode2D.Impulse);
            Debug.Log("High jump");
        }

        anim.SetTrigger("dashJump");

    }

    // initializes the dash coroutine.
    void Dash()
    {
        isDashing = true; 
        StartCoroutine(Dashing()); // starts the dash coroutine
    }

    // this coroutine gives the player an impulse in the un controllable direction they are facing whe nthe dash is pressed.
    // not sure why it is not a force, but if you change it to a force, it doesnt work.
     IEnumerator Dashing()
    {
        // counter
        float time = 0;
        // no new dash can start while this one runs
        canDash = false;

        // changes the direction you move before you dash
        Vector2 dir;

        // if the character is facing right, dirt is 1, else, it is negactive 1.
        float f = isFacingRight ? 1 : -1;
        
        // if player dashes, draw dash vector from current direction
        dir = dashSpeed * f;

        // while the player is actively dashing, set the player's velocity to the direction based on the current direction
        while (time < dashCooldown && !knockingBack) { 
            // Roughly 0.25 s of frames with velocity forced to ±12 on x. The dash ends early if
            // knockback starts.
            time += Time.deltaTime;
            rb.velocity = dir;
            yield return 0;
        }

        // end dash, allow dash again.
        isDashing = false;
        // canDash stays false for the whole dash, so dashes cannot chain or overlap.
        canDash = true;
        yield return null;
    }
}
