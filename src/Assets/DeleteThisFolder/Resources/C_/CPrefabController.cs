/*
 * Static helpers that instantiate a prefab at a transform's position, rotated to match either that
 * transform or the prefab itself. The copy can then be reparented under that transform or under
 * its parent.
 */
using UnityEngine;

public class CPrefabController : MonoBehaviour
{	
	/* 親子関係なしでPrefabから複製する	mode引数で回転補正を決める	*/
	public static GameObject Clone( GameObject prefab, Transform parent, CloneMode mode = CloneMode.FollowParent )
	{
		Transform rotate;
		// KeepRotate uses the prefab's own rotation. Every other mode, including the default
		// FollowParent, uses the given transform's rotation.
		switch( mode )
		{
			case CloneMode.KeepRotate:
				rotate = prefab.transform;
				break;
			default:
				rotate = parent;
				break;
		}
		
		return Instantiate( prefab, parent.position, rotate.rotation ) as GameObject;
	}
	
	/* parentの子供としてプレハブを複製	mode引数で回転補正を決める	*/
	public static GameObject CloneAsChildren( GameObject prefab, Transform parent, CloneMode mode = CloneMode.FollowParent )
	{
		GameObject clone = Clone( prefab, parent, mode );
		
		// Setting parent after instantiation keeps the world position and rotation that Clone gave
		// the copy.
		clone.transform.parent = parent;
		
		return clone;
	}
	
	/* siblingの兄弟としてプレハブを複製	mode引数で回転補正を決める	*/
	public static GameObject CloneAsSibling( GameObject prefab, Transform sibling, CloneMode mode = CloneMode.FollowParent )
	{
		GameObject clone = Clone( prefab, sibling, mode );
		
		clone.transform.parent = sibling.parent;
		
		return clone;
	}
}
