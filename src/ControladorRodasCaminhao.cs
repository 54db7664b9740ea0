/*
 * At start, fits the chosen wheel models onto four mount objects of the truck found by name: front
 * right, front left, rear right and rear left. Each mount found has its current children
 * destroyed. It then gets a new copy of the selected prefab, placed at its position, turned 180
 * degrees about Y depending on side and flag, and parented to it. Front mounts read roda and
 * inverteRotacao at rodaAtual, and rear mounts read their own pair at rodaTrasAtual. Each array
 * must therefore be longer than its index.
 */
using UnityEngine;

public class ControladorRodasCaminhao : MonoBehaviour {

	public Transform[] roda;
    public bool[] inverteRotacao;
    public int rodaAtual;

    public Transform[] rodaTraseira;
    public bool[] inverteRodaTraseira;
    public int rodaTrasAtual;

    public string nomeRodaDir = "fr_Disk";
    public string nomeRodaEsq = "fl_Disk";
    public string nRodaFrente = "";

    public string nomeRodaTrasDir = "rr_Disk";
    public string nomeRodaTrasEsq = "rl_Disk";


	// Use this for initialization
	void Start () {
	
		
		// GameObject.Find returns null when no object has this name; that mount is then skipped.
		GameObject objRodaPlacaDir = GameObject.Find(nomeRodaDir);
		Transform rodaPlacaDir = objRodaPlacaDir ? objRodaPlacaDir.transform : null;
		GameObject objRodaPlacaEsq = GameObject.Find(nomeRodaEsq);
		Transform rodaPlacaEsq = objRodaPlacaEsq ? objRodaPlacaEsq.transform : null;


		// Destroy takes effect at the end of the frame, so the children stay in place while this
		// loop walks them, and the new wheel added below is not among them.
		if(rodaPlacaDir){
			foreach(Transform child in rodaPlacaDir){
				if(child){
					Destroy(child.gameObject);
				}
			}
			GameObject objDir = Instantiate(roda[rodaAtual].gameObject);
			objDir.transform.position = rodaPlacaDir.transform.position;
            // The two front sides use opposite branches. With the flag false only the right wheel
            // is turned 180 degrees; with it true only the left one is. So the flag picks which
            // side gets the flipped copy.
            if (inverteRotacao[rodaAtual])
            {
                
            }
            else
            {
                // The wheel has no parent yet, so this turns it about its own vertical axis,
                // starting from the prefab's rotation.
                objDir.transform.Rotate(0, 180f, 0);
            }
			
			// The wheel is placed before it is parented, and setting the parent keeps its world
			// position, so it sits on the mount and then moves with it.
			objDir.transform.parent = rodaPlacaDir.transform;

		}

		if(rodaPlacaEsq){
			foreach(Transform child in rodaPlacaEsq){
				if(child){
					Destroy(child.gameObject);
				}
			}
			GameObject objEsq = Instantiate(roda[rodaAtual].gameObject);
			objEsq.transform.position = rodaPlacaEsq.transform.position;
            if (inverteRotacao[rodaAtual])
            {
                objEsq.transform.Rotate(0, 180f, 0);
            }
            else
            {
                
            }
			objEsq.transform.parent = rodaPlacaEsq.transform;

		}


        GameObject objRodaPlacaTrasDir = GameObject.Find(nomeRodaTrasDir);
        Transform rodaPlacaTrasDir = objRodaPlacaTrasDir ? objRodaPlacaTrasDir.transform : null;
        GameObject objRodaPlacaTrasEsq = GameObject.Find(nomeRodaTrasEsq);
        Transform rodaPlacaTrasEsq = objRodaPlacaTrasEsq ? objRodaPlacaTrasEsq.transform : null;


        if (rodaPlacaTrasDir)
        {
            foreach (Transform child in rodaPlacaTrasDir)
            {
                if (child)
                {
                    Destroy(child.gameObject);
                }
            }
            // Rear wheels take the prefab from rodaTraseira and the flip flag from
            // inverteRodaTraseira, both indexed by rodaTrasAtual.
            GameObject objDir = Instantiate(rodaTraseira[rodaTrasAtual].gameObject);
            objDir.transform.position = rodaPlacaTrasDir.transform.position;
            // The rear wheels follow the same side rule as the front: the right rear is turned
            // only when the flag is false, and the left rear only when it is true.
            if (inverteRodaTraseira[rodaTrasAtual])
            {

            }
            else
            {
                objDir.transform.Rotate(0, 180f, 0);
            }

            objDir.transform.parent = rodaPlacaTrasDir.transform;

        }

        if (rodaPlacaTrasEsq)
        {
            foreach (Transform child in rodaPlacaTrasEsq)
            {
                if (child)
                {
                    Destroy(child.gameObject);
                }
            }
            GameObject objEsq = Instantiate(rodaTraseira[rodaTrasAtual].gameObject);
            objEsq.transform.position = rodaPlacaTrasEsq.transform.position;
            if (inverteRodaTraseira[rodaTrasAtual])
            {
                objEsq.transform.Rotate(0, 180f, 0);
            }
            else
            {

            }
            objEsq.transform.parent = rodaPlacaTrasEsq.transform;

        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ColocaRodaEsquerda(){
        
    }

    public void ColocaRodaDireita()
    {

    }
}
