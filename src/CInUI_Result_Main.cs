/*
 * Reveals the result panels one after another by activating each object after a delay, so their
 * Start methods run in that order: mission at 0.1 s, list at 0.6 s, reward at 1.1 s, total at 1.6
 * s and continue at 2.6 s.
 */
using UnityEngine;
using System.Collections;

public class CInUI_Result_Main : MonoBehaviour
{
	public CInUI_Result_Mission MissionBase;

	public CInUI_Result_List ListBase;

	public CInUI_Result_Reward RewardBase;
	public CInUI_Result_TotalMoney TotalMoneyBase;

	public CInUI_Result_Continue ContinueBase;

	void Start()
	{
		// Started by name, so it can also be stopped by name with StopCoroutine.
		StartCoroutine("IStarting");
	}

	public IEnumerator IStarting()
	{
		yield return new WaitForSeconds(0.1f);

		MissionBase.gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		ListBase.gameObject.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		RewardBase.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);

		TotalMoneyBase.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(1.0f);

		ContinueBase.gameObject.SetActive(true);
	}
}
