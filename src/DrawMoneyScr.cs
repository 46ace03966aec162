/*
 * Writes the kill and score counts into the GUIText every frame. Mode 2 leaves out the survivors
 * line that every other mode adds.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawMoneyScr : MonoBehaviour
{
	public virtual void Update()
	{
		if(SaveLoadScript.modesel == 2)
		{
			guiText.text = "Kills: " + GameInit.Kills + "\nScore: " + GameInit.Score;
		}
		else
		guiText.text = "Kills: " + GameInit.Kills + "\nScore: " + GameInit.Score + "\nSurvivors: " + GameInit.SavedSurvs;
	}
}
