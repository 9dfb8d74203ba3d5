// セーブデータの初期値：レベル
public enum Level { Lv1R }
