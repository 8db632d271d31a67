/*
 * Spins the object about its local z axis once the object named Player enters its trigger. It can
 * spin clockwise, counterclockwise, or both at once, in which case the two speeds add up.
 */
using System;
using UnityEngine;

[Serializable]
public class RoundSpin : MonoBehaviour
{
	public bool rotate;

	public bool rotateClockwise;

	public bool rotateCounterClockwise;

	public float rotateSpeedPos = 15;

	public float rotateSpeedNeg = -15;

	public virtual void Update()
	{
		if (rotateClockwise && rotate)
		{
			transform.Rotate(0f, 0f, rotateSpeedPos * Time.deltaTime);
		}
		if (rotateCounterClockwise && rotate)
		{
			transform.Rotate(0f, 0f, rotateSpeedNeg * Time.deltaTime);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Player")
		{
			rotate = true;
		}
	}
}
