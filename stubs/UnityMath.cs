// Stand-in for the Unity engine's transforms, maths and physics (namespace UnityEngine). Positions
// and rotations are world values: a parent does not move its children. Colliders are points at
// their transform, and nothing moves by itself.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children[index];
		}

		/// <summary>The engine's order: Z, then X, then Y; degrees from 0 to 360.</summary>
		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		/// <summary>
		/// The local rotation is the world rotation here, whatever the parent, whereas Unity
		/// measures it relative to the parent.
		/// </summary>
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate (Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		/// <summary>Turns forward toward the point, keeping the world's up.</summary>
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			rotation = Quaternion.Euler (-MathF.Asin (d.y / d.magnitude) * Mathf.Rad2Deg, MathF.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0f);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0f, 1f, 0f);
		public static Vector3 right => new Vector3 (1f, 0f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity's normalized returns the zero
		/// vector.
		/// </summary>
		public Vector3 normalized => this * (1f / magnitude);

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (new N.Vector3 (axis.x, axis.y, axis.z)), angle * Mathf.Deg2Rad));
		}

		/// <summary>Rotates z degrees about Z, then x about X, then y about Y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				float x = MathF.Asin (Math.Clamp (-2f * (q.Y * q.Z - q.W * q.X), -1f, 1f));
				float y = MathF.Atan2 (2f * (q.X * q.Z + q.W * q.Y), 1f - 2f * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2 (2f * (q.X * q.Y + q.W * q.Z), 1f - 2f * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (Mathf.Repeat (x * Mathf.Rad2Deg, 360f), Mathf.Repeat (y * Mathf.Rad2Deg, 360f), Mathf.Repeat (z * Mathf.Rad2Deg, 360f));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform (new N.Vector3 (point.x, point.y, point.z), rotation.q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180f;
		public const float Rad2Deg = 180f / MathF.PI;

		public static float Floor (float f) => MathF.Floor (f);
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0f, 1f);
		public static float Repeat (float t, float length) => t - MathF.Floor (t / length) * length;

		/// <summary>As Lerp, the short way round 360 degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = Repeat (b - a, 360f);
			if (delta > 180f)
				delta -= 360f;
			return a + delta * Clamp (t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool freezeRotation;
		public Vector3 velocity;

		/// <summary>Velocity away from the centre, the full force there and none at the radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			// The velocity changes at once by the force's full amount, with no mass or time step,
			// whereas Unity applies it as a force during the next physics step.
			velocity = velocity + away.normalized * (explosionForce * Mathf.Clamp (1f - away.magnitude / explosionRadius, 0f, 1f));
		}
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders ()
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).ToList ();
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Colliders ().Where (c => Vector3.Distance (c.transform.position, position) <= radius).ToArray ();
		}

		/// <summary>The nearest collider ahead, within maxDistance along the cast and radius from its line.</summary>
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 dir = direction.normalized;
			hitInfo = default;
			foreach (Collider collider in Colliders ()) {
				Vector3 to = collider.transform.position - origin;
				float along = Vector3.Dot (to, dir);
				if (along > 0f && along <= maxDistance && (to - dir * along).magnitude <= radius && (hitInfo.collider == null || along < hitInfo.distance))
					hitInfo = new RaycastHit { collider = collider, distance = along };
			}
			return hitInfo.collider != null;
		}
	}
}
