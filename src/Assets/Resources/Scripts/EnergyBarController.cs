using UnityEngine;

public class EnergyBarController : MonoBehaviour
{
    public GameObject[] energySegments;
    public void UpdateEnergy(int h)
    {
        for(int i = 0; i < energySegments.Length; i++)
        {
            energySegments[i].SetActive(false);
            if(i + 1 == h)
            {
                energySegments[i].SetActive(true);
            }
        }
    }
}
