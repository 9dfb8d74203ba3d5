/*
 * Setting DamageAbleFlg also sets the collider's trigger flag. TakeDamage spends that opening and
 * subtracts the saved attack point from the saved boss HP. At zero it clears the appear flag,
 * passes the boss type of the current evolution state to CEndingController and destroys the boss.
 */
using UnityEngine;

public class CBoss : MonoBehaviour
{
    private bool damageAbleFlg;

    public bool IsPlayerRide { get; set; }      //プレイヤーが乗っているか

    //攻撃できる間はすり抜けてダメージ、それ以外は跳ね返す
    public bool DamageAbleFlg
    {
        get { return damageAbleFlg; }
        set
        {
            damageAbleFlg = value;
            collider.isTrigger = value;
        }
    }

    void Awake()
    {
        DamageAbleFlg = false;
    }

    //プレイヤーがぶつかったら
    void TakeDamage()
    {
        if (!damageAbleFlg)
        {
            return;
        }
        DamageAbleFlg = false;

        // For example, HP 100 and attack 30 give 70, 40, 10, and then −20, which is clamped to 0.
        CSaveData.data.bossHp -= CSaveData.data.attackPoint;
        if (CSaveData.data.bossHp <= 0)
        {
            CSaveData.data.bossHp = 0;
            CSaveData.data.bossAppearFlg = false;
            GameObject.Find("GameController").GetComponent<CEndingController>().CheckStartEnding((sbyte)CBossController.bossType[CSaveData.data.evolutionState]);
            Destroy(gameObject);
        }
    }

    //リスタート時に止める
    public void ForceTermination()
    {
        CSaveData.data.bossAppearFlg = false;
    }
}
