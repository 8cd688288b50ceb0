using UnityEngine;

public class Cube : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision other) {
		// Logs only the first contact point of each collision.
		Vector3 pointCollision = other.contacts [0].point;
		print (pointCollision);
	}
}
