/*
 * Picks one random colour from col and applies it to the first material of every body, then
 * removes itself.
 */
using UnityEngine;

public class random_color : MonoBehaviour
{
	
	public GameObject[] body;
	
	public Color[] col;
	
	void Start()
	{
		// Random.Range with integers excludes the maximum, so any index from 0 to col.Length-1 can
		// be chosen.
		Color col1 = col[Random.Range(0,col.Length)];
		for (int i=0; i< body.Length;i++)
		{
			
			Material colorMat = body[i].GetComponent<MeshRenderer>().materials[0];
			colorMat.color = col1;
			body[i].GetComponent<MeshRenderer>().materials[0] = colorMat;
			
		}
		
		Destroy(this);
	}
}
