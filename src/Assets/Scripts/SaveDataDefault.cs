// セーブデータの初期値
public enum Level { Lv1R }

public enum EvolutionState { initial }

public enum Status1 { Kind }

public enum Status2 { Cheerful }

public enum Cat { Cat1R }
