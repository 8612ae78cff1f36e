/*
 * Gathers the Enemy, Door and Window tagged objects in the scene into public lists when it starts.
 * The Add methods let other code append entries later.
 */
using UnityEngine;
using System.Collections.Generic;

public class Targetting : MonoBehaviour {
    public List<GameObject> targets;
    public List<GameObject> doors;
    public List<GameObject> windows;
    private Transform selectedTarget;
	
	// Use this for initialization
	void Start () {
        // targets and doors are replaced with new lists here, but windows is not reassigned, so
        // window entries are appended to whatever list that field already holds.
        targets = new List<GameObject>();
        doors = new List<GameObject>();
        AddAllEnemies();
        AddAllDoors();
        AddAllWindows();
	}
	/// <summary>
	/// Appends without checking, so calling this again adds each enemy a second time.
	/// </summary>
	public void AddAllEnemies () {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in gos)
        {
            AddTarget(enemy);
        }
    }
    public void AddAllDoors()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Door");
        foreach (GameObject door in gos)
        {
            AddDoor(door);
        }
    }
    public void AddAllWindows()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Window");
        foreach (GameObject window in gos)
        {
            AddWindow(window);
        }
    }
    public void AddTarget(GameObject enemy)
    {
        targets.Add(enemy);
    }
    public void AddDoor(GameObject door)
    {
        doors.Add(door);
    }
    public void AddWindow(GameObject window)
    {
        windows.Add(window);
    }

	// Update is called once per frame
	void Update () {
	}
}
