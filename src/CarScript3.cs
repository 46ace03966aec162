/*
 * A simpler drivable car with two rear motor wheels and two steered front wheels. Entering within
 * 3 units swaps the player and camera objects out, and leaving swaps them back. While driving,
 * CamSrc button states set 0/1 forward, back and steer inputs. Every physics step then turns these
 * into torque and a gradually ramped steer angle, including after the driver leaves, when the
 * inputs are zero.
 */
using System;
using UnityEngine;

[Serializable]
public class CarScript3 : MonoBehaviour
{
	public CarScript3()
	{
		steer_max = 20;
		motor_max = 40;
		brake_max = 100;
		steerSpeed = 20;
	}

	public virtual void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		rigidbody.centerOfMass = new Vector3(0, -1.5f, 0);
	}

	public virtual void FixedUpdate()
	{
		var distance = Vector3.Distance(player.transform.position, transform.position);
		if (!inCar && BtnAtk1.atck == 1 && distance < 3)
		{
			// Cleared so the exit check below skips this same press.
			BtnAtk1.atck = 0;
			inCar = true;
			audio.Play();
			CamSrc.PlinCar = inCar;
			PlayerCamera.SetActiveRecursively(false);
			gameObject.tag = "Player";
			CarCamera.SetActiveRecursively(true);
			CamSrc.whoToLookAt = gameObject.transform;
			player.gameObject.SetActiveRecursively(false);
			player.gameObject.active = false;
			player.transform.localPosition = new Vector3(-1.5f, 2, 0);
			CamSrc.refrsh = 1;
		}
		if (inCar && BtnAtk1.atck == 1)
		{
			BtnAtk1.atck = 0;
			inCar = false;
			audio.Stop();
			CamSrc.PlinCar = inCar;
			gameObject.tag = "Untagged";
			player.gameObject.SetActiveRecursively(true);
			player.gameObject.active = true;
			player.transform.localPosition = new Vector3(transform.position.x - 3, transform.position.y + 0.5f, transform.position.z);
			PlayerCamera.SetActiveRecursively(true);
			CarCamera.SetActiveRecursively(false);
			CamSrc.refrsh = 1;
			// Let go of the inputs, so the empty car no longer drives or steers.
			forward = back = steer = 0;
			var rotation = player.transform.eulerAngles;
			rotation.y = transform.eulerAngles.y - 0.3f;
			player.transform.eulerAngles = rotation;
		}

		if (inCar)
		{
			// The int cast treats any speed under 1 as standing still, which is what lets the
			// direction latch below switch.
			speed = (int) rigidbody.velocity.magnitude;
			if (CamSrc.carbtn == 1)
			{
				// motor_max doubles as the speed cap here, so forward stays 1 up to 40.
				if (speed < motor_max)
				{
					// Mathf.Clamp(2, 0, 1) is 1, so forward and back are always 0 or 1.
					forward = Mathf.Clamp(2, 0, 1);
				}
				else
				{
					motor = 0;
					forward = Mathf.Clamp(0, 0, 1);
				}
			}
			if (CamSrc.carbtn == 2)
			{
				back = -1 * Mathf.Clamp(-1, -1, 0);
			}
			if (CamSrc.carbtn == 0)
			{
				forward = Mathf.Clamp(0, 0, 1);
				back = -1*Mathf.Clamp(0, -1, 0);
			}
			if (CamSrc.carlftrit == 4)
			{
				steer = 1;
			}
			if (CamSrc.carlftrit == 3)
			{
				steer = -1;
			}
			if (CamSrc.carlftrit == 0)
			{
				steer = 0;
			}

			// With forward 1 the pitch is 0.5 + (1 / 40) × 2 = 0.55.
			audio.pitch = 0.5f + (forward / (float) motor_max) * 2;
			Debug.Log(rigidbody.velocity.magnitude);
		}

		// Direction only changes at rest. brakeRelease is set after a standstill with no input and
		// cleared once any brake is applied; then back selects reverse and forward selects drive.
		if (speed == 0 && forward == 0 && back == 0)
		{
			brakeRelease = true;
		}
		if (speed == 0 && brakeRelease)
		{
			if (back > 0)
			{
				reverse = true;
			}
			if (forward > 0)
			{
				reverse = false;
			}
		}
		// In reverse, back drives the wheels backwards and forward brakes; for example, back 1
		// gives motorTorque −40 on each rear wheel.
		if (reverse)
		{
			motor = -1 * back;
			brake = forward;
		}
		else
		{
			motor = forward;
			brake = back;
		}
		if (brake > 0)
		{
			brakeRelease = false;
		}
		rearWheel1.motorTorque = motor_max * motor;
		rearWheel2.motorTorque = motor_max * motor;
		rearWheel1.brakeTorque = brake_max * brake;
		rearWheel2.brakeTorque = brake_max * brake;
		// Steering moves steerSpeed degrees per second: at 20 and a 0.02 s step that is 0.4 per
		// step, clamped to ±20. With no input it eases back, snapping to 0 once within one step.
		if (steer == 0 && frontWheel1.steerAngle != 0)
		{
			if (Mathf.Abs(frontWheel1.steerAngle) <= (steerSpeed * Time.deltaTime))
			{
				frontWheel1.steerAngle = 0;
			}
			else if (frontWheel1.steerAngle > 0)
			{
				frontWheel1.steerAngle = frontWheel1.steerAngle - (steerSpeed * Time.deltaTime);
			}
			else
			{
				frontWheel1.steerAngle = frontWheel1.steerAngle + (steerSpeed * Time.deltaTime);
			}
		}
		else
		{
			frontWheel1.steerAngle = frontWheel1.steerAngle + (steer * steerSpeed * Time.deltaTime);
			if (frontWheel1.steerAngle > steer_max)
			{
				frontWheel1.steerAngle = steer_max;
			}
			if (frontWheel1.steerAngle < -1 * steer_max)
			{
				frontWheel1.steerAngle = -1 * steer_max;
			}
		}
		frontWheel2.steerAngle = frontWheel1.steerAngle;
		var localEulerAngles = wheelFL.localEulerAngles;
		// The visible front wheels turn half the collider angle; the rear wheel transforms are not
		// touched here.
		localEulerAngles.y = frontWheel1.steerAngle / 2;
		wheelFL.localEulerAngles = localEulerAngles;
		localEulerAngles = wheelFR.localEulerAngles;
		localEulerAngles.y = frontWheel2.steerAngle / 2;
		wheelFR.localEulerAngles = localEulerAngles;
	}

	private bool inCar;
	public GameObject PlayerCamera;
	public GameObject CarCamera;
	private GameObject player;
	public WheelCollider rearWheel1;
	public WheelCollider rearWheel2;
	public WheelCollider frontWheel1;
	public WheelCollider frontWheel2;
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelRL;
	public Transform wheelRR;
	public int steer_max;
	public int motor_max;
	public int brake_max;
	public int steerSpeed;
	private int steer;
	private int forward;
	private int back;
	private bool brakeRelease;
	private int motor;
	private int brake;
	private bool reverse;
	private int speed;
}
