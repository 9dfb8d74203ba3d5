// セーブデータの初期値とステータス表示の名前：ステータス2
public enum Status2 { Cheerful }
