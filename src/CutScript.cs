/*
 * When the driven car, which is tagged Player while PlinCar is set, hits this object, the object
 * gains a Rigidbody, is pushed up and left by 50 each, and plays its sound. It then removes this
 * script, so the effect happens only once.
 */
using System;
using UnityEngine;

[Serializable]
public class CutScript : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player" && CamSrc.PlinCar == true)
		{
			gameObject.AddComponent(typeof(Rigidbody));
			gameObject.rigidbody.AddForce(Vector3.up*50);
			gameObject.rigidbody.AddForce(Vector3.left*50);
			audio.Play();
			Destroy(this);
		}
	}
}
