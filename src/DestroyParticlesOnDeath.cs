/*
 * Each frame checks whether the particle system has finished, then returns the object to the pool
 * assigned at Awake, or otherwise destroys it.
 */
using UnityEngine;

public class DestroyParticlesOnDeath : MonoBehaviour
{
	[SerializeField] ParticleSystem particles = null;
	[SerializeField] Poolable cPoolable = null;

	bool usePoolable = false;

	private void Awake()
	{
		if(cPoolable != null)
        {
			usePoolable = true;
        }
	}

	void Update()
    {
		if(particles.IsAlive() == false)
        {
			if(usePoolable)
            {
				cPoolable.ReturnToPool();
            }
			else
            {
				Destroy(gameObject);
            }
        }
    }
}
