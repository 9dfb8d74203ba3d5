// セーブデータの初期値：最初のねこ
public enum Cat { Cat1R }
