/*
 * At startup, spaces decorationCount props evenly around the cylinder, picking a forest, village
 * or montRoyal prop by chance for each one. Each prop is parented to the cylinder so it turns with
 * it.
 */
using UnityEngine;
using System;

public class DecorationGenerator : MonoBehaviour
{

    public int decorationCount;
    public GameObject cylinder;
    public float decorationRange;

    public GameObject village;
    public GameObject forest;
    public GameObject montRoyal;

    // Use this for initialization
    void Start()
    {
        // Angular step in radians for the position maths, while the rotation below uses the same
        // step in degrees: with 12 decorations, 2π/12 ≈ 0.524 rad and 360/12 = 30°.
        float angle = 360 * Mathf.Deg2Rad / decorationCount;

        for (int i = 0; i < decorationCount; i++)
        {
            GameObject decoration = new GameObject();

            // Range on ints excludes 100, so values 0–59 (60%) give a forest, 60–89 (30%) a
            // village and 90–99 (10%) montRoyal.
            int randomResult = UnityEngine.Random.Range(0, 100);

            if (randomResult < 60)
            {
                // Each prop type has its own radius (9, 7.4, 9.2), so each sits at its own
                // distance from the cylinder's centre.
                decoration = (GameObject)Instantiate(forest, getPosition(9f, angle * i, decorationRange), Quaternion.Euler(new Vector3(0, 0, (360f/decorationCount) * i)));
            }
            else if (randomResult >= 60 && randomResult < 90)
            {
                decoration = (GameObject)Instantiate(village, getPosition(7.4f, angle * i, decorationRange), Quaternion.Euler(new Vector3(0, 0, (360f/decorationCount) * i)));
            }
            else
            {
                decoration = (GameObject)Instantiate(montRoyal, getPosition(9.2f, angle * i, decorationRange), Quaternion.Euler(new Vector3(0, 0, (360f/decorationCount) * i)));
            }

            //Applique propriété à décoration
            decoration.transform.parent = cylinder.transform;

        }
    }

    private Vector3 getPosition(float radius, float angle, float range)
    {
        // Angle 0 gives the point straight above the centre, and larger angles move toward
        // negative x; this matches a positive z rotation, so each prop's up axis points away from
        // the cylinder.
        float x = cylinder.transform.position.x - radius * Mathf.Sin(angle);
        float y = cylinder.transform.position.y + radius * Mathf.Cos(angle);
        // Depth is drawn at random from −decorationRange to decorationRange.
        float z = UnityEngine.Random.Range(-decorationRange, decorationRange);
        return new Vector3(x, y, z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
