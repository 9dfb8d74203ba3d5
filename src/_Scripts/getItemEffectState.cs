// アイテム取得エフェクトの移動状態
public enum getItemEffectState {
	none,
	circum,
	gotoTarget
}
