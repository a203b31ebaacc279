/*
 * Counts down delayTime seconds from Start, then explodes once, pushing every rigidbody within
 * blastRadius with an explosion force before the grenade destroys itself.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	public float delayTime = 3f;

	public GameObject explosionEffect;

	public float blastRadius = 5f;

	public float blastForce = 700f;

	float countdown;
	bool hasExploded;

	// Use this for initialization
	void Start ()
	{
		countdown = delayTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		countdown -= Time.deltaTime;
		if (countdown <= 0f && !hasExploded)
		{
			explode ();
			hasExploded = true;
		}
	}

	public void explode()
	{
		Collider[] colliders = Physics.OverlapSphere (transform.position, blastRadius);

		foreach (Collider nearby in colliders)
		{
			Rigidbody rb = nearby.GetComponent<Rigidbody> ();
			if (rb != null) {

				// Kinematic bodies ignore forces, so this must come before AddExplosionForce.
				rb.isKinematic = false;
				rb.AddExplosionForce (blastForce, transform.position, blastRadius);

				if (nearby.gameObject.tag == "Enemy") {
				}
			}

		}
		Destroy (gameObject);
	}
}
