/*
 * Spins the object about its up axis at 30 degrees per second and raises it 5 units per second,
 * both scaled by frame time.
 */
using System;
using UnityEngine;

[Serializable]
public class DeadCamScr : MonoBehaviour
{
	public virtual void Update()
	{
		transform.Rotate(Vector3.up * Time.deltaTime * 30);
		var position = transform.position;
		position.y += 5 * Time.deltaTime;
		transform.position = position;
	}
}
