using UnityEngine;

public class PontoMapa : MonoBehaviour {
	public ControlaMapa mMapa;
	public int myId;

	// Use this for initialization
	void Start () {
		mMapa = FindObjectOfType<ControlaMapa> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag == "Player")
        {
            mMapa.RecebeNovoLocal(myId);
		}
	}

	/// <summary>
	/// Gives the same report as the trigger, but can be called directly.
	/// </summary>
	public void SouMaisPerto()
	{
		mMapa.RecebeNovoLocal(myId);
	}
}
