using UnityEngine;

public class DestroyParticles : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Requires a particle system; the object goes once it stops.
		if (!particleSystem.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
