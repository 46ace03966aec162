/*
 * When the driven car hits this object, it spawns a particle prefab and plays its sound. It then
 * drops the object to y -30 out of view and destroys it two seconds later, rather than at once,
 * which lets the sound keep playing.
 */
using System;
using UnityEngine;

[Serializable]
public class CutScript2 : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player" && CamSrc.PlinCar == true)
		{
			Instantiate(PartPref1, transform.position, transform.rotation);
			audio.Play();
			var position = transform.position;
			position.y = -30;
			transform.position = position;
			Destroy(gameObject, 2);
		}
	}

	public GameObject PartPref1;
}
