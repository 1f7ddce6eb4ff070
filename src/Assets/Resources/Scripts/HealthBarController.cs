/*
 * Hides all health segments, then shows the first h when h exceeds one, e.g. h 3 shows indices 0
 * to 2.
 */
using UnityEngine;

public class HealthBarController : MonoBehaviour
{
    public GameObject[] healthSegments;

    public GameObject lastSegment;
    public void UpdateHealth(int h)
    {
        for(int i = 0; i < healthSegments.Length; i++)
        {
            healthSegments[i].SetActive(false);
        }

        if (h > 1)
        {
            for (int f = 0; f < healthSegments.Length; f++)
            {
                if (f < h)
                {
                    healthSegments[f].SetActive(true);
                }
            }
        }

        // At one health only lastSegment shows; zero leaves all hidden.
        if(h == 1)
        {
            lastSegment.SetActive(true);

        }
    }
}
