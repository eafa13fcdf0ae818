/*
 * Loads the scene named "Game" directly, without the load_scene event BEvents would log.
 */
using UnityEngine;

public class loader : MonoBehaviour {

    public void load()
    { 
        Application.LoadLevel("Game");
    }
}
