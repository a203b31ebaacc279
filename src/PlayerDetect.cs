/*
 * Each frame, casts a sphere of sphereRadius forward up to maxDistance. When the first hit is
 * tagged Player, it stores that object and its distance. Any other hit, or no hit, leaves the last
 * stored values in place, and the editor gizmo draws the cast out to that distance.
 */
using UnityEngine;

public class PlayerDetect : MonoBehaviour
{
    public float sphereRadius;
    public float maxDistance;

    public GameObject currentHitObject;
    private Vector3 origin;
    private Vector3 direction;

    public float currentHitDistance;
	public GamePlayManager gpm;
    // Update is called once per frame
    void Update()
    {
        origin = transform.position;
        direction = transform.forward;
        RaycastHit hit;

        if (Physics.SphereCast(origin, sphereRadius, direction, out hit, maxDistance))
        {
            if(hit.collider.tag == "Player")
			{
            currentHitObject = hit.transform.gameObject;
            currentHitDistance = hit.distance;
			}
        }
    }

   

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Debug.DrawLine(origin, origin + direction * currentHitDistance);
        Gizmos.DrawWireSphere(origin + direction * currentHitDistance, sphereRadius);

    }
}
