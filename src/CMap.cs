/*
 * Loads the InGame prefab under the "Map" object at zero local position. When TestEnable is set,
 * it first copies the inspector's stage, day, mission and level values into MasterData.
 */
using UnityEngine;

/// <summary>
/// 테스트 방식의 소스 
/// </summary>
public class CMap : MonoBehaviour
{
	public int Stage;
	public int StageDay;
	public int StageMission;
	public int StageLevel = 1;
	public bool TestEnable = false;

	void Awake()
	{
		if(TestEnable)
		{
			//테스트 시에만 쓰는 함수이다 언제나 갈아엎는다
			MasterData.Stage = Stage;
			MasterData.StageDay = StageDay;
			MasterData.MapRegenID = StageMission;
			MasterData.ClassLevel = StageLevel;
		}

		GameObject inGame = (GameObject)Instantiate(Resources.Load("Prefab/AGame/InGame"));
		inGame.transform.parent = GameObject.Find("Map").transform;
		inGame.name = "InGame";
		inGame.transform.localPosition = Vector3.zero;			
	}
}
