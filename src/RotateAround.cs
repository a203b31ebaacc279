using UnityEngine;

public class RotateAround : MonoBehaviour {
    public GameObject target;
    Vector3 point;
    public float speedMod=10;
	// Use this for initialization
	void Start () {
        // The pivot is read only once. The orbit runs at 20 × speedMod degrees per second, 200 by
        // default.
        point = target.transform.position;
        transform.LookAt(point);
	}
	
	// Update is called once per frame
	void Update () {
        transform.RotateAround(point, new Vector3(0.0f, 1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
	}
}
