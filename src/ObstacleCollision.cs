/*
 * Counts what this object runs into during a round. Trigger contacts with objects whose names
 * contain Sapin or Eglise tint them and count as collisions. Objects whose names contain
 * Etoile_collectible are destroyed and count as collectibles. Each contact type plays its own
 * sound from the manager's SoundEffectBehaviour. Other states read the counters through the static
 * Instance, and the gameplay state calls Clear at the start of each round.
 */
using UnityEngine;
using System;

public class ObstacleCollision : MonoBehaviour {

    public int Collisions;
    public int Collectibles;

    public void Clear()
    {
        Collectibles = Collisions = 0;
    }

    public static ObstacleCollision Instance { get; private set; }

    void Start()
    {
        ObstacleCollision.Instance = this;
    }
    

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter");

        var sound = GameStateManager.Instance.GetComponent<SoundEffectBehaviour>();

        // Names are matched by substring, so instantiated copies with suffixed names still match;
        // the first matching branch wins.
        if (other.gameObject.name.Contains("Sapin"))
        {
            Debug.Log("Sapin");
            var mesh = other.GetComponentInChildren<MeshRenderer>();
            mesh.materials[0].color = Color.green;

            sound.OnSapin();

            Collisions++;
        }
        else if (other.gameObject.name.Contains("Eglise"))
        {
            Debug.Log("Eglise");
            var mesh = other.GetComponentInChildren<MeshRenderer>();
            mesh.materials[0].color = Color.cyan;

            sound.OnClocher();

            Collisions++;
        }
        else if (other.gameObject.name.Contains("Etoile_collectible"))
        {
            Debug.Log("Etoile");
            Destroy(other.gameObject);


            sound.OnCollect();

            Collectibles++;
        }
    }
    void OnTriggerExit(Collider other)
    {
        Debug.Log("OnTriggerExit");
        var mesh = other.GetComponentInChildren<MeshRenderer>();
        mesh.materials[0].color = Color.white;
    }
}
