/*
 * One static int, spawnedEnemies, held on the class for all scripts.
 */
using System;

[Serializable]
public class SpawnEnemies : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int spawnedEnemies;
}
