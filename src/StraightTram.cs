using UnityEngine;

public class StraightTram : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Forces a 90-degree local yaw every frame, overriding any other rotation.
		this.transform.localEulerAngles = new Vector3(0,90,0);
	}
}
