/*
 * Turns held left and right touch buttons into a smoothed axis in the range -1 to 1 and feeds it
 * to the Hero each frame.
 */
using UnityEngine;

public class MobileInput : MonoBehaviour {

    public Hero Controlled;
    public float Sens = 1f;
    float axis;
    bool left;
    bool right;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (left)
            axis -= Sens * Time.deltaTime;
        if (right)
            axis += Sens * Time.deltaTime;

        // With Sens 1 a held button takes one second to go from 0 to full deflection.
        axis = Mathf.Clamp(axis, -1, 1);

        Controlled.MobileHorizontalAxis = axis;
	}

    /// <summary>
    /// Reversing direction drops the axis to zero first, so turning starts at once instead of
    /// ramping back through the old side.
    /// </summary>
    public void Left()
    {
        if (axis > 0)
            axis = 0;
        left = true;
        right = false;
    }

    public void Right()
    {
        if (axis < 0)
        axis = 0;
        left = false;
        right = true;
    }

    public void Stop()
    {
        axis = 0;
        left = false;
        right = false;
    }
}
