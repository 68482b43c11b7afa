using UnityEngine;

public class QuickScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The popup lives 1.9 seconds after Start and then destroys its whole GameObject.
		Invoke("DestroyScore", 1.9f);
	}
	
	void DestroyScore () {
		Destroy(this.gameObject);
	}
}
