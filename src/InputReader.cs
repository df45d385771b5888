/*
 * Each frame, reads the CnControls joystick and buttons and forwards them by SendMessage to
 * controllerJS, as a movement vector, a randomly chosen punch variant and a cover state.
 */
using UnityEngine;
using CnControls;

public class InputReader : MonoBehaviour
{
    public GameObject controllerJS;

    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update ()
    {
        // Horizontal goes to x and Vertical to z, with y at 0, so movement stays on the ground
        // plane.
        controllerJS.SendMessage ("Move", new Vector3 (CnInputManager.GetAxis ("Horizontal"), 0, CnInputManager.GetAxis ("Vertical")));

        if (CnInputManager.GetButtonDown ("regular")) {
            // Each press picks one of the two variants with roughly even odds.
            if (Random.Range (0, 1.0f) > 0.5f) {
                controllerJS.SendMessage ("Regular1");
            } else {
                controllerJS.SendMessage ("Regular2");
            }
        }

        if (CnInputManager.GetButtonDown ("upper")) {
            if (Random.Range (0, 1.0f) > 0.5f) {
                controllerJS.SendMessage ("Upper1");
            } else {
                controllerJS.SendMessage ("Upper2");
            }
        }

        // Cover1 is sent every frame, true while held and false otherwise, so a release needs no
        // separate event.
        if (CnInputManager.GetButton ("cover")) {
            controllerJS.SendMessage ("Cover1", true);
        } else {
            controllerJS.SendMessage ("Cover1", false);
        }
    }
}
