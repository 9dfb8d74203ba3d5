// カメラの動き
public enum CameraState {
	/// <summary>
	/// openingDefaultPos is 0, the value of an unset CameraState.
	/// </summary>
	openingDefaultPos,
	openingCommic,
	openingWaitTitle,
	openingMoveRight,
	oprningMoveLeft,
	evolutionApproach,
	evolutionSeparate,
	stay
}
