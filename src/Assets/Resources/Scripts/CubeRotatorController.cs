using UnityEngine;

public class CubeRotatorController : MonoBehaviour
{
    CubeRenderScript[] cubeArray;

    float timer;
    
    // Start is called before the first frame update
    void Start()
    {
        // Only cubes present when this starts are collected. Cubes created later are never
        // flipped.
        cubeArray = FindObjectsOfType<CubeRenderScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if(timer > 0)
        {
            timer -= Time.deltaTime;
        } else
        {
            // Every 0.1 seconds, every collected cube gets a new random sprite.
            timer = 0.1f;
            foreach(CubeRenderScript c in cubeArray)
            {
                c.Flip();
            }
        }
    }
}
