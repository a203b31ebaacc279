using UnityEngine;
using System;

[Serializable]
public class BendingSegment
{
    public Transform firstTransform;
    public Transform lastTransform;

    public float bendingMultiplier = 0.6f; // How siginficantly does this bone bend?
    public float maxAngleDifference = 30f; // Maximum angle difference between two following items (e.g. between spinebase and spine0)
    public float maxBendingAngle = 80f; // Maximum bending angle in any direction
    public float responsiveness = 5f; // Bending speed
    public float thresholdAngleDifference; // Threshold angle difference for beginning bending

    // Runtime
    internal float angleH;
    internal float angleV;
    internal Vector3 dirUp;
    internal Vector3 referenceLookDir;
    internal Vector3 referenceUpDir;
    internal int chainLength;
    internal Quaternion[] origRotations;
}

[Serializable]
public class NonAffectedJoints
{
    public Transform joint;
    public float effect;
}
