using UnityEngine;

public class mobsMove : MonoBehaviour
{
    public float speed;

    location loc;

	// Use this for initialization
	void Start () 
    {
        // Requires an object named "Ground" with a location component.
        loc = GameObject.Find("Ground").GetComponent<location>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Copies the road speed each frame so obstacles move in step with the scrolling texture.
        speed = loc.locationSpeed;

        transform.Translate(Vector3.back * speed * Time.deltaTime);
        // Removes the object 9 s after this call.
        Destroy(gameObject, 9);
    }
}
