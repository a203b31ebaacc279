using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the loading bar transform assigned in the Inspector.
/// </summary>
public class RadialLoadingBar : MonoBehaviour {

    public Transform loadingBar;
    float currentAmount;
    float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
