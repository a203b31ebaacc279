using UnityEngine;

/// <summary>
/// The level's manager object, held by GamePlayManager.lm; nothing is called on it.
/// </summary>
public class LevelManager : MonoBehaviour
{
}
