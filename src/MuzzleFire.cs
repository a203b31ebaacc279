using UnityEngine;

/// <summary>
/// An enemy's gun flash. It is shown only while shouldShow is set; EnemyAI clears it when the enemy
/// is wrecked.
/// </summary>
public class MuzzleFire : MonoBehaviour
{
	public bool shouldShow = true;
}
