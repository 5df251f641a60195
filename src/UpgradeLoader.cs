/*
 * Applies stored upgrades for the current car when it starts. The steering mode and the engine,
 * speed and fuel levels are read from SecPlayerPrefs and turned into settings on this object's car
 * controller and on the Manager found by tag. Each upgrade key is a prefix plus the stored CarID,
 * and each level from 1 to 7 maps to a fixed value.
 */
using UnityEngine;

using UnityEngine.UI;


public class UpgradeLoader : MonoBehaviour {
	public RCCCarControllerV2 vc;

	void Start () 
	
	{

		vc = GetComponent <RCCCarControllerV2>();

		// An object tagged Manager with a Manager component must exist in the scene when this
		// runs.
		Manager  man = GameObject.FindGameObjectWithTag("Manager").GetComponent<Manager>();

		// With CarID 2 this reads "Engine2"; the "Speed" and "Fual" keys follow the same pattern.
		int engineLevel = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Engine" + SecPlayerPrefs.SecurePlayerPrefs.GetInt ("CarID")); 

		int speedLevel = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Speed" + SecPlayerPrefs.SecurePlayerPrefs.GetInt ("CarID")); 

		int fuelLevel = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Fual" + SecPlayerPrefs.SecurePlayerPrefs.GetInt ("CarID")); 



		// Steer 1 enables steeringWheelControl, 3 enables accelerometer steering and 2 disables
		// both. Any other value keeps the controller's own settings.
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Steer") == 2) 
		{

			vc.steeringWheelControl = false;
			vc.useAccelerometerForSteer = false;
		}
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Steer") == 1) 
		{

			vc.steeringWheelControl = true;
			vc.useAccelerometerForSteer = false;
		}
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt ("Steer") == 3) 
		{

			vc.steeringWheelControl = false;
			vc.useAccelerometerForSteer = true;
		}

		// Levels outside 1 to 7, such as 0, leave the controller's torque unchanged; level 4, for
		// example, gives 3400.
		switch(engineLevel)
		{
			
		case 1:
			
			vc.engineTorque	= 2500f;
			
			break;
			
		case 2:
			
			vc.engineTorque	= 2700f;
			
			break;
			
		case 3:
			
			vc.engineTorque	= 3000f;
			
			break;
			
		case 4:
			
			vc.engineTorque	= 3400f;
			
			break;
			
		case 5:
			
			vc.engineTorque	= 3700f;
			
			break;
			
		case 6:
			
			vc.engineTorque	= 4000f;
			
			break;
			
		case 7:
			
			vc.engineTorque	= 4300f;
			
			break;

		}
		
		// Top speed rises by 10 from 120 to 170 for levels 1 to 6, then jumps to 190 at level 7.
		switch(speedLevel)
		{

		case 1:
			
			vc.maxspeed				= 120f;

			break;

		case 2:

			vc.maxspeed				=130f;

			break;

		case 3:

			vc.maxspeed				= 140;

			break;

		case 4:

			vc.maxspeed				=150f;

			break;

		case 5:
			
			vc.maxspeed				= 160f;

			break;

		case 6:

			vc.maxspeed				= 170f;

			break;

		case 7:

			vc.maxspeed				= 190f;
			
			break;
			
		}
		

		// Fuel level sets the Manager's timeVal, from 0.17 at level 1 up to 0.37 at level 7; other
		// levels leave it unchanged.
		switch(fuelLevel)
		{
		
		case 1:
			
			man.timeVal				= 0.17f;

			break;

		case 2:

			man.timeVal				= 0.2f;
			
			break;
			
		case 3:
			
			man.timeVal				= 0.23f;
				
			break;

		case 4:

			man.timeVal				= 0.27f;

			break;

		case 5:

			man.timeVal				= 0.3f;
			
			break;

		case 6:

			man.timeVal				= 0.34f;
			
			break;

		case 7:

			man.timeVal				= 0.37f;

			break;
			
		}

		
		
	}
	


}
