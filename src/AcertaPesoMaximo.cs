/*
 * Every intervalo seconds (5 by default), caps the attached Rigidbody's mass at pesoMaximo, which
 * defaults to 15000. Lighter bodies and objects with no Rigidbody are left unchanged.
 */
using UnityEngine;

public class AcertaPesoMaximo : MonoBehaviour
{
    float tempoAtual;
    Rigidbody rb;
    public float pesoMaximo = (15.0f*1000);
    public float intervalo= 5.0f;
        void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tempoAtual < Time.time)
        {
            tempoAtual = Time.time + intervalo;

            if (rb)
            {

                if (rb.mass > pesoMaximo)
                {
                    rb.mass = pesoMaximo;
                }
            }
        }
    }
}
