/*
 * Tracks an enemy car's health, shows it on a slider, and runs a one-time death sequence on the
 * first hit that takes it to zero or below. That sequence raises the shared
 * GameConstants.enemyDeadCount, which GamePlayManager.Update polls to end the level. It also
 * rewrites the remaining-enemies text on the GamePlayManager and swaps the car for a wreck dummy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAI : MonoBehaviour
{
	public GamePlayManager gpm;
	public MuzzleFire muzzleFire;
	public bool isDead;
	public Slider enemyHealthbar;
	public GameObject enemyDummy;
	public int currentHealth= 10;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (!isDead) {

		} 
	}

	public void changeAnimatorBool(string boolName , bool state)
	{
		gameObject.GetComponent<Animator> ().SetBool (boolName, state);
	}

	public void Damage(int damageAmount)
	{
		currentHealth-= damageAmount;
		enemyHealthbar.value = currentHealth;
		if (currentHealth<=0) {
			// isDead guards this block, so hits after death neither count the kill again nor rerun
			// the destruction.
			if (!isDead) {
				gameObject.tag = "Untagged";
				muzzleFire.shouldShow = false;
				GameConstants.enemyDeadCount++;
				if (GameConstants.activeLevel == 1) {
					// Shows enemies left against the level total; on level 1 after the second kill
					// this reads "2 / 4". The totals 4, 5 and 7 must match the counts
					// GamePlayManager.Update waits for.
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 2) {
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 3) {
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 4) {
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 5) {
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 6) {
					gpm.wreckCar.text = "" + (4 - GameConstants.enemyDeadCount) + " / 4";
				}
				if (GameConstants.activeLevel == 7) {
					gpm.wreckCar.text = "" + (5 - GameConstants.enemyDeadCount) + " / 5";
				}
				if (GameConstants.activeLevel == 8) {
					gpm.wreckCar.text = "" + (7 - GameConstants.enemyDeadCount) + " / 7";
				}
				// Detaching the dummy first keeps it alive when the car's ancestor is destroyed on
				// the next line.
				enemyDummy.transform.parent = null;
				Destroy (gameObject.GetComponentInParent<RCC_CarControllerV3> ().gameObject);
				enemyDummy.SetActive (true);
				Destroy (enemyDummy, 3f);
				isDead = true;
			}

		}
	}
}
