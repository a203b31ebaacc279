/*
 * Records the order in which racers reach a checkpoint and shows the player's placing. Triggers
 * from Player or Enemy objects fill EnteredPlayers in arrival order. Once the player has arrived,
 * Update finds its slot and writes the matching ordinal to the position text, once per pass.
 */
using UnityEngine;


public class PlayerCheckPoints : MonoBehaviour {
	
	public GamePlayManager gpm;
	public GameObject[] EnteredPlayers;
	int count;
	public bool playerPassed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Slots 0 to 4 are read every frame, so EnteredPlayers needs at least five entries, and
		// levels 7 and 8 need six and seven. For example, two enemies and then the player give
		// slot 2 and "3rd".
		if(EnteredPlayers[0] == gpm.playerBody.gameObject)
		{
			if(playerPassed)
			{
				gpm.position.text = "1st";
				playerPassed = false;
			}
		}else 
		if(EnteredPlayers[1] == gpm.playerBody.gameObject)
		{
			if(playerPassed)
			{
			    gpm.position.text = "2nd";
				playerPassed = false;
			}
		}else 
		if(EnteredPlayers[2] == gpm.playerBody.gameObject)
		{
			if(playerPassed)
			{
				gpm.position.text = "3rd";
				playerPassed = false;
			}
		}else 
		if(EnteredPlayers[3] == gpm.playerBody.gameObject)
		{
			if(playerPassed)
			{
				gpm.position.text = "4th";
				playerPassed = false;
			}
		}else if(EnteredPlayers[4] == gpm.playerBody.gameObject && playerPassed)
		{
			gpm.position.text = "5th";
			playerPassed = false;
		}
		
		if(GameConstants.activeLevel == 7 || GameConstants.activeLevel == 8)
		{
		    if(EnteredPlayers[5] == gpm.playerBody.gameObject && playerPassed)
			{
				gpm.position.text = "6th";
				playerPassed = false;
			}
		}
		
		if(GameConstants.activeLevel == 8)
		{
		if(EnteredPlayers[6] == gpm.playerBody.gameObject && playerPassed)
			{
				gpm.position.text = "7th";
				playerPassed = false;
			}
		}
	}

 public void OnTriggerEnter(Collider other)
  {
	   if(this.gameObject.tag=="CheckPoint"){
		    if(other.gameObject.tag=="Player" || other.gameObject.tag=="Enemy")
			{
				if(other.gameObject.tag=="Player")
				{
				playerPassed = true;
				// Untagging makes the checkpoint ignore every later trigger, enemies included. The
				// player is still stored below because the tag was already checked.
				this.gameObject.tag="Untagged";
				}
				if(!myContain(EnteredPlayers,other.gameObject))
				{
			        // Each new entrant takes the next free slot, and myContain skips any object
			        // already stored.
			        EnteredPlayers[count]=other.gameObject;
					count++;
				}
			}
	   }
  }
  
  /// <summary>
  /// A linear scan that returns true at the first slot equal to element. Empty slots don't match a
  /// live object.
  /// </summary>
  public bool myContain(GameObject[] array,GameObject element)
  {
	  int check=0;
	  for (int i=0;i<array.Length;i++)
	  {
		  if(array[i]==element)
		  {
			  check=1;
			  break;
		  }
		  else
		  {
			  check=0;
		  }
	  }
	  if(check==1)
	  {
		  return true;
	  }
	  else
	  {
		  return false;
	  }
  }
}
