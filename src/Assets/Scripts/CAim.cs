/*
 * Each Update copies target's x and y while keeping its own z, and it destroys itself once target
 * is gone.
 */
using UnityEngine;

// チュートリアルの照準：targetについていき、targetが消えたら消える
public class CAim : MonoBehaviour {

	public GameObject target;

	void Update () {
		if(!target)
		{
			Destroy(gameObject);
			return;
		}
		transform.position = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);
	}
}
