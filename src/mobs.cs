/*
 * Spawns obstacles and coins at one point, one object each time the timer passes its threshold,
 * picked at random among three prefabs.
 */
using UnityEngine;

public class mobs : MonoBehaviour
{
    public GameObject spawn;
    public GameObject mob_01;
    public GameObject mob_02;
    public GameObject coin;
    public float respawnTimer;
    float randomizer;

	// Use this for initialization
	void Start ()
    {

    }
	// Update is called once per frame
	void Update ()
    {
        // The timer grows at half real speed, so the 1.2 threshold means a spawn about every 2.4
        // seconds.
        respawnTimer += Time.deltaTime/2f;

        // The integer overload excludes the maximum, giving 1, 2 or 3, so exactly one branch fires
        // once the timer passes the threshold, each with equal chance.
        randomizer = Random.Range(1, 4);


        if (respawnTimer > 1.2f && randomizer == 1)
        {
            Instantiate(mob_01, spawn.transform.position, Quaternion.identity);
            respawnTimer = 0;
           
        }

        if (respawnTimer > 1.2f && randomizer == 2)
        {
            Instantiate(mob_02, spawn.transform.position, Quaternion.identity);
            respawnTimer = 0;
        }

        if (respawnTimer > 1.2f && randomizer == 3)
        {
            Instantiate(coin, spawn.transform.position, Quaternion.identity);
            respawnTimer = 0;
        }

    }
}
