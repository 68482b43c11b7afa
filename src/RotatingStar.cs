/*
 * Spins its object about its local Z axis at speed degrees per second, reversing the turn when
 * direction is false.
 */
using UnityEngine;

public class RotatingStar : MonoBehaviour {

	public float speed = 100f;
	public bool direction = true;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(direction){
			transform.Rotate(Vector3.forward * Time.deltaTime * speed);
		}
		else{
			transform.Rotate(-Vector3.forward * Time.deltaTime * speed);
		}
	}
}
