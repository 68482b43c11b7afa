using UnityEngine;

public class AudioEffect : MonoBehaviour {

	private AudioSource audio;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		// Needs an AudioSource on the same object.
		audio = GetComponent<AudioSource>();
		audio.clip = clip;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		// The whole object goes once the clip ends.
		if(!audio.isPlaying)
			Destroy(gameObject);
	}
}
