/*
 * Registers each fruit in FruitsCount's shared total on start, then each frame spins it and, once
 * the player is within 2 units, counts it as collected, spawns the particle prefab and destroys
 * itself.
 */
using System;

[Serializable]
public class FruitScript : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;

    public UnityEngine.GameObject particle;

    public virtual void Start()
    {
        FruitsCount.fruitCount++;
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }

    public virtual void Update()
    {
        // Turns 100 degrees per second about its own up axis; scaling by deltaTime keeps the speed
        // independent of frame rate.
        this.transform.Rotate(UnityEngine.Vector3.up * UnityEngine.Time.deltaTime * 100);
        var distance = UnityEngine.Vector3.Distance(this.player.transform.position, this.transform.position);
        if (distance < 2)
        {
            FruitsCount.fruitsGot++;
            UnityEngine.Object.Instantiate(this.particle, this.transform.position, this.transform.rotation);
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
