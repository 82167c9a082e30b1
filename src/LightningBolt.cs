/*
 * Draws a flickering bolt between this object and target by scattering a fixed set of legacy
 * particles along the line between them every frame.
 */
using UnityEngine;

public class LightningBolt : MonoBehaviour {
	public Transform target;
	public int zigs;
	private Particle[] particles;
	public float Timer = 0;
	private ParticleRenderer rend;
	private Transform player;
    private AudioSource electricSound;


	void  Start (){
		rend =  gameObject.GetComponent<ParticleRenderer>();
		// Clamping between 10 and 10 always sets zigs to 10, whatever the inspector holds.
		zigs =Mathf.Clamp(zigs, 10, 10); //Keeping zigs from breaking things
		particleEmitter.emit = false;    //Stop Particles from showing up on their own
		particleEmitter.Emit(zigs);      //Manually emit number we put into zigs float
		particles = particleEmitter.particles;//Init Particle Array with number of particles emmitted
		if(collider)//Keeps collider from blocking bolt
			collider.isTrigger = true;

	}
    void Update() {
 if(GameMind.PauseGame)
            return;
        if (rend.enabled == false) //If this is disabled don't even try to update.
            return;
        
        for (int i = 0; i < particles.Length; i++) { //For each particle, assign properties to keep them as a bolt between the objects


            // Each particle lands at a random point on the line, which makes the bolt shimmer.
            particles[i].position = Vector3.Lerp(transform.position, target.position, Random.Range(0.0f, 1.0f));


            // Resetting energy every frame keeps the particles from expiring while the bolt shows.
            particles[i].energy = 0.2f;

        }


        // The edited array is assigned back so the emitter uses the new positions.
        particleEmitter.particles = particles;
    }
}
