// プレイヤーの状態（CPlayerAnimationControllerのアニメーション番号）
public enum PlayerState {
	/// <summary>
	/// idle is 0, the value of an unset PlayerState.
	/// </summary>
	idle,
	touch,
	moveRight,
	moveLeft,
	eat,
	item
}
