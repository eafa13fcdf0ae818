/*
 * Scrolls the ground texture each frame, easing its speed toward 10 so that stage scaling fades
 * over time.
 */
using UnityEngine;

public class location : MonoBehaviour
{
	public  Renderer rend;

    public float locationSpeed = 10f;
    public float acceleration = 0.05f;
    float offset;

	void Start () {

        rend = GetComponent<Renderer>();
    }
    
    void Update ()
    {
        // Speed moves toward 10 by acceleration per second; at 12.5 with acceleration 0.0625 it
        // returns to 10 in 40 seconds.
        locationSpeed = Mathf.MoveTowards(locationSpeed, 10f, acceleration * Time.deltaTime);
         
        offset += Time.deltaTime * locationSpeed;

        rend.material.mainTextureOffset = new Vector2(0f, offset);
    }
}
