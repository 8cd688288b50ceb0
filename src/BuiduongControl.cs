using UnityEngine;

public class BuiduongControl : MonoBehaviour {
	private GameObject moto;
	// Use this for initialization
	void Start () {
		moto 		= GameObject.Find("Motorcycle");
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this object offset from the bike: 0.2 right, 1 below, 2 behind in z.
		transform.position 	= new Vector3(moto.transform.position.x+0.2f,moto.transform.position.y - 1,moto.transform.position.z + 2);
	}
}
