/*
 * Reads the chosen Stage at scene start to label the stage and scale the ground scroll speed and
 * its acceleration.
 */
using UnityEngine;

public class CruiserGameLogicsLoader : MonoBehaviour {
    public TextMesh mesh;
    public location Actor;
    public float SpeedCoeff = 0.25f;
	// Use this for initialization
	void Start () {
        var logics = (CruiserGameLogics)BSingleton<BGameLogics>.Instance.CustomLogicsInstance;
        mesh.text = "STAGE ";
        // Writes Stage + 1 marks: Stage 0 gives "STAGE I", Stage 2 gives "STAGE III".
        for (int i = -1; i < logics.Stage; i++)
        {
            mesh.text += "I";
        }
        // The factor is 1 + (Stage - 1) * SpeedCoeff: with 0.25, Stage 0 gives 0.75, Stage 1 gives
        // 1 and Stage 2 gives 1.25.
        Actor.locationSpeed = Actor.locationSpeed * (1f+(logics.Stage-1) * SpeedCoeff);
        Actor.acceleration = Actor.acceleration * (1f+(logics.Stage-1) * SpeedCoeff);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
