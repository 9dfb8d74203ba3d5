// 進行状況（CSaveData.data.progressFlgの最初のfalseの番号）
public enum progress {
	angie,			//オープニング
	tutorial1,
	tutorial2,
	tutorial3,
	tutorial4,
	tutorial5,
	afterEnding,	//チュートリアル終了後
	/// <summary>
	/// progressNum equals the count of stages above it: 7.
	/// </summary>
	progressNum
}
