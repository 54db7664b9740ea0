using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches the Image; alphaAtual is not applied to the image by this class.
/// </summary>
public class ControlaAlphaMapaPosicoes : MonoBehaviour
{

    public Image mImage;
    public float alphaAtual = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        mImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
