/*
 * Keeps static fruit tallies that FruitScript updates, and once the collected count equals the
 * registered total it sets unlockGate to 1 a single time.
 */
using System;

[Serializable]
public class FruitsCount : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    public static int fruitCount;

    [NonSerialized]
    public static int unlockGate;

    [NonSerialized]
    public static int fruitsGot;

    public UnityEngine.AudioClip exsndplay;

    public virtual void Start()
    {
        FruitsCount.unlockGate = 0;
        FruitsCount.fruitsGot = 0;
    }

    public virtual void Update()
    {
        if ((FruitsCount.fruitsGot == FruitsCount.fruitCount) && (FruitsCount.unlockGate < 1))
        {
            FruitsCount.unlockGate = 1;
            // With no fruit in the scene 0 equals 0, so the gate opens at once but without the
            // sound.
            if (FruitsCount.fruitsGot > 0)
            {
                this.audio.PlayOneShot(this.exsndplay);
            }
        }
    }

    public virtual void Main()
    {
    }
}
