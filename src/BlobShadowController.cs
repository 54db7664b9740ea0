using UnityEngine;

public class BlobShadowController : MonoBehaviour {

	private Transform mTranform;
	
	// Use this for initialization
	void Start () {
		mTranform = transform;
    }
	
	// Update is called once per frame
	void Update () {

		// Stays a fixed height above the parent in world space, whatever the parent's tilt.
		mTranform.position = mTranform.parent.position + Vector3.up * 8.246965f;
		// Faces straight down and turns only with the parent's heading.
		mTranform.rotation = Quaternion.LookRotation(-Vector3.up, mTranform.parent.forward);
	}
}
