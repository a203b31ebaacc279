using UnityEngine;

/// <summary>
/// The level's dialog object, held by GamePlayManager.dialogScript; nothing is called on it.
/// </summary>
public class DialogScript : MonoBehaviour
{
}
