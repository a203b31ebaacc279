/*
 * While the slider is held, this object rotates about its local x axis by the slider value each
 * frame. pointerDown and pointerUp flip the shared GameConstants.entryCheck to start and stop the
 * motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForkLifterController : MonoBehaviour
{
	public Slider forkSlider;
	public float liftValue;
	public GamePlayManager gpm;

	public void liftMove()
	{
		liftValue = forkSlider.value;
	}

	public void pointerUp()
	{
		forkSlider.value = 0;
		GameConstants.entryCheck = true;
	}

	public void pointerDown()
	{
		GameConstants.entryCheck = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!GameConstants.entryCheck) {
			gameObject.transform.Rotate (new Vector3 (liftValue * 1, 0, 0));
		}
	}
}
