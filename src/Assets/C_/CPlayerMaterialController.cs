/*
 * At Awake, fills a static array that every script shares with 19 Resources materials named "0" to
 * "18".
 */
using UnityEngine;

public class CPlayerMaterialController : MonoBehaviour
{
	public static Material[] playerMaterial = new Material[19];

	void Awake()
	{
		for( int i = 0; i < playerMaterial.Length; i++ )
		{
			playerMaterial[i] = ( Material )Resources.Load( i.ToString() );
		}
	}
}
