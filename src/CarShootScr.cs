/*
 * The per-frame Update has an empty body, so the component does nothing each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class CarShootScr : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
