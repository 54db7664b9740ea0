/*
 * Switches between two groups of objects based on ChangeCamera.camAtual. Camera 0 shows objDentro
 * and hides objFora, and any other camera does the reverse.
 */
using UnityEngine;

public class CameraInterior : MonoBehaviour
{
    public GameObject[] objFora;
    public GameObject[] objDentro;
    public ChangeCamera mCamera;
    public int myStatus = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Start forces the camera-0 layout to match myStatus starting at 0.
        mCamera = FindObjectOfType<ChangeCamera>();

        for (int i = 0; i < objDentro.Length; i++)
        {
            objDentro[i].SetActive(true);
        }

        for (int i = 0; i < objFora.Length; i++)
        {
            objFora[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Objects are toggled only when camAtual changes, so SetActive runs once per camera switch
        // rather than every frame.
        if(myStatus != mCamera.camAtual)
        {
            myStatus = mCamera.camAtual;

            if (myStatus == 0)
            {
                for (int i = 0; i < objDentro.Length; i++)
                {
                    objDentro[i].SetActive(true);
                }

                for (int i = 0; i < objFora.Length; i++)
                {
                    objFora[i].SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < objDentro.Length; i++)
                {
                    objDentro[i].SetActive(false);
                }

                for (int i = 0; i < objFora.Length; i++)
                {
                    objFora[i].SetActive(true);
                }
            }
        }
    }
}
