/*
 * Lets the player enter or leave the car with the attack button within 3 units, swapping cameras,
 * the Player tag and the player's active state, and telling CamSrc. While occupied, Update moves
 * and turns the car, then recomputes speed and turnSpeed for the next frame.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {

    public float speed;
    public int maxSpeed=6;
    public float minSpeed=-0.5f;
    public float accelerationSpeed;
    public float turnSpeed;
    float fixtrnspd;
    public int maxSteerAngle=30; 
    bool inCar = false;
    public GameObject PlayerCamera;
    public GameObject CarCamera;
    GameObject player;
       
    void Update()
    {
        float disttoplayer;
        disttoplayer=Vector3.Distance(player.transform.position, transform.position);
        if ((!inCar)&&(BtnAtk1.atck==1)&&(!(disttoplayer>=3)))
        {
        // Clearing atck before the exit check stops the same press from leaving the car in this
        // frame.
        BtnAtk1.atck =0;   
        inCar = true;

        CamSrc.PlinCar=inCar;
        PlayerCamera.SetActiveRecursively(false);
        gameObject.tag="Player";
        CarCamera.SetActiveRecursively(true);
        CamSrc.whoToLookAt = gameObject.transform;
        player.gameObject.SetActiveRecursively(false);
        player.gameObject.active =false;
        player.transform.localPosition=
        new Vector3(-1.5f,2,0);
        CamSrc.refrsh=1;
        }

        

        
        if (inCar&&(BtnAtk1.atck==1))
        {
            BtnAtk1.atck =0;
            inCar = false;
            CamSrc.PlinCar=inCar;
            gameObject.tag="Untagged";
            player.gameObject.SetActiveRecursively(true);
            player.gameObject.active =true;
            player.transform.localPosition =
            new Vector3(transform.position.x-3,transform.position.y+0.5f,transform.position.z);
            PlayerCamera.SetActiveRecursively(true);
            CarCamera.SetActiveRecursively(false);
            CamSrc.refrsh=1;
            
            Vector3 rotation=player.transform.eulerAngles;
            rotation.y=transform.eulerAngles.y-0.3f;
            player.transform.eulerAngles=rotation;
            
        }

        if (inCar)
        {
        // Not scaled by frame time, so speed is in units per frame.
        transform.Translate(0, 0, speed);
        if (CamSrc.carlftrit==4) transform.Rotate(0, 1 * turnSpeed, 0);
        if (CamSrc.carlftrit==3) transform.Rotate(0, -1 * turnSpeed, 0);
        getMoveSpeed();
        getTurnSpeed();
        
        }
    }
	
	/// <summary>
	/// Finds the player by tag before the car can take that tag; fixtrnspd keeps the inspector turn
	/// speed as the base.
	/// </summary>
	void Start (){
		fixtrnspd=turnSpeed;
		
        player = GameObject.FindGameObjectWithTag("Player");
	}

    public virtual void getTurnSpeed (){
        // Later checks override earlier ones: above 0.1 gives base plus accel/4 (base 2, accel 4
        // gives 3), up to 0.1 gives 0.1, 0 gives 0, negative gives -1.
        if (!(accelerationSpeed>0.1f))turnSpeed=0.1f;
		if (accelerationSpeed==0)turnSpeed=0;
		if (!(accelerationSpeed>=0))turnSpeed=-1;
		if (!(accelerationSpeed<=0.1f))turnSpeed=fixtrnspd+(accelerationSpeed/4);
		
		
		return;
	}
	
    public virtual void getMoveSpeed (){
 
		// speed takes the value from before this update, so it lags accelerationSpeed by one
		// frame; carbtn 1 adds 0.028 per frame, 0 coasts down 0.114 and snaps to 0, 2 lowers
		// 0.018.
		speed = accelerationSpeed ;
		if ((CamSrc.carbtn==1)&&(!(speed>=maxSpeed))) accelerationSpeed+=0.02f*1.4f;
		
		if ((CamSrc.carbtn==0)&&(!(speed<=0))&&(!(accelerationSpeed<=0)))
		     {
				 accelerationSpeed-=0.114f;
				 if(!(accelerationSpeed>=0.114f))accelerationSpeed=0;
				 }
		
		if ((CamSrc.carbtn==2)&&(!(speed<=minSpeed))) accelerationSpeed-=0.018f;
		
		if ((CamSrc.carbtn==0)&&(!(speed>=0))&&(!(accelerationSpeed>=0)))
		     {
				 accelerationSpeed+=0.01f*1.4f;
				 if(!(accelerationSpeed<=0.01f*1.4f))accelerationSpeed=0;
				 }
		return;
	}
}
