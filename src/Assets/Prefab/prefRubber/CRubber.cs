/*
 * Builds a chain of rubber-piece bodies that hangs from the object named "mainNail", links the
 * pieces with SpringJoints and welds the "player" to the last piece, then redraws the chain every
 * frame. Start finds the scene objects and calls CreateRubber. Update passes piece positions
 * through CCatmullRomSpline into CLineRenderer's VerticesList, or draws a two-point line when
 * straightRubberFlg is set. removeTension and addTension switch every spring between a stiff
 * setting and a softer one. getRubberWidth turns the current stretch into a width that narrows
 * once the chain is longer than naturalLength.
 */
using System.Collections.Generic;
using UnityEngine;

public class CRubber : MonoBehaviour {
	[SerializeField]
	private GameObject 	rubberPiecePrefab;
	[SerializeField]
	private int 		rubberNum = 8;
	[SerializeField]
	private bool		straightRubberFlg;
	
	
	[SerializeField]
	private float 			naturalWidth;
	private float 			_naturalLength;
	
	private GameObject 		player;
	private GameObject 		mainNail;

	private List<GameObject> rubberList;
	private List<SpringJoint> springList;

	/// <summary>
	/// Local y scale of a piece, read from the most recently instantiated one; it is the spacing
	/// used when the pieces are laid out.
	/// </summary>
	private float rubberpieceHeight;

	private CCatmullRomSpline catmullRomSpline;
	private CLineRenderer lineRenderer;

	private void Start()
	{
		rubberList = new List<GameObject>();
		springList = new List<SpringJoint>();

		mainNail = GameObject.Find("mainNail");
		// Puts the nail's render object at the nail's x and y at z -1; the player is later placed
		// at z -2.
		GameObject.Find("mainNailRenderer").transform.position = new Vector3(mainNail.transform.position.x, 
		                                                                     mainNail.transform.position.y,
		                                                                     -1f);
		player = GameObject.Find("player");
		
		catmullRomSpline = GetComponent<CCatmullRomSpline>();
		lineRenderer = GetComponent<CLineRenderer>();

		// CreateRubber needs mainNail and player to be found first, because it lays the pieces out
		// from the nail and joins the player to them.
		CreateRubber ();
	}

	private void Update()
	{
		ComplementRubber ();
	}

	//ゴムを生成
	public void CreateRubber()
	{
		// Stacks the pieces straight down from the bottom of the nail, one piece height apart.
		// Example: a nail at y 0 with y scale 1 and pieces of height 0.5 gives pieces at -0.5,
		// -1.0 and so on down to -4.0 for 8 pieces.
		for(int i=0; i<rubberNum; ++i)
		{
			GameObject rubber = (GameObject)Instantiate(rubberPiecePrefab, mainNail.transform.localPosition, Quaternion.identity);
			rubberpieceHeight = rubber.transform.localScale.y;
			rubber.transform.localPosition = new Vector3(mainNail.transform.localPosition.x, 
			                                             mainNail.transform.localPosition.y - 
			                                             				mainNail.transform.localScale.y * 0.5f - rubber.transform.localScale.y * i, 
			                                                            mainNail.transform.localPosition.z);

			SpringJoint spring = rubber.AddComponent<SpringJoint>();
			// The first spring hangs from the nail's rigidbody and each later spring from the
			// previous piece, so list order is chain order from nail to player.
			if(i == 0)
			{
				spring.connectedBody = mainNail.rigidbody;
			}
			else
			{
				spring.connectedBody = rubberList[i-1].rigidbody;
			}
			
			
			rubberList.Add(rubber);
			springList.Add(spring);
		}
		
		// The player sits one piece height below the last piece, at -4.5 in the example above, and
		// a FixedJoint welds it to that piece.
		player.transform.localPosition = new Vector3(mainNail.transform.localPosition.x,
		                                             rubberList[rubberNum-1].transform.localPosition.y - rubberpieceHeight,
		                                             -2f);

		FixedJoint joint  = player.AddComponent<FixedJoint>();
		joint.connectedBody = rubberList[rubberNum-1].rigidbody;

		// The springs start in the stiff setting so the chain keeps the shape it was built in.
		removeTension ();

		// Rest length of the whole chain; 8 pieces of height 0.5 give 4.
		naturalLength = rubberpieceHeight * rubberNum;
	}

	//ゴムを消去
	public void DestroyRubber()
	{
		// Clearing both lists lets a later CreateRubber rebuild from index 0, because it reads
		// rubberList[i-1] and rubberList[rubberNum-1].
		for(int i=0; i<rubberList.Count; ++i)
		{
			Destroy(rubberList[i]);
		}
		for(int i=0; i<springList.Count; ++i)
		{
			Destroy(springList[i]);
		}
		rubberList.Clear();
		springList.Clear();
	}

	//ゴムを補完
	private void ComplementRubber()
	{
		// The vertex list is rebuilt from scratch every frame.
		lineRenderer.VerticesList.Clear();
		
		if(straightRubberFlg)
		{
			// Pushes the line end past the player centre, along the nail-to-player direction, by
			// 0.2 of the player's y scale. For a player of scale 1 directly below the nail, the
			// end lands 0.2 lower.
			Vector2 tmpVec = new Vector2(player.transform.position.x - mainNail.transform.position.x,
			                             player.transform.position.y - mainNail.transform.position.y);
			tmpVec.Normalize();
			tmpVec *= player.transform.localScale.y * 0.2f;

			Vector2[] tmp = new Vector2[2];
			tmp[0] = new Vector2(mainNail.transform.position.x, mainNail.transform.position.y);
			tmp[1] = new Vector2(player.transform.position.x + tmpVec.x, player.transform.position.y + tmpVec.y);
			for(int i=0; i<tmp.Length; ++i)
			{
				lineRenderer.VerticesList.Add(tmp[i]);
			}
		}
		else
		{
		
			// Curved mode needs at least two pieces. Each CatmullRom call takes four control
			// points, and the points it returns are appended in order. This first segment repeats
			// the nail as the first control point because nothing lies before it.
			Vector2[] tmp = new Vector2[GetComponent<CCatmullRomSpline>().vertexNum];
			
			tmp = catmullRomSpline.CatmullRom(new Vector2(mainNail.transform.position.x, mainNail.transform.position.y),
			                                   				new Vector2(mainNail.transform.position.x, mainNail.transform.position.y),
			                                   					new Vector2(rubberList[0].transform.position.x, rubberList[0].transform.position.y),
			                                   					 	new Vector2(rubberList[1].transform.position.x, rubberList[1].transform.position.y));	
			for(int i=0; i<tmp.Length; ++i)
			{
				lineRenderer.VerticesList.Add(tmp[i]);
			}
			  
			// Middle segments slide a window of four points along nail, pieces and player. With 8
			// pieces, k runs from 0 to 5: the nail is the first point at k 0 and the player is the
			// last point at k 5. With exactly three pieces, k 0 is also the last index, and the
			// nail branch is the one taken.
			for(int k=0; k<rubberList.Count-2; ++k)
			{
				Vector2[] tmp2 = new Vector2[GetComponent<CCatmullRomSpline>().vertexNum];
				
				if(k == 0)
				{
					tmp2 = catmullRomSpline.CatmullRom(new Vector2(mainNail.transform.position.x, mainNail.transform.position.y),
					                                                new Vector2(rubberList[k].transform.position.x, rubberList[k].transform.position.y),
					                                                 	new Vector2(rubberList[k+1].transform.position.x, rubberList[k+1].transform.position.y),
					                                                  		new Vector2(rubberList[k+2].transform.position.x, rubberList[k+2].transform.position.y));
				}
				else if(k == rubberList.Count-3)
				{
					tmp2 = catmullRomSpline.CatmullRom(new Vector2(rubberList[k].transform.position.x, rubberList[k].transform.position.y),
					                                                new Vector2(rubberList[k+1].transform.position.x, rubberList[k+1].transform.position.y),
					                                            		new Vector2(rubberList[k+2].transform.position.x, rubberList[k+2].transform.position.y),
					                                                    	new Vector2(player.transform.position.x, player.transform.position.y));
				}
				else
				{
					tmp2 = catmullRomSpline.CatmullRom(new Vector2(rubberList[k].transform.position.x, rubberList[k].transform.position.y),
					                                   		new Vector2(rubberList[k+1].transform.position.x, rubberList[k+1].transform.position.y),
					                                        	new Vector2(rubberList[k+2].transform.position.x, rubberList[k+2].transform.position.y),
					                                        		new Vector2(rubberList[k+3].transform.position.x, rubberList[k+3].transform.position.y));
				}
				
				for(int i=0; i<tmp2.Length; ++i)
				{
					lineRenderer.VerticesList.Add(tmp2[i]);
				}
			}

			// The closing segment runs from the last two pieces to the extended end point, which
			// is passed twice because no point lies beyond it.
			Vector2 tmpVec = new Vector2(player.transform.position.x - mainNail.transform.position.x,
			                             player.transform.position.y - mainNail.transform.position.y);
			tmpVec.Normalize();
			tmpVec *= player.transform.localScale.y * 0.2f;
			Vector2[] tmp2_ = new Vector2[GetComponent<CCatmullRomSpline>().vertexNum];

			tmp2_ = catmullRomSpline.CatmullRom(new Vector2(rubberList[rubberList.Count-2].transform.position.x, rubberList[rubberList.Count-2].transform.position.y),
			                                   				new Vector2(rubberList[rubberList.Count-1].transform.position.x, rubberList[rubberList.Count-1].transform.position.y),
			                                   					new Vector2(player.transform.position.x + tmpVec.x, player.transform.position.y + tmpVec.y),
			                                   					 	new Vector2(player.transform.position.x + tmpVec.x, player.transform.position.y + tmpVec.y));
			for(int i=0; i<tmp.Length; ++i)
			{
				lineRenderer.VerticesList.Add(tmp2_[i]);
			}
		}
	}

	//ゴムの物理的長さを取得
	private float getRubberLength()
	{
		// Sums straight xy distances: nail to first piece, each piece to the next, and last piece
		// to player. For the chain as built in the example this gives 0.5 + 7 × 0.5 + 0.5 = 4.5.
		float tmpLength = 0f;

		if(straightRubberFlg)
		{
			tmpLength = new Vector2(mainNail.transform.position.x - player.transform.position.x,
			                        mainNail.transform.position.y - player.transform.position.y).magnitude;
			return tmpLength;
		}
		
		for(int i=0; i<rubberNum; ++i)
		{
			if(i == 0)
			{
				Vector2 tmp = new Vector2(mainNail.transform.position.x - rubberList[0].transform.position.x,
				                          mainNail.transform.position.y - rubberList[0].transform.position.y);
				tmpLength += tmp.magnitude;
			}
			if(i != rubberNum-1)
			{
				Vector2 tmp = new Vector2(rubberList[i].transform.position.x - rubberList[i+1].transform.position.x,
				                          rubberList[i].transform.position.y - rubberList[i+1].transform.position.y);
				tmpLength += tmp.magnitude;
			}
			else
			{
				Vector2 tmp = new Vector2(rubberList[i].transform.position.x - player.transform.position.x,
				                          rubberList[i].transform.position.y - player.transform.position.y);
				tmpLength += tmp.magnitude;
			}
		}

		return tmpLength;
	}

	//引力Width決定
	public float getRubberWidth()
	{
		float length = getRubberLength();

		float spRubberWidth = 0f;
		// Up to naturalLength the width stays at naturalWidth. Beyond it the width shrinks in
		// inverse proportion, so a length of 8 against a naturalLength of 4 gives half of
		// naturalWidth. A length of zero takes the first branch, so no division by zero happens.
		if(length <= naturalLength)
		{
			spRubberWidth = naturalWidth;
		}
		else
		{
			spRubberWidth = naturalWidth * naturalLength / length;
		}

		return spRubberWidth;
	}

	//引力の調整(ゴムの長さではない)
	private void adjustTension()
	{
		// The dot product of the unit direction toward the nail and the unit velocity is the
		// cosine of the angle between them. Moving toward the nail sets very stiff springs, and
		// moving away sets weak ones. A zero velocity normalizes to a zero vector, giving 0, which
		// also counts as stiff.
		Vector2 tmp1 = new Vector2(mainNail.transform.position.x - player.transform.position.x, mainNail.transform.position.y - player.transform.position.y).normalized;
		Vector2 tmp2 = new Vector2(player.rigidbody.velocity.x, player.rigidbody.velocity.y).normalized;

		float cos = tmp1.x * tmp2.x + tmp1.y * tmp2.y;

		if(cos >= 0)
		{
			for(int i=0; i<springList.Count; ++i)
			{
				springList[i].spring = 9000000f;
			}
		}
		else
		{
			for(int i=0; i<springList.Count; ++i)
			{
				springList[i].spring = 90f;
			}
		}
	}
	
	//引力なし
	public void removeTension()
	{
		// A very high spring force with damping, and minimum and maximum distances both at 0.01,
		// hold neighbouring pieces close together. Before CreateRubber or after DestroyRubber the
		// list is empty and nothing changes.
		for(int i=0; i<springList.Count; ++i)
		{
			springList[i].spring = 100000000;
			springList[i].damper = 100;
			springList[i].minDistance = 0.01f;
			springList[i].maxDistance = 0.01f;
		}
	}

	//引力
	public void addTension()
	{
		// A lower spring force and lower damping let the chain stretch and pull back.
		for(int i=0; i<springList.Count; ++i)
		{
			springList[i].spring = 800f;
			springList[i].damper = 10f;
			springList[i].minDistance = 0.01f;
			springList[i].maxDistance = 0.001f;
		}
	}

	
	/// <summary>
	/// CreateRubber sets this from the piece count and piece height.
	/// </summary>
	public float naturalLength
	{
		set 
		{
			_naturalLength = value;
		}
		get
		{
			return _naturalLength;
		}
	}
}
