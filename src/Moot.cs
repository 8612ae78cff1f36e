/*
 * Sinks a dying object into the ground once StartTime is called, then turns off its collider and
 * its own updates after squishTime seconds.
 */
using UnityEngine;

public class Moot : MonoBehaviour
{

    private float startTime;
    private bool started = false;

    private float squishTime = 1.5f;

    // Use this for initialization
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    public void StartTime()
    {
        startTime = Time.realtimeSinceStartup;
        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (started)
        {
            // The step per frame grows with the time elapsed, for example 0.005 units per frame at
            // 0.75 seconds, so the total sink depends on frame rate.
            transform.position += new Vector3(0, -.01f*(Time.realtimeSinceStartup - startTime)/squishTime, 0);
            if (Time.realtimeSinceStartup > startTime + squishTime)
            {
                collider.enabled = false;
                this.enabled = false;
            }
        }
    }
}
