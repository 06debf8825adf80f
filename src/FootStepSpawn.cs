/*
 * Spawns footstep particles while the player walks on the ground. CheckForInput sets startTimer
 * each frame, and while it is set the timer accumulates. Every 0.25 s a prefab chosen by
 * PlayerController's facing flags is spawned at stepSpawn.
 */
using UnityEngine;

public class FootStepSpawn : MonoBehaviour {

    public GameObject stepParticles;
    public GameObject stepParticles2;
    public GameObject stepSpawn;

    public bool startTimer;

    public Transform myObjective;


    private float stepTime;
    private float reSpawnTime = 0.25f;

    void Start () {
	
	}
	
	
	void Update ()
    {
        CheckForInput();

        if (startTimer)
        {
            stepTime += Time.deltaTime;

        }

        // stepTime is not reset when walking stops, so a partial count carries into the next walk.
        // If neither facing flag is set, nothing spawns and the timer keeps growing until one is
        // set.
        if (stepTime >= reSpawnTime)
        {

            if (PlayerController.isLookRight == true)
            {
                Instantiate(stepParticles, stepSpawn.transform.position, stepSpawn.transform.rotation);

                stepTime = 0;
            }
            else if(PlayerController.isLookLeft == true)
            {
                Instantiate(stepParticles2, stepSpawn.transform.position, stepSpawn.transform.rotation);

                stepTime = 0;
            }


        }
       
	}

    void CheckForInput()
    {
        if ((Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)) && AnimationScript1.grounded == true)
        {
            startTimer = true;
        }
        else
        {
            startTimer = false;
        }
    }

}
