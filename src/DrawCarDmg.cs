/*
 * An empty MonoBehaviour with no members, so adding it to an object changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawCarDmg : MonoBehaviour
{
}
