using UnityEngine;

/// <summary>
/// Holds a camera reference only; Start and Update do nothing yet.
/// </summary>
public class CameraResizeScript : MonoBehaviour
{
    public GameObject camera;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
