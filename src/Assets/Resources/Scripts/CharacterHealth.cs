using UnityEngine;
using UnityEngine.SceneManagement;

/**
* This script defines all the functionailty for the character stats
* 
* The two stats currently managed by this class are energy and health.
* 
* Energy refills when it is not expended automatically, spending energy on attack actions
* add heavy penalties to refill energy, so that the player has to manage alloting energy between 
* dashing and stunning.
* 
* Health is limited; when it reaches zero the death scene is loaded.
*/
public class CharacterHealth : MonoBehaviour
{
    public int maxHealth = 7; 

    int currentHealth; // current health of character
    float timer; // timer for energy cooldowns

    public int maxEnergy = 9;
    int currentEnergy; // current energy of the character

    bool energyCooldown; // flag for cooling down energy

    //UI refs
    HealthBarController hbc;
    EnergyBarController ebc;

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        currentEnergy = maxEnergy;
        // Both bars are found once here. ChangeHealth, ChangeEnergy and FillEnergy call them, so
        // each bar must exist in the scene.
        hbc = FindObjectOfType<HealthBarController>();
        ebc = FindObjectOfType<EnergyBarController>();
    }

    // Update is called once per frame
    void Update()
    {
        // manages energy cool down timer and calls to recharge energy
        if (energyCooldown)
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                ChangeEnergy(1);

                // After the delay, energy comes back one point per second until full. Example:
                // spending 3 of 9 refills at 5 s, 6 s and 7 s.
                if(currentEnergy < maxEnergy)
                {
                    timer = 1f;
                } else
                {
                    energyCooldown = false;
                }
            }
        }
    }

    // changes and resolves health changes for the player
    public void ChangeHealth(int v)
    {
        currentHealth += v;

        if(currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        } else if (currentHealth <= 0)
        {
            currentHealth = 0;
            // The health bar below is still updated after the death scene load is requested.
            SceneManager.LoadScene("Death Scene");
        }

        hbc.UpdateHealth(currentHealth); // updates the health bar
    }

    // changes energy and reperates energy
    public void ChangeEnergy(int v)
    {
        // Any spend made while energy is above zero restarts the refill delay at 5 seconds.
        // Spending at zero energy leaves the timer alone.
        if (v < 0 && currentEnergy != 0)
        {
            timer = 5f;
            energyCooldown = true;
        }
        currentEnergy += v;
        if(currentEnergy > maxEnergy)
        {
            currentEnergy = maxEnergy;
        }
        else if (currentEnergy < 0) { 
            currentEnergy = 0;
        }

        ebc.UpdateEnergy(currentEnergy); // updates the energy bar
    }

    // changes the max energy and refills energy
    public void ChangeMaxEnergy(int v)
    {
        // The current energy is reset to the new maximum. Example: max 9 with -3 gives max 6 and
        // energy 6.
        maxEnergy += v;
        FillEnergy();
    }

    // refills the energy completly
    public void FillEnergy()
    {
        currentEnergy = maxEnergy;
        ebc.UpdateEnergy(currentEnergy);
    }

    // returns the players current health
    public int GetHealth()
    {
        return currentHealth;
    }

    // returns the players current energy
    public int GetEnergy()
    {
        return currentEnergy;
    }

    // gets the players max health
    public int GetMaxHealth()
    {
        return maxHealth;
    }

    // gets the players max energy
    public int GetMaxEnergy()
    {
        return maxEnergy;
    }
}
