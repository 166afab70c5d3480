/*
 * Awake finds the "prefStageBar" prefab in MasterData.UILobbyList and places eight copies at this
 * object's local origin. Each copy is turned 45 degrees further about Z than the last, so the
 * eight span a full turn.
 */
using UnityEngine;

public class CLobbyWorldStage : MonoBehaviour {
    private GameObject prefStage;
    private const int stageCount = 8;

    void Awake () 
    {
        Object Obj = null;

        for (int n = 0; n < MasterData.UILobbyList.Length; n++)
        {
            if (MasterData.UILobbyList[n].name == "prefStageBar")
            {
                Obj = MasterData.UILobbyList[n];
                break;
            }
        }

        for (int n = 0; n < stageCount; n++)
        {
            prefStage = (GameObject)Instantiate(Obj);
            prefStage.transform.parent        = transform;
            prefStage.transform.localPosition = new Vector3(0, 0, 0);
			prefStage.transform.localScale	  = new Vector3( 1f, 1f, 1f );
            // Copy n is rotated by the base angle plus n × 45, so copy 2 sits 90 degrees past copy
            // 0.
            prefStage.transform.Rotate(new Vector3(0, 0, 565.4867f + (n * 45)));
        }
	}

}
