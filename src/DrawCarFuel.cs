using System;
using UnityEngine;

[Serializable]
public class DrawCarFuel : MonoBehaviour
{
	public virtual void Update()
	{
		// The fuel value is static, so writers need no reference.
		if (CamSrc.PlinCar == true)
		{
			guiText.enabled = true;
			guiText.text = tempfuel.ToString();
		}
		else
		{
			guiText.enabled = false;
		}
	}

	[NonSerialized]
	public static int tempfuel;
}
