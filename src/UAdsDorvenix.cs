using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UAdsDorvenix : MonoBehaviour
{

	//ADS

	public GameObject adMobObject;
	// Use this for initialization
	void Start()
	{
		// Shows an ad only if one is already loaded at start; nothing retries later.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}


	// Update is called once per frame
	void Update()
	{

	}

}
