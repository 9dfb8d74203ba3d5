/*
 * Spawns the boss prefab while the saved appear flag is set and no boss exists. Each Update sets
 * the HP gauge's width to its starting width × HP / 100, or 0 with no boss, so HP 40 gives 0.4×.
 * bossType, indexed by evolution state 0–18, names a boss only at 12 and 14–18.
 */
using UnityEngine;

public class CBossController : MonoBehaviour
{
    public const int MaxHp = 100;

    //進化段階ごとのボス（最終形態にだけいる）
    public static BossType[] bossType = new BossType[] {
        BossType.none, BossType.none, BossType.none, BossType.none, BossType.none,
        BossType.none, BossType.none, BossType.none, BossType.none, BossType.none,
        BossType.none, BossType.none, BossType.boss1, BossType.none, BossType.boss2,
        BossType.boss3, BossType.boss4, BossType.boss5, BossType.boss6
    };

    [SerializeField]
    GameObject prefBoss;        //ボス（タグ boss, CBoss）

    private GameObject boss;
    private Vector3 hpGaugeScale;
    private CUIIndicateController _uiIndicateController;

    //trueでボスのHPを満タンにする（同じフレームのセーブより前に）
    public static bool initHpFlg
    {
        // Write-only: true refills HP to 100, and false does nothing.
        set { if (value) CSaveData.data.bossHp = MaxHp; }
    }

    public GameObject Boss
    {
        get { return boss; }
    }

    private CUIIndicateController uiIndicateController
    {
        get { return _uiIndicateController ?? (_uiIndicateController = GetComponent<CUIIndicateController>()); }
    }

    void Start()
    {
        hpGaugeScale = uiIndicateController.bossHpGauge.transform.localScale;
    }

    void Update()
    {
        // A destroyed boss counts as null here. CBoss clears the appear flag before destroying
        // itself, so no new boss spawns.
        if (CSaveData.data.bossAppearFlg && boss == null)
        {
            boss = (GameObject)Instantiate(prefBoss);
        }

        //ボスのHPをゲージに出す
        float hp = boss == null ? 0 : CSaveData.data.bossHp;
        uiIndicateController.bossHpGauge.transform.localScale = new Vector3(hpGaugeScale.x * hp / MaxHp, hpGaugeScale.y, hpGaugeScale.z);
    }
}
