// Stand-in for the colour grading plug-in: a camera behaviour to switch on and off.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour { }
