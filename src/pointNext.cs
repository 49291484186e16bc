/*
 * Holds NextPoint transforms and forPovor integers set in the inspector; its methods do nothing.
 */
using UnityEngine;

public class pointNext : MonoBehaviour {
	public Transform[] NextPoint;
	public int[] forPovor;
	void Start () {
	
	}
	
	void Update () {
	
	}
}
