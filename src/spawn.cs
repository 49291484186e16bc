using UnityEngine;

/// <summary>
/// Keeps a copy of the chosen car standing at this transform.
/// </summary>
public class spawn : MonoBehaviour {
	public static int numbcar;
	public GameObject[] cars;
	GameObject car;
	int shown = -1;
	void Update () {
		if(numbcar != shown){
			if(car != null){
				Destroy(car);
			}
			car = Instantiate(cars[numbcar], transform.position, transform.rotation) as GameObject;
			shown = numbcar;
		}
	}
}
