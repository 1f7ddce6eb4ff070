using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    CharacterHealth health;
    // Start is called before the first frame update
    void Start()
    {
        // Only a CharacterHealth present at Start is found. This is null if there is none.
        health = FindObjectOfType<CharacterHealth>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
