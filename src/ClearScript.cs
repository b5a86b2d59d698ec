/*
 * Rebuilds the grid from a UI button, using the StartUpScript found on the GameManager object, and
 * keeps the button placed relative to the screen size every frame.
 */
using UnityEngine;

public class ClearScript : MonoBehaviour
{
    GameObject manager;

    // Use this for initialization
    void Start()
    {
        manager = GameObject.Find("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector3(-Screen.width / 2 + 150, -Screen.height / 2 + 50, 0);
    }

    public void OnClick()
    {
        if (Input.GetMouseButton(1))
        {
            // The old tiles are destroyed first, so the cubes that SetTiles creates do not sit on
            // top of them.
            manager.GetComponent<StartUpScript>().DestroyTiles();
            manager.GetComponent<StartUpScript>().SetTiles();
        }
        else
        {
            manager.GetComponent<StartUpScript>().DestroyTiles();
            manager.GetComponent<StartUpScript>().SetTiles();
        }
    }
}
