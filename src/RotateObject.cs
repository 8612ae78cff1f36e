/*
 * Spins the object every frame around the up axis and, in reverse, its local right axis, scaled by
 * Time.deltaTime so the speed is frame-rate independent.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
		transform.RotateAround(Vector3.up, 0.45f * Time.deltaTime);
		transform.RotateAroundLocal(Vector3.right, -0.25f * Time.deltaTime);
	}
}
