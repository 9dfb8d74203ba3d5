/*
 * Spawns the particle prefab chosen by index at a position, rotated 270 degrees about x; an
 * out-of-range type throws.
 */
using UnityEngine;

public class CParticleGenerator : MonoBehaviour {

	[SerializeField]GameObject[] prefParticle;

	int frame;
	
	public void GenerateParticle( int type,Vector3 pos )
	{
		Instantiate (prefParticle[type],pos,Quaternion.Euler(270,0,0));
	}
}
