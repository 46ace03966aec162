/*
 * After each frame's updates, truncates SurvivorScr.sicktimer to whole units and shows it only
 * while GameInit.colctmsn is 3; otherwise the text is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawSickTimer : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		drtxt = (int) SurvivorScr.sicktimer;
		if (GameInit.colctmsn == 3)
		{
			guiText.enabled = true;
			guiText.text = drtxt.ToString();
		}
		else
		{
			guiText.enabled = false;
		}
	}

	private int drtxt;
}
