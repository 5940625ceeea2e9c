/*
 * Builds a ring of obstacleCount random obstacles around the cylinder, each one a tree, a steeple
 * or a star parented to the cylinder, and counts the stars in collectibleCount. Start registers
 * the static Instance and records how many obstacles it built. Update compares that record with
 * obstacleCount. When another script changes obstacleCount, Update destroys the ring and calls
 * Start again to rebuild at the new size. The gameplay state uses this to fill the ring at round
 * start and to empty it by setting the count to zero.
 */
using UnityEngine;
using System;

public class ObstacleGenerator : MonoBehaviour
{

    public Vector3[] spawnLocations;
    public GameObject[] obstacles;
    public GameObject[] collectables;
    public GameObject cylinder;
    public int obstacleCount;
    public int collectibleCount;
    public float obstacleRange;

    public GameObject tree;
    public GameObject steeple;
    public GameObject star;

    /// <summary>
    /// Float copy of obstacleCount from the last build; any mismatch triggers the rebuild in
    /// Update.
    /// </summary>
    float builtObstacleCount;

    public static ObstacleGenerator Instance { get; private set; }

    // Use this for initialization
    void Start()
    {
        ObstacleGenerator.Instance = this;

        builtObstacleCount = obstacleCount;
        // With obstacleCount 0, this float division yields infinity instead of throwing, but the
        // loop then runs zero times, so clearing builds nothing.
        float angle = 360 * Mathf.Deg2Rad / obstacleCount;

        obstacles = new GameObject[obstacleCount];
        // Recounted on every build, so after a clear it is 0.
        collectibleCount = 0;

        for (int i = 0; i < obstacleCount; i++)
        {
            // Range on ints excludes 3, so each type has a one-in-three chance and the default
            // case is never reached.
            int res = UnityEngine.Random.Range(0, 3);

            switch (res)
            {
                case 0:
                    obstacles[i] = (GameObject)Instantiate(
                            tree,
                            getPosition(9f, angle * i, obstacleRange),
                            Quaternion.Euler(new Vector3(0, 0, (360f / obstacleCount) * i))
                        );
                    break;
                case 1:
                    obstacles[i] = (GameObject)Instantiate(
                            steeple,
                            getPosition(9f, angle * i, obstacleRange),
                            Quaternion.Euler(new Vector3(0, 0, (360f / obstacleCount) * i))
                        );
                    break;
                case 2:
                    obstacles[i] = (GameObject)Instantiate(
                            star,
                            getPosition(11f, angle * i,obstacleRange),
                            Quaternion.Euler(new Vector3(0, 0, (360f / obstacleCount) * i))
                        );
                    collectibleCount++;
                    break;
                default:
                    break;
            }
            obstacles[i].transform.parent = cylinder.transform;

        }
    }

    private Vector3 getPosition(float radius, float angle, float range)
    {
        float x = cylinder.transform.position.x - radius * Mathf.Sin(angle);
        float y = cylinder.transform.position.y + radius * Mathf.Cos(angle);
        float z = UnityEngine.Random.Range(-obstacleRange, obstacleRange);
        return new Vector3(x, y, z);
    }

    // Update is called once per frame
    void Update()
    {
        // Start resets builtObstacleCount, so a change rebuilds exactly once.
        if (builtObstacleCount != obstacleCount)
        {
            foreach (GameObject g in obstacles)
            {
                Destroy(g);
            }
            Start();
        }

    }
}
