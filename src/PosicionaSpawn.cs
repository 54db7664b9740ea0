/*
 * Waits tempoProcura seconds, then searches each frame for a GameObject named "posTraffic" until
 * it is found. After that it copies that object's position onto this one every frame, and searches
 * again if the object is destroyed.
 */
using UnityEngine;

public class PosicionaSpawn : MonoBehaviour
{
    public GameObject objetoPos;
    float tempoAtual;
    public float tempoProcura = 5;

    void Start()
    {
        tempoAtual = Time.time + tempoProcura;
    }

    // Update is called once per frame
    void Update()
    {
        if (!objetoPos)
        {
            if (Time.time > tempoAtual)
            {
                AjustaObjeto();
            }
        }
        else
        {
            transform.position = objetoPos.transform.position;
        }
    }

    public void AjustaObjeto()
    {
        objetoPos = GameObject.Find("posTraffic");
    }
}
