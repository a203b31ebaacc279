/*
 * Holds a game manager reference and a hit amount. Its trigger test for a Player entering an
 * Action object runs no statements.
 */
using UnityEngine;


public class PlayersHealth : MonoBehaviour {
	
	public GamePlayManager gpm;
	public float hitAmount = 5f;
	// Use this for initialization
	void Start () {
		
	}
	
 public void OnTriggerEnter(Collider other)
  {
	   if(this.gameObject.tag=="Action" && other.gameObject.tag=="Player"){
		   
	   }
   }
}
