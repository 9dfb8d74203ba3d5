/*
 * Draws the target's material on this object at the fixed depth z = -20, converting the target's
 * position and scale through CScreen for that depth. StartRender copies the target's transform and
 * material and turns the renderer on. While following is on, Update and FixedUpdate keep copying
 * position, scale and rotation. FinishRender only hides it.
 */
using UnityEngine;

/*	指定したGameObjectのModelを描画する	*/
public class CRenderer : MonoBehaviour
{
	private const float Z = -20f;
	private GameObject target;
	
	private bool sequaciousFlg;
	
	// Use this for initialization
	void Start()
	{
		// Starting hidden keeps Update and FixedUpdate idle until StartRender has set target and
		// enabled the renderer.
		renderer.enabled = false;
		sequaciousFlg = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Zを引き止めながら座標、角度、スケールを引き継ぐ
		if( renderer.enabled && sequaciousFlg )
		{
			transform.localScale = CScreen.ReturnLooksLikeUnChangedScale( target.transform.localScale, target.transform.position.z, Z );
			transform.position = CScreen.ReturnUnchangedWorld( target.transform.position, Z );
			transform.rotation = target.transform.rotation;
		}
	}
	
	void FixedUpdate()
	{
		if( renderer.enabled && sequaciousFlg )
		{
			transform.position = CScreen.ReturnUnchangedWorld( target.transform.position, Z );
			transform.localScale = CScreen.ReturnLooksLikeUnChangedScale( target.transform.localScale, target.transform.position.z, Z );
			transform.rotation = target.transform.rotation;
		}
	}
	
	public void StartRender( GameObject obj, bool isSequacious )
	{
		target = obj;
		transform.localScale = CScreen.ReturnLooksLikeUnChangedScale( obj.transform.localScale, obj.transform.position.z, Z );
		transform.rotation = Quaternion.Euler( obj.transform.rotation.eulerAngles.x, obj.transform.rotation.eulerAngles.y, obj.transform.rotation.eulerAngles.z );
		transform.position = CScreen.ReturnUnchangedWorld( obj.transform.position, Z );
		
		//マテリアルをセット
		renderer.material = obj.renderer.material;
		
		renderer.enabled = true;
		
		// With isSequacious false, the copy stays where StartRender placed it and stops following
		// the target.
		sequaciousFlg = isSequacious;
	}
	
	public void FinishRender()
	{
		renderer.enabled = false;
	}
}
