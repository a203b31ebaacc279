// Stand-in for the Realistic Car Controller asset: the car's engine sound levels and the shared
// steering setting. No driving is simulated.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float minEngineSoundVolume;
	public float maxEngineSoundVolume;
	public float minEngineSoundPitch;
}

public class RCC_Settings
{
	internal static RCC_Settings instance;
	public bool useSteeringWheelForSteering;

	public static RCC_Settings Instance => instance ??= new RCC_Settings ();
}
