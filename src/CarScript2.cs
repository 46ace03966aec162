/*
 * A drivable car that the player enters or leaves through the shared BtnAtk1.atck flag. While it
 * is driven, its physics step reads the button states held in CamSrc and drives two front wheel
 * colliders with torque, brake and steer. Entering and leaving swap the player object out and
 * back, switch the car's tag between Player and CarTag, and write static fields on CamSrc,
 * GameInit and CameraRelativeControl. Collisions, triggers and OnDamage lower a health value. Once
 * health drops below 1, the next physics step ejects any driver and replaces the car with
 * explosion, smoke and wreck prefabs.
 */
using System;
using UnityEngine;

[Serializable]
public class CarScript2 : MonoBehaviour
{
	public CarScript2()
	{
		AntiRoll = 100f;
		speed = 4f;
		rotationSpeed = 60f;
		velocity = Vector3.zero;
		mascntr = new Vector3(0, -1.5f, 0);
		enterDist = 5;
		seltex = 1;
		maxForwardSpeed = 50f;
		maxReverseSpeed = -10f;
		damage = 100;
		damageConstant = 2f;
		smkspntm = 1f;
	}

	public virtual void Start()
	{
		// Integer Random.Range excludes its upper bound, so seltex is 1, 2 or 3 and one of the
		// three body textures is always applied.
		seltex = UnityEngine.Random.Range(1, 4);
		switch (seltex)
		{
			case 1:
				transform.Find("carbody").renderer.material.mainTexture = texa;
				break;
			case 2:
				transform.Find("carbody").renderer.material.mainTexture = texb;
				break;
			case 3:
				transform.Find("carbody").renderer.material.mainTexture = texc;
				break;
		}
		// Lowering the centre of mass 1.5 units below the body makes the car harder to tip over.
		rigidbody.centerOfMass = mascntr;
		player = GameObject.FindGameObjectWithTag("Player");
		// Health starts somewhere from 40 to 99 for each car, replacing the 100 set in the
		// constructor.
		damage = UnityEngine.Random.Range(40, 100);
	}

	public virtual void FixedUpdate()
	{
		var distance = Vector3.Distance(player.transform.position, transform.position);
		if (!inCar && BtnAtk1.atck == 1 && distance < enterDist)
		{
			// Clearing the flag here keeps the exit block below from seeing the same press and
			// undoing the entry in this very step.
			BtnAtk1.atck = 0;
			inCar = true;
			audio.Play();
			CamSrc.PlinCar = inCar;
			gameObject.tag = "Player";
			CamSrc.whoToLookAt = gameObject.transform;
			player.gameObject.SetActiveRecursively(false);
			player.transform.localPosition = new Vector3(-1.5f, 2, 0);
			Instantiate(DoorPref, transform.Find("PlCarExit").transform.position, transform.rotation);
			CamSrc.refrsh = 1;
			BtnStars.stratk = 0;
			transform.Find("CarLights").renderer.enabled = true;
		}
		// Any press while driving leaves the car, with no distance check. Falling below y -5 also
		// raises the flag, so the next step ejects the player.
		if (inCar && BtnAtk1.atck == 1)
		{
			BtnAtk1.atck = 0;
			inCar = false;
			audio.Stop();
			CamSrc.PlinCar = inCar;
			gameObject.tag = "CarTag";
			player.gameObject.SetActiveRecursively(true);
			player.transform.localPosition = transform.Find("PlCarExit").transform.position;
			// The player takes the exit's heading and keeps its x and z angles.
			var rotation = player.transform.eulerAngles;
			rotation.y = transform.Find("PlCarExit").transform.eulerAngles.y;
			player.transform.eulerAngles = rotation;
			CamSrc.refrsh = 1;
			CamSrc.carbtn = 0;
			CamSrc.carlftrit = 0;
			CamSrc.carspeed = 0;
			transform.Find("CarLights").renderer.enabled = false;
			GameInit.tempPlPos = transform.position;
			CameraRelativeControl.plcre = 1;
		}

		if (inCar)
		{
			var corpses = GameObject.FindGameObjectsWithTag("CorpsePar");
			int j = 0, k = corpses.Length;
			while (j < k) {
				var corpseDistance = Vector3.Distance(corpses[j].transform.position, transform.position);
				// currentSpeed here is still the previous step's value, since it is refreshed
				// further down. A skid is spawned every step for each corpse within 4 units.
				if (corpseDistance < 4 && currentSpeed > 2)
				{
					Instantiate(BloodSkid, new Vector3(transform.position.x, 0.15f, transform.position.z), transform.rotation);
				}
				j++;
			}

			// Anti-roll: a wheel's travel runs from 0 (compressed) to 1 (extended), and an
			// airborne wheel counts as 1. With left 0.2 and right 0.6, antiRollForce = -40, which
			// pushes the left side up by 40 and the right side down by 40.
			WheelHit hit;
			var leftTravel = 1f;
			var rightTravel = 1f;
			var leftGrounded = FLWheel.GetGroundHit(out hit);
			if (leftGrounded)
			{
				// The contact point in wheel space lies below the hub, so its negated y minus the
				// radius is how far the suspension is extended, and dividing by suspensionDistance
				// scales that to the 0–1 travel.
				leftTravel = (-FLWheel.transform.InverseTransformPoint(hit.point).y - FLWheel.radius) /
				          FLWheel.suspensionDistance;
			}
			var rightGrounded = FRWheel.GetGroundHit(out hit);
			if (rightGrounded)
			{
				rightTravel = (-FRWheel.transform.InverseTransformPoint(hit.point).y - FRWheel.radius) /
				          FRWheel.suspensionDistance;
			}
			var antiRollForce = (leftTravel - rightTravel) * AntiRoll;
			if (leftGrounded)
			{
				rigidbody.AddForceAtPosition(FLWheel.transform.up * -antiRollForce, FLWheel.transform.position);
			}
			if (rightGrounded)
			{
				rigidbody.AddForceAtPosition(FRWheel.transform.up * antiRollForce, FRWheel.transform.position);
			}

			HlthBarScr.tempdamage = damage;
			currentSpeed = rigidbody.velocity.magnitude;
			CamSrc.carspeed = currentSpeed;
			// Below 20 health smkspntm counts down. Since it starts at 1, the first puff comes on
			// the first step, and later gaps last up to about a second, because a new value from
			// 0.5 to 2 only has to fall below 1.
			if (damage < 20)
			{
				smkspntm -= Time.deltaTime;
				if (smkspntm < 1)
				{
					Instantiate(carSmoke, transform.position, transform.rotation);
					smkspntm = UnityEngine.Random.Range(0.5f, 2f);
				}
			}

			if (transform.position.y < -5)
			{
				BtnAtk1.atck = 1;
			}
			// carbtn 1 accelerates. With speed 4 and a 0.02 s step, gas = 2 × 4 × 0.02 = 0.16
			// torque on each front wheel, cut to zero at maxForwardSpeed.
			if (CamSrc.carbtn == 1)
			{
				if (currentSpeed < maxForwardSpeed)
				{
					gas = 2 * speed * Time.deltaTime;
					FLWheel.motorTorque = gas;
					FRWheel.motorTorque = gas;
					FLWheel.brakeTorque = 0;
					FRWheel.brakeTorque = 0;
				}
				else
				{
					gas = 0;
					FLWheel.motorTorque = 0;
					FRWheel.motorTorque = 0;
				}
			}
			if (CamSrc.carbtn == 2)
			{
				// currentSpeed is a magnitude and never negative, so reverse torque is applied
				// until the car moves at 10 in either direction, after which both wheels brake.
				if (currentSpeed < -maxReverseSpeed)
				{
					gas = (-1.5f * speed) * Time.deltaTime;
					FLWheel.motorTorque = gas;
					FRWheel.motorTorque = gas;
					if (gas == 0)
					{
						FLWheel.brakeTorque = 6000 * Time.deltaTime;
						FRWheel.brakeTorque = 6000 * Time.deltaTime;
					}
					else
					{
						FLWheel.brakeTorque = 0;
						FRWheel.brakeTorque = 0;
					}
				}
				else
				{
					gas = 0;
					FLWheel.motorTorque = 0;
					FRWheel.motorTorque = 0;
					FLWheel.brakeTorque = 6000 * Time.deltaTime;
					FRWheel.brakeTorque = 6000 * Time.deltaTime;
				}
			}

			// With no pedal input the wheels get a light 1500 × deltaTime brake, so the car coasts
			// to a stop.
			if (CamSrc.carbtn == 0)
			{
				gas = 0;
				FLWheel.motorTorque = 0;
				FRWheel.motorTorque = 0;
				FLWheel.brakeTorque = 1500 * Time.deltaTime;
				FRWheel.brakeTorque = 1500 * Time.deltaTime;
			}

			// Engine pitch rises with speed: 0.5 at rest, 1.0 at 25 of 50.
			audio.pitch = 0.5f + (currentSpeed / maxForwardSpeed);
			if (currentSpeed > 0)
			{
				if (CamSrc.carlftrit == 4)
				{
					// The steer angle shrinks as speed rises: at 25 of 50 with rotationSpeed 60
					// and a 0.02 s step it is (1.5 − 0.5) × 60 × 0.02 = 1.2 degrees. carlftrit 4
					// steers positive and 3 negative, and both overwrite the pedal brake above
					// with 1000 × deltaTime.
					steerAngle = (1.5f - (currentSpeed / maxForwardSpeed)) * rotationSpeed * Time.deltaTime;
					FLWheel.brakeTorque = 1000 * Time.deltaTime;
					FRWheel.brakeTorque = 1000 * Time.deltaTime;
				}
				if (CamSrc.carlftrit == 3)
				{
					steerAngle = -(1.5f - (currentSpeed / maxForwardSpeed)) * rotationSpeed * Time.deltaTime;
					FLWheel.brakeTorque = 1000 * Time.deltaTime;
					FRWheel.brakeTorque = 1000 * Time.deltaTime;
				}
			}
			// Other carlftrit values leave steerAngle at its last value.
			if (CamSrc.carlftrit == 0)
			{
				steerAngle = 0;
			}
			FLWheel.steerAngle = steerAngle;
			FRWheel.steerAngle = steerAngle;
		}

		// This is checked every step, driven or not, so damage taken while parked also destroys
		// the car.
		if (damage < 1)
		{
			destroyCar();
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		ContactPoint contactPoint;
		if (inCar)
		{
			// Only hits on bodies without a rigidbody at more than 10 relative speed count, and
			// only above a point 1 unit under the car's origin, which leaves out contacts beneath
			// the car.
			if (!col.rigidbody && col.relativeVelocity.magnitude > 10)
			{
				contactPoint = col.contacts[0];
				if (contactPoint.point.y > (transform.position.y - 1f))
				{
					Instantiate(carHit, contactPoint.point, Quaternion.identity);
					// With damageConstant 2 and relative speed 30, health drops by 2 × 30 / 20 =
					// 3. The int cast truncates toward zero.
					damage = (int) (damage - ((damageConstant * col.relativeVelocity.magnitude) / 20));
				}
			}
			if (col.gameObject.tag == "Enemy")
			{
				// With a mass of 1000 the float result, for example 50 − 0.008, truncates to 49,
				// so each enemy hit costs one point whenever mass exceeds 8.
				damage = (int) (damage - (8/rigidbody.mass));
			}
		}
		// Car-to-car hits count even when nobody drives, but currentSpeed is only refreshed while
		// driving, so it holds the last driven value.
		if (col.gameObject.tag == "CarTag" && currentSpeed > 2)
		{
			contactPoint = col.contacts[0];
			Instantiate(carHitCar, contactPoint.point, Quaternion.identity);
			damage = (int) (damage - ((damageConstant * col.relativeVelocity.magnitude) / 20));
		}
		if (col.gameObject.tag == "Attack")
		{
			contactPoint = col.contacts[0];
			Instantiate(carHit, contactPoint.point, Quaternion.identity);
			// Attack hits always spawn the hit effect, but they only cost 4 health when
			// GameInit.selgun is above 0.
			if (GameInit.selgun > 0)
			{
				damage -= 4;
			}
		}
		if (col.gameObject.tag == "BoomHit")
		{
			// Health never exceeds 99 after Start, so a single 99 hit always leaves it below 1 and
			// destroys the car on the next step.
			damage -= 99;
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "ExplTag")
		{
			damage -= 99;
		}
		if (col.gameObject.tag == "SpitTag")
		{
			damage -= 5;
			// The spit object is destroyed on contact, so it hurts only once.
			Destroy(col.gameObject);
		}
	}

	public virtual void destroyCar()
	{
		// A driver is put down 3 units along world x and given the car's heading before the car is
		// removed.
		if (inCar)
		{
			BtnAtk1.atck = 0;
			inCar = false;
			audio.Stop();
			CamSrc.PlinCar = false;
			gameObject.tag = "Untagged";
			player.gameObject.SetActiveRecursively(true);
			player.gameObject.active = true;
			player.transform.localPosition = new Vector3(transform.position.x - 3, transform.position.y + 0.5f, transform.position.z);
			CamSrc.refrsh = 1;
			CamSrc.carspeed = 0;
			var rotation = player.transform.eulerAngles;
			rotation.y = transform.eulerAngles.y - 0.3f;
			player.transform.eulerAngles = rotation;
		}

		Instantiate(ExlPref, transform.position, transform.rotation);
		Instantiate(carSmoke, transform.position, transform.rotation);
		Instantiate(DestrCar, transform.position, transform.rotation);
		Destroy(gameObject);
	}

	public virtual void OnDamage(int hitdamage)
	{
		damage -= hitdamage;
	}

	/// <summary>
	/// Selects which FixedUpdate branches run: entry checks while false, driving and exit while
	/// true.
	/// </summary>
	private bool inCar;
	private GameObject PlayerCamera;
	private GameObject CarCamera;
	private GameObject player;
	private float gas;
	private float steerAngle;
	/// <summary>
	/// Scales the travel difference into force, so a full difference of 1 gives 100.
	/// </summary>
	private float AntiRoll;
	public float speed;
	public float rotationSpeed;
	public Vector3 velocity;
	public Vector3 mascntr;
	public int enterDist;
	public WheelCollider FLWheel;
	public WheelCollider FRWheel;
	public GameObject carSmoke;
	public GameObject carHit;
	public GameObject carHitCar;
	public GameObject DoorPref;
	public GameObject ExlPref;
	public GameObject BloodSkid;
	public GameObject DestrCar;
	public Texture2D texa;
	public Texture2D texb;
	public Texture2D texc;
	private int seltex;
	public float maxForwardSpeed;
	public float maxReverseSpeed;
	private float currentSpeed;
	/// <summary>
	/// Health: below 20 the car smokes, and below 1 it is destroyed.
	/// </summary>
	private int damage;
	private float damageConstant;
	/// <summary>
	/// Seconds left until the next smoke puff.
	/// </summary>
	private float smkspntm;
	private float gastdelay;
}
