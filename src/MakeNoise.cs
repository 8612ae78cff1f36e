/*
 * Acts as a noise source. It collects the Enemy and Human tagged objects once at Start. Noise then
 * tells each one that is close and loud enough, through its Zombie or Human addSense.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeNoise : MonoBehaviour {
    private List<GameObject> enemies;
    private Zombie zom;
    private Human hum;

	// Use this for initialization
	void Start () {
        // The list is built only once, so enemies or humans spawned later never hear noises.
        enemies = new List<GameObject>();
        GameObject[] zombieObjects = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] humanObjects = GameObject.FindGameObjectsWithTag("Human");
        foreach (GameObject n in zombieObjects)
        {
            enemies.Add(n);
        }
        foreach (GameObject n in humanObjects)
        {
            enemies.Add(n);
        }
	}
    /// <summary>
    /// The parameter transform is the noise origin and hides the component's own transform, which
    /// is why base.transform is used to skip the object making the noise.
    /// </summary>
    public void Noise(Transform transform, float intensity)
    {
        foreach(GameObject n in enemies)
        {
            if (n.transform != base.transform)
            {
                zom = null;
                hum = null;
                float distance = Vector3.Distance(transform.position, n.transform.position);
                if (distance < 30)
                {
                    // When an object has both components, the Zombie is used.
                    if (n.GetComponent(typeof(Zombie)))
                    {
                        zom = (Zombie)n.transform.GetComponent(typeof(Zombie));
                    }
                    else if (n.GetComponent(typeof(Human)))
                    {
                        hum = (Human)n.transform.GetComponent(typeof(Human));
                    }
                    // Example: intensity 600 gives loudness 60 at distance 10, which is heard, and
                    // 24 at distance 25, which is not; at distance 0 the float division gives
                    // infinity, which is heard.
                    float loudness = intensity / distance;
                    if (loudness > 30)
                    {
                        if (zom != null)
                        {
                            zom.addSense(transform, 1, loudness);
                        }
                        else if (hum != null)
                        {
                            hum.addSense(transform, 1, loudness);
                        }
                    }
                }
            }
        }
    }

	// Update is called once per frame
	void Update () {
	}
}
