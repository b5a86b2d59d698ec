/*
 * Toggles pause and play: its label follows the manager's isPaused every frame, and a click flips
 * that flag on the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseSlowPlayScript : MonoBehaviour
{
    public bool isPaused;
    public GameObject text;
    public GameObject manager;

    // Use this for initialization
    void Start()
    {
        isPaused = true;
        manager = GameObject.Find("GameManager");
        text.GetComponent<Text>().text = "Currently : \n Paused";
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector3(-Screen.width / 2 + 50, -Screen.height / 2 + 50, 0);

        // Read back every frame so that a pause set elsewhere, such as by a grid resize, shows in
        // the label.
        isPaused = manager.GetComponent<StartUpScript>().isPaused;

        if(isPaused)
        {
            text.GetComponent<Text>().text = "Currently : \n Paused";
        }
        else
        {
            text.GetComponent<Text>().text = "Currently : \n Playing";
        }
    }

    public void OnClick()
    {
        isPaused = !isPaused;
        // Written to the manager, which only advances generations while this flag is false.
        manager.GetComponent<StartUpScript>().isPaused = isPaused;
    }
}
