// プレハブを複製するときの向き
public enum CloneMode {
	/// <summary>
	/// FollowParent is 0, the value of an unset CloneMode field.
	/// </summary>
	FollowParent,
	KeepRotate
}
