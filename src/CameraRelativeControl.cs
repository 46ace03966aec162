/*
 * Drives a CharacterController from two on-screen joysticks. The move stick steers relative to the
 * camera. The rotate stick aims the character and fires the weapon GameInit.selgun selects,
 * spending GameInit.gunAmmo. Each Update ticks the shared cooldowns, applies contact damage from
 * nearby Enemy-tagged objects, moves and faces the character, then handles aiming. Guns fire while
 * the rotate stick is held once timer drops below zero, while weapons 3 and 7 show a throw line
 * while held and launch on release. Trigger callbacks cost health for spit and explosions and move
 * the player back on wall contact.
 */
using System;
using UnityEngine;


/// <summary>
/// Start fetches the CharacterController with GetComponent, and this attribute makes Unity add one
/// when the script is attached.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class CameraRelativeControl : MonoBehaviour
{
	public Joystick moveJoystick;
	public Joystick rotateJoystick;
	
	/// <summary>
	/// Projectile prefabs, one per weapon; fireproj is spawned with most shots at the shot point,
	/// using the character's rotation.
	/// </summary>
	public GameObject projectile;
	public GameObject fireproj;
	public GameObject uziproj;
	public GameObject grenproj;
	public GameObject akproj;
	public GameObject shtgnproj;
	public GameObject rpgproj;
	public GameObject pbombproj;
	public GameObject flameproj;
	
	/// <summary>
	/// Static, so every instance shares it; Update decays it by 2 per second while it is positive,
	/// and a WallTag trigger only acts while it is above zero.
	/// </summary>
	[System.NonSerializedAttribute]
	public static float plcre;
	
	
	public AudioClip firesound;
	public AudioClip aksound;
	public AudioClip shtgnsound;
	public AudioClip rpgsound;
	public AudioClip grnlnchsnd;
	public AudioClip flamesnd;
	public AudioClip throwsnd;
	public AudioClip uzisound;
	
	/// <summary>
	/// Weapon cooldown in seconds; firing needs it below zero, and each shot resets it to that
	/// weapon's delay, from 0.12 up to 5.
	/// </summary>
	private float timer=0;
	/// <summary>
	/// Throw charge for weapons 3 and 7, built while the rotate stick is held and used, then
	/// zeroed, on release.
	/// </summary>
	private float thrpow=0;
	
	/// <summary>
	/// Damage cooldown shared by enemy contact and spit: a hit needs it below 1 and sets it to 2,
	/// so the next hit can land about one second later.
	/// </summary>
	[System.NonSerializedAttribute]
	public static float hurtdel=0;
	
	private float shotdist=0;
	private bool canJump = true;
	public Transform cameraPivot;
	public Transform cameraTransform;
	public float speed = 5.0f;
	public float inAirMultiplier = 0.25f;
	/// <summary>
	/// Scales the aim vector, which is later normalized, so it only shifts aim direction when x and
	/// y differ.
	/// </summary>
	public Vector2 rotationSpeed = new Vector2(50,50);
	
	private Transform thisTransform;
	private CharacterController character;
	private AnimationController animationController;
	private Vector3 velocity;
	
	/// <summary>
	/// Caches components, copies speed into the AnimationController and moves the character to the
	/// object named PlayerSpawn when one exists; the AnimationController is used right away, so the
	/// object needs one.
	/// </summary>
	public virtual void  Start (){
		thisTransform = (Transform) GetComponent(typeof(Transform));
		character = (CharacterController) GetComponent(typeof(CharacterController));
		animationController = (AnimationController) GetComponent(typeof(AnimationController));
		
		animationController.maxForwardSpeed = speed;
		
		GameObject spawnpoint=GameObject.Find("PlayerSpawn");
        if(spawnpoint) thisTransform.position = spawnpoint.transform.position;
		
	}
	
	/// <summary>
	/// Plays the clip from a temporary GameObject that is destroyed after clip.length seconds, so
	/// overlapping shots each get their own source; the returned source lives only that long.
	/// </summary>
	public virtual AudioSource  PlayAudioClip ( AudioClip clip,   Vector3 position,   float volume  ){
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.rolloffMode = AudioRolloffMode.Logarithmic;
		source.clip = clip;
		source.volume = volume;
		source.Play();
		UnityEngine.Object.Destroy(go, clip.length);
		return source;
	}
	
	/// <summary>
	/// Turns the character toward its horizontal travel, ignoring speeds of 0.1 or less so it keeps
	/// its heading while standing; Update then lets a held rotate stick override this facing.
	/// </summary>
	public virtual void  FaceMovementDirection (){
		Vector3 velocity = character.velocity;
		velocity.y = 0;
		if (!(velocity.magnitude <= 0.1f))
            thisTransform.forward = velocity.normalized;
	}

	
	/// <summary>
	/// Disabling the component stops Update, so movement, firing and enemy contact damage stop.
	/// </summary>
	public virtual void  OnEndGame (){
		moveJoystick.Disable();
		rotateJoystick.Disable();
		enabled = false;
	}
	
	
	public virtual void  Update (){
		// Both cooldowns keep falling below zero while idle; checks compare only against
		// thresholds, so a negative value just means ready.
		timer-=Time.deltaTime;
		hurtdel-=Time.deltaTime;
		
		if(!(plcre<=0)) plcre-=2*Time.deltaTime;
		
		// Any Enemy-tagged object within 3 units costs 8 health; since hurtdel jumps to 2 on the
		// first hit, at most one enemy hurts per frame.
		GameObject[] EnemiesGos = GameObject.FindGameObjectsWithTag("Enemy");
        foreach(GameObject ua in EnemiesGos)
        {
            float o;
            o=  Vector3.Distance(ua.transform.position,  transform.position);//distance from you to evil seed
            if ((o<3)&&(!(hurtdel>=1)))
            {
                GameInit.Health-=8;
                hurtdel=2;
            }
 
 
        }
        //enemy damaging ends    
		
		//adventure zone
		Vector3 movement = cameraTransform.TransformDirection(new Vector3(moveJoystick.position.x, moveJoystick.position.y, 0));
		// Stick y maps to camera-forward; flattening and normalizing makes any non-zero deflection
		// move at full speed on the horizontal plane, whatever the camera pitch.
		movement.y = 0;
		movement.Normalize();
		
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
		
		movement *= speed;
		
		
		// On the ground the fall velocity resets; in the air velocity.y grows by four times
		// gravity per second and horizontal control is cut by inAirMultiplier (speed 5 at 0.25
		// gives 1.25).
		if(character.isGrounded) velocity = Vector3.zero;
		else {
			velocity.y += Physics.gravity.y * 4 * Time.deltaTime;
			movement.x *= inAirMultiplier;
			movement.z *= inAirMultiplier;
		}
		
		movement +=  velocity;
		// Constant gravity is added every frame on top of the accumulated fall velocity, then the
		// total is scaled by frame time because Move takes a displacement.
		movement +=  Physics.gravity;
		movement *=  Time.deltaTime;
		
		character.Move(movement);
		
		// Only the direction of this vector is used below, so the frame-time scaling does not
		// change where the character faces.
		Vector2 rotate = ( rotateJoystick.position ) ;
		rotate.x *= rotationSpeed.x;
		rotate.y *= rotationSpeed.y;
		rotate *=  Time.deltaTime;
		
		if(character.isGrounded) velocity = Vector3.zero;
		
		FaceMovementDirection();
		
        //zone ends
		
		if (rotateJoystick.tapCount > 0)
        {
			// Stick x/y become world x/z, so aiming uses world axes, unlike camera-relative
			// movement; stick (0, 1) faces +z.
			Vector3 direction =  new Vector3(rotate.x, 0, rotate.y);
			direction = direction.normalized;
			Quaternion targetRotation =Quaternion.LookRotation (direction );
			transform.rotation = targetRotation ;

            Vector2 shootdist = new Vector2(Mathf.Abs(rotateJoystick.position.x), Mathf.Abs(rotateJoystick.position.y));

            // Four times the smaller absolute axis: stick (0.5, 0.8) gives 2 and fires, while
            // (0.9, 0.2) gives 0.8 and guns needing more than 1 hold fire.
            shotdist=(4* (shootdist.x>shootdist.y ? shootdist.y : shootdist.x));
            
			// Each branch tests its own selgun value, so only the selected weapon acts; weapons 6
			// and 8 need shotdist above 1.5, and weapons 3 and 7 ignore it.
			if(!(timer>=0))
			{

                if (GameInit.selgun==1&&(GameInit.gunAmmo>0)&&(!(shotdist<=1)) )
                {
                    GameObject go=null;
                    go=(GameObject) Instantiate(projectile, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                    // Integer Random.Range yields -4 to 7, adding a yaw spread to the shot point's
                    // heading.
                    go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);

	                PlayAudioClip(firesound,transform.position,1);
	                timer=0.6f;
	                GameInit.gunAmmo--;
                }

                if (GameInit.selgun==2&&(GameInit.gunAmmo>0)&&(!(shotdist<=1)) )
                {
                    GameObject go=null;
                    go=(GameObject) Instantiate(uziproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                    go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);
	                PlayAudioClip(uzisound,transform.position,1);
	                timer=0.15f;
	                GameInit.gunAmmo--;
                }


                if (GameInit.selgun==3&&(GameInit.gunAmmo>0) )
                {
                    // Holding only charges the throw: thrpow uses the smaller-axis rule, and the
                    // throw line is scaled to it and pushed to z = 4*thrpow, so thrpow 2 gives
                    // scale (2, 2, 2) at z 8.
                    Vector2 shootdist1 = new Vector2(Mathf.Abs(rotateJoystick.position.x), Mathf.Abs(rotateJoystick.position.y));
                    thrpow=(4* (shootdist1.x>shootdist1.y ? shootdist1.y : shootdist1.x));
                    transform.Find("throwline").renderer.enabled =true;
                    transform.Find("throwline").transform.localScale=new Vector3(thrpow,thrpow,2);
                    float XC;
                    XC=thrpow*4;
                    Vector3 vctrC;
                    vctrC=transform.Find("throwline").transform.localPosition;
                    vctrC.z=XC;
                    transform.Find("throwline").transform.localPosition =vctrC;



                }

                if (GameInit.selgun==4&&(GameInit.gunAmmo>0)&&(!(shotdist<=1)) )
                {
                    GameObject go=null;
                    go=(GameObject) Instantiate(akproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                    go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);

	                PlayAudioClip(aksound,transform.position,0.6f);
	                timer=0.17f;
	                GameInit.gunAmmo--;
                }

                if (GameInit.selgun==5&&(GameInit.gunAmmo>0)&&(!(shotdist<=1)) )
                {
                    // Three pellets for one ammo: one raised 0.4 and yawed -6 degrees, one level
                    // and straight, one lowered 0.4 and yawed +6.
                    GameObject go, go1, go2;
                    go=null;
                    go1=null;
                    go2=null;
                    go=(GameObject) Instantiate(shtgnproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
					float YC;
					YC=GameObject.Find("shotpoint").transform.position.y+0.4f;
					Vector3 vctr;
					vctr=go.transform.position;
					vctr.y=YC;
					go.transform.position=vctr;

                    go1=(GameObject) Instantiate(shtgnproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
					go2=(GameObject) Instantiate(shtgnproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
					
					float YD;
					YD=GameObject.Find("shotpoint").transform.position.y-0.4f;
					Vector3 vctrD;
					vctrD=go2.transform.position;
					vctrD.y=YD;
					go2.transform.position=vctrD;

					go.transform.Rotate(0, -6,0);
					go1.transform.Rotate(0, 0,0);
					go2.transform.Rotate(0, 6,0);
					

					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);
	                PlayAudioClip(shtgnsound,transform.position,0.8f);
	                timer=1;
	                GameInit.gunAmmo--;
                }

                if (GameInit.selgun==6&&(GameInit.gunAmmo>0)&&(!(shotdist<=1.5f)) )
                {
                    GameObject go;
                    go=null;

                    go=(GameObject) Instantiate(rpgproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                    go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
					
					// The force is in the rocket's local frame, so it pushes along its randomized
					// heading.
					go.rigidbody.AddRelativeForce(new Vector3(0,0,3000));
					
					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);
	                PlayAudioClip(rpgsound,transform.position,1);
	                timer=1.5f;
	                GameInit.gunAmmo--;
                }

                // Same charge and preview as weapon 3; only the release differs.
                if (GameInit.selgun==7&&(GameInit.gunAmmo>0) )
                {
                    Vector2 shootdist2 = new Vector2(Mathf.Abs(rotateJoystick.position.x), Mathf.Abs(rotateJoystick.position.y));
                    thrpow=(4* (shootdist2.x>shootdist2.y ? shootdist2.y : shootdist2.x));
                    transform.Find("throwline").renderer.enabled =true;
                    transform.Find("throwline").transform.localScale=new Vector3(thrpow,thrpow,2);
                    float XH;
                    XH=thrpow*4;
                    Vector3 vctrH;
                    vctrH=transform.Find("throwline").transform.localPosition;
                    vctrH.z=XH;
                    transform.Find("throwline").transform.localPosition =vctrH;



                }

                if (GameInit.selgun==8&&(GameInit.gunAmmo>0)&&(!(shotdist<=1.5f)) )
                {
                    GameObject go;
                    go=null;

                    go=(GameObject) Instantiate(grenproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);

					
					// Up and forward local force gives the shell an arc rather than the rocket's
					// straight push.
					go.rigidbody.AddRelativeForce(new Vector3(0,5000,6000));
					PlayAudioClip(grnlnchsnd,transform.position,1);
					
					Instantiate(fireproj, GameObject.Find("shotpoint").transform.position , transform.rotation);
	                timer=1;
	                GameInit.gunAmmo--;
                }

                if (GameInit.selgun==9&&(GameInit.gunAmmo>0)&&(!(shotdist<=1)) )
                {
                    GameObject go;
                    go=null;
                    // No fireproj is spawned for this weapon.
                    go=(GameObject) Instantiate(flameproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                    go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
                    go.rigidbody.AddRelativeForce(new Vector3(0,0,2000));
					
	                PlayAudioClip(flamesnd,transform.position,0.8f);
	                timer=0.12f;
	                GameInit.gunAmmo--;
                }

			}

        }
		else
		{	
			// Releasing resets shotdist and fires any charged throw; timer is not checked here,
			// but thrpow can only charge while timer is below zero.
			shotdist=0;
			if (GameInit.selgun==3&&(GameInit.gunAmmo>0)&&(!(thrpow<=0.1f)) )
            {
            	GameObject go=null;
                    
                go=(GameObject) Instantiate(grenproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
                // Force scales with charge on both axes: thrpow 2 gives 3200 up and 3200 forward,
                // and 0.1 or less throws nothing.
                go.rigidbody.AddRelativeForce(new Vector3(0,thrpow*1600,thrpow*1600));
               
                timer=1;
                GameInit.gunAmmo--;
                PlayAudioClip(throwsnd,transform.position,1);
                // Zeroing the charge stops the next released frame from throwing again.
                thrpow=0;
            }
            
            if (GameInit.selgun==7&&(GameInit.gunAmmo>0)&&(!(thrpow<=0.1f)) )
            {
            	GameObject go=null;
                    
                go=(GameObject) Instantiate(pbombproj, GameObject.Find("shotpoint").transform.position , GameObject.Find("shotpoint").transform.rotation);
                go.transform.Rotate(0, UnityEngine.Random.Range(-4,8),0);
                go.rigidbody.AddRelativeForce(new Vector3(0,thrpow*1600,thrpow*1600));
               
                timer=5;
                GameInit.gunAmmo--;
                PlayAudioClip(throwsnd,transform.position,1);
                thrpow=0;
            }
            // Hidden on every released frame, whether or not a throw happened.
            transform.Find("throwline").renderer.enabled =false;
		}

    }

	

	
	/// <summary>
	/// Moves the player to GameInit.tempPlPos at height 10 and zeroes plcre, so further wall hits
	/// do nothing until plcre is positive again.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider col  ){
        if ((col.gameObject.tag=="WallTag")&&(!(plcre<=0)))
        {
            plcre=0;
            transform.position = new Vector3(GameInit.tempPlPos.x,10,GameInit.tempPlPos.z);

 
 
        }

        // Uses the same hurtdel gate as enemy contact, so spit and contact share one cooldown.
        if ((col.gameObject.tag=="SpitTag")&&(!(hurtdel>=1)))
        {
            GameInit.Health-=10;
            hurtdel=2;

 
 
        }
	}
	
	/// <summary>
	/// Costs 1 health per physics step while overlapping an ExplTag trigger, with no hurtdel gate,
	/// so damage grows with time spent inside.
	/// </summary>
	public virtual void  OnTriggerStay ( Collider ecol  ){
        if (ecol.gameObject.tag=="ExplTag")
        {
            GameInit.Health-=1;
 
        }
    }
}
