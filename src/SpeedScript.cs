/*
 * Switches the manager's step interval between 0.03 and 0.2 seconds on each click, shows the
 * current choice, and keeps the button near the bottom-right of the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedScript : MonoBehaviour
{
    public bool isSpeed;
    public GameObject text;
    GameObject manager;

    // Use this for initialization
    void Start()
    {
        isSpeed = true;
        manager = GameObject.Find("GameManager");

        text.GetComponent<Text>().text = "Currently : \n 30ms";
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector3(Screen.width / 2 - 150, -Screen.height / 2 + 50, 0);
    }

    public void OnClick()
    {
        isSpeed = !isSpeed;

        if (isSpeed)
        {
            text.GetComponent<Text>().text = "Currently : \n 30ms";
            // duration is compared against the manager's accumulated frame time, so a smaller
            // value gives more generations per second.
            manager.GetComponent<StartUpScript>().duration = 0.03f;
        }
        else
        {
            text.GetComponent<Text>().text = "Currently : \n 200ms";
            manager.GetComponent<StartUpScript>().duration = 0.2f;
        }
    }
}
