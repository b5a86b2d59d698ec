/*
 * Represents one grid cell: it places and scales itself from values that StartUpScript sets before
 * its first frame, shows yellow when isAlive is 1, and can be painted with the mouse while paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class CubeScript : MonoBehaviour
{
    /// <summary>
    /// Stays 0 or 1 because StartUpScript adds these values together as neighbour counts.
    /// </summary>
    public int isAlive;
    public Material white;
    public Material yellow;

    List<GameObject> neighbours;

    public int aliveNeighbours;

    GameObject manager;

    public int posX;
    public int posY;

    public float sizeX;
    public float sizeY;
    public float spacingX;
    public float spacingY;
    public float alignX;
    public float alignY;

    // Use this for initialization
    void Start()
    {
        manager = GameObject.Find("GameManager");

        // For example, posX 1 with spacingX 2.82 and alignX 43.6 gives x = -40.78, and posX 30
        // gives 41.0.
        transform.position = new Vector3(posX * spacingX - alignX, posY * spacingY - alignY, 0);
        transform.localScale = new Vector3(sizeX, sizeY, 0.01f);
    }

    // Update is called once per frame
    void Update()
    {
        if (isAlive == 1)
        {
            GetComponent<MeshRenderer>().material = yellow;
        }
        else
        {
            GetComponent<MeshRenderer>().material = white;
        }
    }

    /// <summary>
    /// The left button makes the cell alive and the right button clears it, but both are ignored
    /// while the simulation is running.
    /// </summary>
    void OnMouseOver()
    {
        if (Input.GetMouseButton(0) && manager.GetComponent<StartUpScript>().isPaused)
        {
            isAlive = 1;
        }
        if (Input.GetMouseButton(1) && manager.GetComponent<StartUpScript>().isPaused)
        {
            isAlive = 0;
        }
    }
}
