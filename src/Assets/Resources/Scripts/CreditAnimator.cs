using UnityEngine;

public class CreditAnimator : MonoBehaviour
{
    public GameObject holder;
    float waitTimer = 8f, travelDistance = 12f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        waitTimer -= Time.deltaTime;

        // After 8 seconds the holder rises 0.2 units per frame, not per second, for about 60
        // frames in total.
        if(waitTimer <= 0 && travelDistance > 0)
        {
            holder.transform.position += new Vector3(0f, 0.2f, 0f);
            travelDistance -= 0.2f;
        }
    }
}
