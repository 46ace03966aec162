using System;
using UnityEngine;

[Serializable]
public class GrenadeScr : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explPrefab;

    public UnityEngine.Transform smokePrefab;

    private float destr;

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // The explosion sits at the first contact point, turned to face along the surface normal.
        var vector = collision.contacts[0];
        var rot = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, vector.normal);
        UnityEngine.Object.Instantiate(this.explPrefab, vector.point, rot);
        UnityEngine.Object.Instantiate(this.smokePrefab, this.transform.position, this.transform.rotation);
        // The grenade is dropped to y -90 out of view instead of being destroyed at once, and is
        // removed 5 seconds later.
        var y = -90;
        var vector2 = this.transform.position;
        vector2.y = y;
        this.transform.position = vector2;
        UnityEngine.Object.Destroy(this.gameObject, 5);
    }

    public virtual void Main()
    {
    }
}
