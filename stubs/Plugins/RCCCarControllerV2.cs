// Stand-in for the car controller plug-in: the settings the scripts set and read, no driving.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool isAI;
	public bool canControl = true;
	public bool steeringWheelControl, useAccelerometerForSteer;
	public float engineTorque, maxspeed;
	public Texture2D steeringWheelTexture;
}
