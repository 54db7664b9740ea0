using UnityEngine;

using UnityEngine.SceneManagement;

public class AbreCena : MonoBehaviour
{
    public string nomeFase;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Loads nomeFase when T is pressed; it must match a scene name in the build list.
        if (Input.GetKeyDown(KeyCode.T))
        {
            SceneManager.LoadScene(nomeFase);
        }
    }
}
