using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DrawCarFuel : MonoBehaviour
{
	public virtual void Update()
	{
		// Adding an int to an empty string turns it into text. The fuel value is static, so
		// writers need no reference.
		if (CamSrc.PlinCar == true)
		{
			guiText.enabled = true;
			guiText.text = RuntimeServices.op_Addition(string.Empty, tempfuel);
		}
		else
		{
			guiText.enabled = false;
		}
	}

	[NonSerialized]
	public static int tempfuel;
}
