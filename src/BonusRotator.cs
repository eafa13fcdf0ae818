using UnityEngine;

public class BonusRotator : MonoBehaviour {

    public float speedRotate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rotates speedRotate degrees every frame, so the spin rate follows the frame rate.
        transform.Rotate(Vector3.up, speedRotate);
	}
}
