// 魚を食べたときのエフェクト
public enum EffectType {
	/// <summary>
	/// none is 0, the value of an unset EffectType field.
	/// </summary>
	none,
	bone,
	fishBone
}
