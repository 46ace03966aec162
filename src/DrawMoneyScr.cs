using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DrawMoneyScr : MonoBehaviour
{
	public virtual void Update()
	{
		// Mode 2 shows kills and score only. Every other mode adds a survivors line.
		if(SaveLoadScript.modesel == 2)
		{
			guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Kills: ", GameInit.Kills), "\nScore: "), GameInit.Score);
		}
		else
		guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Kills: ", GameInit.Kills), "\nScore: "), GameInit.Score), "\nSurvivors: "), GameInit.SavedSurvs);
	}
}
