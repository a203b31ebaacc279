/*
 * Steers the object toward one child of path at a time, turning to face it and moving at speed.
 * Once within minDistance it picks the next child. In reverse it steps backward and wraps from the
 * first child to the last. Going forward it halts after the last child. With rand set it picks any
 * child at random.
 */
using UnityEngine;

/// <summary>
/// Moves this object toward the children of path in order, forward or reversed. When rand is set,
/// the next child is picked at random.
/// </summary>
public class MyWayPoint : MonoBehaviour {
	
	public GameObject[] waypoints;
	public GameObject path;
	public GamePlayManager gpm;
		
	public int num;
	public float minDistance;
	public float speed;
	public bool rand;
	public bool go=true;
	public bool reverse;
	
	void Start () {
		
		if(reverse)
		{
			// Reverse runs start from the last child; for example, 5 children give num 4.
			num= path.transform.childCount-1;
		}
		else
		{
		num = 0;
		}
	}
	
	void Update () {
		
		float dist = Vector3.Distance (this.gameObject.transform.position, path.transform.GetChild(num).transform.position);
		
		if(go){
			if(dist>minDistance)
			{
				Move();
			}
			else if(!rand)
			{
				if(reverse)
				{
					if(num==0)
					{
					num = path.transform.childCount-1;
					}
					else
					{
					num--;
					}
				}
				else
				{
					// The last child ends forward travel: go turns off and num resets, so Update
					// stops moving the object.
					if(num+1==path.transform.childCount)
					{
					Debug.Log("outside");
					if (this.gameObject.tag=="Human"){
						if(GameConstants.checkGT)
						{
							Debug.Log("inside if");
						}
						else
						{
						    GameConstants.checkGT = true;
							Debug.Log("inside else");
						}
					}
					go = false;
					num = 0;
					}
					else
					{
				    num++;
					}
				}
			}
			else
			{
				// The integer Random.Range excludes its upper bound, so num stays within 0 to
				// childCount-1. It may pick the current child again.
				num = Random.Range(0,path.transform.childCount);
			}
		}
	}
	
	public void Move()
	{
		this.gameObject.transform.LookAt(path.transform.GetChild(num).transform.position);
		// The step is speed times frame time; for example, speed 10 at 0.02 s moves 0.2 units.
		this.gameObject.transform.position +=this.gameObject.transform.forward*speed*Time.deltaTime;
	}
}
