using UnityEngine;

public class AtivaRadarBalanca : MonoBehaviour
{

    public Radar mRadar;
    public Fretes mFretes;
    // Start is called before the first frame update
    void Start()
    {
        mFretes = FindObjectOfType<Fretes>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The radar is armed only if the Player enters while a destination text is set. Nothing here
    /// switches it off again.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // mFretes comes from FindObjectOfType in Start; the trigger needs it to exist in the
            // scene.
            if(mFretes.destinoAtual.text != string.Empty && mRadar)
            {
                mRadar.estouAtivo = true;
            }
        }
    }
}
