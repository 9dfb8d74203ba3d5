using UnityEngine;

public class CCircumferenceEffect : MonoBehaviour {

		/// <summary>
		/// 円の半径
		/// </summary>
		protected float radius;
		/// <summary>
		/// 円周上の座標を求めるために使う角度
		/// </summary>
		protected float angle;
		private float scale;


		/// <summary>
		/// 円の生成方向
		/// </summary>
		protected float direction;

		/// <summary>
		/// 円の縦横比を決めるのに使う
		/// </summary>
		protected float widthRatio;

		/// <summary>
		/// 拡大縮小のスピード
		/// </summary>
		protected float scaleSpeed;

		/// <summary>
		/// 角度上昇のスピード
		/// </summary>
		protected float angleSpeed;

		private Vector3 startPos;
		private Vector3 centerPos;
		private Vector3 originScale;

		protected void Awake(){
				radius = 100.0f;
				angle = 0.0f;
				scale = 0.0f;
				scaleSpeed = 0.005f;
				angleSpeed = 0.05f;
				widthRatio = 0.7f;
				direction = 1;
		}
		// Use this for initialization
		protected void Start () {
				startPos = transform.localPosition;


				//初期位置が円の中心から真横
				centerPos = new Vector3 (startPos.x - direction * radius * widthRatio, startPos.y, startPos.z);

				// Only exactly -1 flips the start angle; any other direction keeps angle 0.
				if (direction == -1) {
						angle = Mathf.PI;
				}
				//最初のスケールサイズを格納
				originScale = transform.localScale;
		}
	
		// Update is called once per frame
		protected void Update () {
				//角度を進ませ、スケールを縮小させる
				angle += angleSpeed * direction;
				scale += scaleSpeed;
				//座標を求める
				transform.localPosition = new Vector3 (centerPos.x + Mathf.Cos (angle) * radius * widthRatio, centerPos.y + Mathf.Sin (angle) * radius, centerPos.z);
				// Shrinks by 0.005 per frame with no limit, so an original scale of 1 reaches zero
				// after 200 frames and then turns negative. Speeds count per frame, not per
				// second.
				transform.localScale = new Vector3 (originScale.x - scale, originScale.y - scale, originScale.z);
		}
}
