using UnityEngine;

/** 
 * This script ensures that a given cube is rotated to be in the correct orientation. 
 * Because cubes are sprites and not three dimensional objects, rotated objects will be skewed artifacts instead
 * of a correctly oriented sprite.
 * 
 * this script handles that problem, and works on a somewhat honors system. 
 */
public class CubeRenderScript : MonoBehaviour
{
   
    public Sprite[] rotations; // all the possible sprite rotations

    SpriteRenderer sr; // the sprite renderer of the object

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    /** 
     * Flips the sprite to a random rotation 
     */
    public void Flip()
    {
        // The int overload of Random.Range excludes the upper bound, so only rotations[0] to
        // rotations[2] are chosen. The array needs at least three sprites.
        sr.sprite = rotations[Random.Range(0, 3)];
    }
}
