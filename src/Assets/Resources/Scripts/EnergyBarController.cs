/*
 * Hides every energy segment, then shows only the one at index energy minus one, so energy 0 shows
 * none.
 */
using UnityEngine;

public class EnergyBarController : MonoBehaviour
{
    public GameObject[] energySegments;
    public void UpdateEnergy(int energy)
    {
        for(int i = 0; i < energySegments.Length; i++)
        {
            energySegments[i].SetActive(false);
            if(i + 1 == energy)
            {
                energySegments[i].SetActive(true);
            }
        }
    }
}
