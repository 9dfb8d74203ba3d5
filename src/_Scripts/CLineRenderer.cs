/*
 * Each update redraws a two-point line from the fixed point (0, 15, 0) to the player's world
 * position, with both ends as wide as CRubber reports. Start fetches the LineRenderer and CRubber
 * from this object. VerticesList starts empty and this class only exposes it.
 */
using System.Collections.Generic;
using UnityEngine;

//ゴムじゃないときは使わないので、使わないときは消しておく
public class CLineRenderer : MonoBehaviour {
	List<Vector3> verticesList;
	LineRenderer lineRenderer;
	CRubber rubber; 
	private GameObject _player;
	// Use this for initialization
	void Start () {
		verticesList = new List<Vector3> ();
		lineRenderer = GetComponent<LineRenderer> ();
		rubber = GetComponent<CRubber> ();
	}
	
	// Update is called once per frame
	void Update () {
		lineRenderer.SetVertexCount (2);
		lineRenderer.SetPosition (0, new Vector3(0,15.0f,0));
		lineRenderer.SetPosition (1, player.transform.position);
		lineRenderer.SetWidth (rubber.getRubberWidth(), rubber.getRubberWidth());
	}

	//CRubberクラスからVerticesList変数を取得するためのプロパティ
	public List<Vector3> VerticesList{
		get{
			return verticesList;
		}
	}

	private GameObject player{
		get{
			// A destroyed or missing player converts to false, so it is looked up again.
			if (_player == false) {
				_player = GameObject.Find ("player");
			}
			return _player;
		}
	}

}
