/*
 * Handles triggers on obstacle and finish objects. A Player entering an obstacle has its parent
 * Rigidbody frozen, the mesh starts blinking, the crash sound plays, an optional parent Animator
 * halts, and GameOver runs three seconds later. Entering an End object freezes the player, hides
 * the main canvas and calls LevelComplete after three seconds.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour {
	public GamePlayManager gpm;
	public Material materialToRender;
	private Material objectMaterial;
	public bool isAnimator;

	// Use this for initialization
	void Start () {
		// Keeps the starting material so the blink can switch back to it.
		objectMaterial = gameObject.GetComponent<MeshRenderer>().material;
	}
	
	public void OnTriggerEnter(Collider other)
    {
        Debug.Log("Obstacles:OnTriggerEnter: other is: " + other.gameObject.name);
        if(this.gameObject.tag=="obstacle" && other.gameObject.tag=="Player"){
			Debug.Log("player triggered "+isAnimator);
			other.gameObject.GetComponentInParent<Rigidbody>().isKinematic=true;
			changeMaterial();
			gpm.crashSound.Play();
            if(isAnimator)
			{
			print("stop");
			this.gameObject.GetComponentInParent<Animator>().speed = 0;
			}
			Invoke("LevelFail", 3f);
		}
		if(this.gameObject.tag=="End" && other.gameObject.tag=="Player"){
			Debug.Log("player triggered");
			other.gameObject.GetComponentInParent<Rigidbody>().isKinematic=true;
			gpm.mainCanvas.SetActive(false);
			Invoke("Complete", 3f);
		}
    }
	
	public void changeMaterial()
	{
		gameObject.GetComponent<MeshRenderer>().material = materialToRender;
		// changeMaterial and changeMaterial2 schedule each other, so the blink keeps alternating
		// every 0.5 s.
		Invoke("changeMaterial2",0.5f);
	}
	
	public void changeMaterial2()
	{
		gameObject.GetComponent<MeshRenderer>().material = objectMaterial;
		Invoke("changeMaterial",0.5f);
	}
	public void LevelFail(){
		gpm.mainCanvas.SetActive(true);
        		gpm.GameOver();
		
	}

   public void Complete(){
	 
	    gpm.mainCanvas.SetActive(true);
        gpm.LevelComplete();
        
   }

}
