/*
 * Spawns the base prefab and makes sure it carries a CObliqueProjector, adding one if missing and
 * keeping it in obliqueProjector for subclasses. Until Init is called on it, frameAdjustRate stays
 * zero, so the object stays at its start point.
 */
using UnityEngine;

public class CObliqueProjectorObjectGenerator : CObjectGenerator {

	protected CObliqueProjector obliqueProjector;

	public override GameObject Generate ()
	{
		var newObj = base.Generate ();
		// The assignment inside the condition stores the lookup result, and Unity's bool
		// conversion treats a missing component as false.
		if (!(obliqueProjector = newObj.GetComponent<CObliqueProjector>()))
		{
			newObj.AddComponent(typeof(CObliqueProjector));
			obliqueProjector = newObj.GetComponent<CObliqueProjector>();
		}
		return newObj;
	}

	public override GameObject Generate (Vector3 pos)
	{
		var newObj = base.Generate (pos);
		if (!(obliqueProjector = newObj.GetComponent<CObliqueProjector>()))
		{
			newObj.AddComponent(typeof(CObliqueProjector));
			obliqueProjector = newObj.GetComponent<CObliqueProjector>();
		}
		
		return newObj;
	}
}
