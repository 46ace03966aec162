/*
 * Weapon pickup: when the player is within 4 units, it hands over its weapon and ammo through
 * GameInit's static fields and plays its sound. It then sits at y -30 until its cooldown falls to
 * 1 and returns to y 2.
 */
using System;
using UnityEngine;

[Serializable]
public class GunPickScr : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;

    public int weapon = 1;

    public int giveammo = 30;

    private float takedel;

    public virtual void Start()
    {
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
        var position = this.transform.position;
        // Update overwrites this with y 2 on the first frame, since takedel starts at 0.
        position.y = 0.5f;
        this.transform.position = position;
    }

    public virtual void Update()
    {
        // The cooldown drops by 2 per second, so a reset to 30 keeps the pickup hidden for about
        // 14.5 seconds, from 30 down to 1.
        this.takedel -= 2 * UnityEngine.Time.deltaTime;
        if (this.takedel > 1)
        {
            var position = this.transform.position;
            position.y = -30;
            this.transform.position = position;
        }
        else
        {
            var position = this.transform.position;
            position.y = 2;
            this.transform.position = position;
        }
        var distance = UnityEngine.Vector3.Distance(this.player.transform.position, this.transform.position);
        if (distance < 4)
        {
            // The same gun adds to the current ammo; a different gun replaces the selection and
            // sets ammo to giveammo.
            if (GameInit.selgun == this.weapon)
            {
                GameInit.gunAmmo += this.giveammo;
            }
            else
            {
                GameInit.selgun = this.weapon;
                GameInit.gunAmmo = this.giveammo;
            }
            this.audio.Play();
            this.takedel = 30;
        }
    }

    public virtual void Main()
    {
    }
}
