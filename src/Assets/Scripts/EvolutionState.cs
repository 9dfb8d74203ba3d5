// セーブデータの初期値：進化段階
public enum EvolutionState { initial }
