// エンディングの種類
public enum CTodoCatch {
    TODO_ATTACK = 2     //エンディング0のあと1を流す
}
