/*
 * While CBossController reports a boss, creates the attack gauge once and each Update sets its
 * width to prefab width × saved attack point / 50, so 30 gives 0.6×. Once the boss is gone, the
 * gauge is destroyed. CUIIndicateController reads attackGauge to show or hide it.
 */
using UnityEngine;

public class CAttackGaugeGenerator : MonoBehaviour {

    [SerializeField] GameObject prefAttackGauge;        //攻撃力ゲージ（タグ attackGauge）

    private GameObject _attackGauge;
    private Vector3 defaultScale;
    private CBossController _bossController;

    public GameObject attackGauge
    {
        get { return _attackGauge; }
    }

    private CBossController bossController
    {
        get { return _bossController ?? (_bossController = GetComponent<CBossController>()); }
    }

    void Update ()
    {
        //ボスがいる間だけゲージを出す
        if (bossController.Boss != null)
        {
            // Unity's null test treats a destroyed gauge as missing, so the next boss gets a new
            // one.
            if (!_attackGauge)
            {
                _attackGauge = (GameObject)Instantiate(prefAttackGauge);
                defaultScale = _attackGauge.transform.localScale;
            }
            _attackGauge.transform.localScale = new Vector3(defaultScale.x * CSaveData.data.attackPoint / CAttackPointController.AttackPointMax, defaultScale.y, defaultScale.z);
        }
        else if (_attackGauge)
        {
            DestroyAttackGauge();
        }
    }

    public void DestroyAttackGauge()
    {
        Destroy(_attackGauge);
    }
}
