/*
 * Samples one Catmull-Rom segment from p1 to p2 as a cubic Hermite curve, with p0 and p3 used only
 * to set the tangents; VertexNum reports how many points the last call produced.
 */
using UnityEngine;

public class CCatmullRomSpline : MonoBehaviour {

		public int vertexNum;

		public int VertexNum {
				get { 
					return vertexNum; 
				}
		}

		#region Unity method

		// Use this for initialization
		private void Start () {
				vertexNum = 0;
		}
	
		// Update is called once per frame
		private void Update () {
	
		}
		#endregion

		#region Public method

		public Vector2[] CatmullRom(Vector2 p0,Vector2 p1,Vector2 p2, Vector2 p3){
				//補間確度
				float t=0.05f;
				// With t = 0.05 this gives 20 + 1 = 21 points, from p1 at parameter 0 to about p2
				// at 1. The loop counts with j, so float drift in i cannot change the count.
				vertexNum = (int)(1.0f/t)+1;
				Vector2[] vertices = new Vector2[vertexNum];
				//制御点p1での接線の傾きを計算
				Vector2 m0 = (p2-p0)/2.0f;
				//制御点p2での接線の傾きを計算
				Vector2 m1 = (p3-p1)/2.0f;
				int j = 0;
				for (float i = 0.0f; j < vertexNum; i += t) {
						float x = (2.0f*p1.x - 2.0f*p2.x + m0.x + m1.x) * i * i * i + (-3.0f * p1.x + 3.0f * p2.x - 2.0f * m0.x - m1.x) * i * i + m0.x * i + p1.x;
						float y = (2.0f*p1.y - 2.0f*p2.y + m0.y + m1.y) * i * i * i + (-3.0f * p1.y + 3.0f * p2.y - 2.0f * m0.y - m1.y) * i * i + m0.y * i + p1.y;
						
						vertices[j] = new Vector2(x,y);
						j++;
				}
				
				return vertices;
		}

		#endregion
}
