/*
 * Replaces every object tagged stolb with a copy of a at the same position and rotation.
 */
using UnityEngine;

public class remake : MonoBehaviour {

	public GameObject a;
	void Start () {
		// Retagging and immediate destruction stop the same object from being found again, and the
		// loop ends when no stolb remains.
		for( GameObject b = GameObject.FindGameObjectWithTag ("stolb"); b != null; b = GameObject.FindGameObjectWithTag ("stolb")) {
			
			Instantiate(a, b.transform.position, b.transform.rotation);
			b.tag = "AI";
			DestroyImmediate(b.gameObject);
		}
	}

	void Update () {


	}
}
