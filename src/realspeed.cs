/*
 * Measures forward speed: velocity along transform.forward times 4.1, so 10 m/s gives 41 and
 * reversing gives a negative value.
 */
using UnityEngine;
public class realspeed : MonoBehaviour {
	public float Speed;
	public int spe;
	private Rigidbody SKRrigidbody;

	void Start() {
		SKRrigidbody = gameObject.GetComponent<Rigidbody>();
	}

	void FixedUpdate () {
		Speed = Vector3.Dot(SKRrigidbody.velocity, transform.forward) * 4.1f; 
	}
	void Update () {
		spe = Mathf.RoundToInt(Speed); 
	}
}
