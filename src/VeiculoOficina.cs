/*
 * Spawns the saved truck prefab at posicao, lowered 1.6 units, and lets a key combination cycle
 * through the others by replacing the spawned instance.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class VeiculoOficina : MonoBehaviour {

    public Transform[] caminhoes;
    public ObscuredInt qualCaminhao = 0;
    public GameObject mCaminhao;
    public Transform posicao;

	// Use this for initialization
	void Awake () {
	
	}

    void Start()
    {
        qualCaminhao = ObscuredPrefs.GetInt("cCami");
        // A saved value of 0 or less falls back to element 1, so index 0 is never spawned.
        if(qualCaminhao > 0)
        {
            mCaminhao = Instantiate(caminhoes[qualCaminhao]).gameObject;
        }
        else
        {
            mCaminhao = Instantiate(caminhoes[1]).gameObject;
        }

        mCaminhao.transform.position = posicao.transform.position;
        mCaminhao.transform.Translate(new Vector3(0, -1.6f,0));
    }
	
	// Update is called once per frame
	void Update () {
        // Holding right Shift while releasing N moves to the next truck, wrapping from the last
        // element to 1; with four entries, 3 becomes 1.
        if ((Input.GetKey(KeyCode.RightShift )) && (Input.GetKeyUp(KeyCode.N)))
        {
            qualCaminhao += 1;
            if(qualCaminhao > caminhoes.Length-1)
            {
                qualCaminhao = 1;
            }
            

            if (mCaminhao)
            {
                Destroy(mCaminhao);
            }
            mCaminhao = Instantiate(caminhoes[qualCaminhao]).gameObject;
            mCaminhao.transform.position = posicao.transform.position;
            mCaminhao.transform.Translate(new Vector3(0, -1.6f, 0));
        }
    }
}
