/*
 * Shows or hides the game screen's UI as one group. Awake finds the six objects by name and stores
 * them over any Inspector values. IndicateUI then switches each one together with its children,
 * and finally the attack gauge held by the CAttackGaugeGenerator on the same object.
 */
using UnityEngine;

//ゲーム画面のUIの表示・非表示
public class CUIIndicateController : MonoBehaviour {

	public GameObject ExpGauge;
	public GameObject ExpLavel;
	public GameObject statusDisplay;
	public GameObject bossHpGauge;
	public GameObject buttonSet;
	public GameObject complete;

	private CAttackGaugeGenerator _attackGaugeGenerator;
	private CAttackGaugeGenerator attackGaugeGenerator {
		get { return _attackGaugeGenerator ?? (_attackGaugeGenerator = GetComponent<CAttackGaugeGenerator>()); }
	}

	void Awake () {
		//非表示にすると探せなくなるので先に取っておく
		ExpGauge = GameObject.Find("ExpGauge");
		ExpLavel = GameObject.Find("ExpLabel");
		statusDisplay = GameObject.Find("statusDisplay");
		bossHpGauge = GameObject.Find("bossHpGauge");
		buttonSet = GameObject.Find("buttonSet");
		complete = GameObject.Find("complete");
	}

	public void IndicateUI(bool isIndicate)
	{
		ExpGauge.SetActiveRecursively(isIndicate);
		ExpLavel.SetActiveRecursively(isIndicate);
		statusDisplay.SetActiveRecursively(isIndicate);
		bossHpGauge.SetActiveRecursively(isIndicate);
		buttonSet.SetActiveRecursively(isIndicate);
		complete.SetActiveRecursively(isIndicate);
		IndicateAttackGauge(isIndicate);
	}

	public void IndicateAttackGauge(bool isIndicate)
	{
		// This is Unity's null test. The gauge exists only while a boss is up, so it is skipped
		// when it was never made or has been destroyed.
		if (attackGaugeGenerator.attackGauge) {
			attackGaugeGenerator.attackGauge.SetActiveRecursively(isIndicate);
		}
	}
}
