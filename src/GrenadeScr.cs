/*
 * On collision, spawns an explosion at the contact point aligned to the surface and smoke at the
 * grenade's own pose, then drops the grenade to y -90 and destroys it five seconds later.
 */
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
        var contact = collision.contacts[0];
        // This rotation turns world up onto the contact normal, so the explosion's up axis follows
        // the surface that was hit.
        var rot = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, contact.normal);
        UnityEngine.Object.Instantiate(this.explPrefab, contact.point, rot);
        UnityEngine.Object.Instantiate(this.smokePrefab, this.transform.position, this.transform.rotation);
        var position = this.transform.position;
        position.y = -90;
        this.transform.position = position;
        UnityEngine.Object.Destroy(this.gameObject, 5);
    }

    public virtual void Main()
    {
    }
}
