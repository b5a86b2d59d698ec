/*
 * Switches the grid between a 30x30 layout and an 80-by-50 layout. It rebuilds the tiles on
 * StartUpScript with matching cell size, spacing and alignment, then pauses the simulation.
 */
using UnityEngine;
using UnityEngine.UI;

public class SizeScript : MonoBehaviour
{
    public bool isSmall;
    public GameObject text;
    GameObject manager;
    GameObject pausePlay;

    // Use this for initialization
    void Start()
    {
        isSmall = true;
        manager = GameObject.Find("GameManager");
        pausePlay = GameObject.Find("PausePlay");
        text.GetComponent<Text>().text = "Currently : \n 30x30";
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector3(Screen.width / 2 - 50, -Screen.height / 2 + 50, 0);
    }

    public void OnClick()
    {
        isSmall = !isSmall;

        if (isSmall)
        {
            text.GetComponent<Text>().text = "Currently : \n 30x30";
            // DestroyTiles must run before numberX and numberY change, because its loops use those
            // counts to index the current cubes array. Growing the counts first would index past
            // the array, and shrinking them first would leave tiles behind.
            manager.GetComponent<StartUpScript>().DestroyTiles();
            manager.GetComponent<StartUpScript>().numberX = 30;
            manager.GetComponent<StartUpScript>().numberY = 30;
            // Spacing is 0.1 larger than size on both axes, which leaves a gap between cells; with
            // alignX 43.6 the columns run from 2.82 - 43.6 = -40.78 to 84.6 - 43.6 = 41.0.
            manager.GetComponent<StartUpScript>().sizeX = 2.72f;
            manager.GetComponent<StartUpScript>().sizeY = 1.35f;
            manager.GetComponent<StartUpScript>().spacingX = 2.82f;
            manager.GetComponent<StartUpScript>().spacingY = 1.45f;
            manager.GetComponent<StartUpScript>().alignX = 43.6f;
            manager.GetComponent<StartUpScript>().alignY = 19.3f;
            manager.GetComponent<StartUpScript>().SetTiles();
        }
        else
        {
            text.GetComponent<Text>().text = "Currently : \n 50x80";
            manager.GetComponent<StartUpScript>().DestroyTiles();
            manager.GetComponent<StartUpScript>().numberX = 80;
            manager.GetComponent<StartUpScript>().numberY = 50;
            manager.GetComponent<StartUpScript>().sizeX = 0.96f;
            manager.GetComponent<StartUpScript>().sizeY = 0.76f;
            manager.GetComponent<StartUpScript>().spacingX = 1.06f;
            manager.GetComponent<StartUpScript>().spacingY = 0.86f;
            manager.GetComponent<StartUpScript>().alignX = 43.0f;
            manager.GetComponent<StartUpScript>().alignY = 19.0f;
            manager.GetComponent<StartUpScript>().SetTiles();
        }

        // Pausing lets the player paint a starting pattern on the new tiles, since CubeScript only
        // accepts mouse edits while paused.
        manager.GetComponent<StartUpScript>().isPaused = true;

    }
}
