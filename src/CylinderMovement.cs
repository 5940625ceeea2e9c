/*
 * Each frame orbits this object around the cylinder at speed degrees per second and copies the
 * cylinder's z rotation into angle, which other scripts read through the static Instance.
 */
using UnityEngine;

public class CylinderMovement : MonoBehaviour {

	public float speed;
    public GameObject cylinder;
    public float angle;

    public static CylinderMovement Instance { get; private set; }

    void Start()
    {
        Instance = this;
    }

	// Update is called once per frame
	void Update () {
        angle = cylinder.transform.rotation.eulerAngles.z;
        this.transform.RotateAround(cylinder.transform.position, -Vector3.forward, Time.deltaTime * speed);
	}
}
