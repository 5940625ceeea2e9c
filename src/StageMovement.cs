using UnityEngine;

public class StageMovement : MonoBehaviour 
{
	public float speed;
	public GameObject cylinder;

	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update () 
	{
		// Orbits the cylinder's centre about the -Z axis, speed in degrees per second.
		transform.RotateAround(cylinder.transform.position,-Vector3.forward, Time.deltaTime * speed);
	}
}
