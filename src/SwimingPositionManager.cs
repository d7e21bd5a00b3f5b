using UnityEngine;

/// <summary>
/// Adds up the metres this swimmer has swum from its own movement along the pool.
/// </summary>
public class SwimingPositionManager : MonoBehaviour
{
	public float totalDistanceCovered;
	/// <summary>
	/// Metres per unit of movement along the pool, set in the scene.
	/// </summary>
	public float metersPerUnit;
	float lastZ;

	void Start ()
	{
		lastZ = transform.position.z;
	}

	void LateUpdate ()
	{
		totalDistanceCovered += System.Math.Abs (transform.position.z - lastZ) * metersPerUnit;
		lastZ = transform.position.z;
	}
}
