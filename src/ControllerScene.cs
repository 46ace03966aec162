/*
 * A serializable pair of two strings, a label and a control scene, holding data with no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class ControllerScene
{
	public string label;
	public string controlScene;
}
