/*
 * Hides one of five health icons based on GameConstants.hitCount: hit 1 hides health5, and so on
 * down to hit 5, which hides health1. Any other count changes nothing.
 */
using UnityEngine;


public class UserHealth : MonoBehaviour {
	
  public GamePlayManager gpm;
  public GameObject health1;
  public GameObject health2;
  public GameObject health3;
  public GameObject health4;
  public GameObject health5;
  
    
	// Use this for initialization
	void Start () {
		
	}
	
	public void changeHealth()
	{
		// Only the icon for the present count is hidden, so changeHealth must run once per hit for
		// the earlier icons to disappear.
		switch(GameConstants.hitCount) 
        { 
        
        case 1: 
                  health5.SetActive(false);
                 break; 
        case 2: 
                  health4.SetActive(false);
                 break; 
        case 3: 
                  health3.SetActive(false);
                 break; 
        case 4: 
                  health2.SetActive(false);
                 break; 
        case 5: 
                  health1.SetActive(false);
                 break; 
        default: 
             break; 
    } 
	}
}
