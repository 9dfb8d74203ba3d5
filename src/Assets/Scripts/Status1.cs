// セーブデータの初期値とステータス表示の名前：ステータス1
public enum Status1 { Kind }
