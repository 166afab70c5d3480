/*
 * Builds the stage's spawn and route layout at runtime and hands its key transforms to other code.
 * RootMake must be called first. It takes the CResources on the same GameObject and runs
 * InGameRootCreate. That method picks prefabs by MasterData.GameMode and then by the mission's
 * GameType and MissionType, or by GameModeType, and places them next to World. It also caches the
 * RespawnBase, RootBuffer, player and target transforms. The getters only read those cached
 * fields, so calling them before RootMake, or in a mode that sets none, returns null or
 * dereferences it.
 */
using UnityEngine;

public class CRootRespawnManager : MonoBehaviour
{
    private static CRootRespawnManager instance = null;
    public static CRootRespawnManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = FindObjectOfType(typeof(CRootRespawnManager)) as CRootRespawnManager;
            }

            return instance;
        }
    }

    private string PointBaseName = null;
    private CResources ResourcesData;
    private Transform TrPointBase;
    private Transform TrRespawnBase;
    private Transform TrRootBuffer;
    private Transform TrPlayerBase;
    private Transform TrTargetBase;
    private Transform TrRootFreeBase;

    public void RootMake()
    {
        // Uses GetComponent rather than CResources.Instance, so this component must share a
        // GameObject with CResources.
        ResourcesData = GetComponent<CResources>();
        InGameRootCreate();
    }    

    public int RespawnBaseCount
    {
        get
        {
            return TrRespawnBase.childCount;
        }
    }

    /// <summary>
    /// Respawn points are children named by their index; for example, 2 finds the child "2".
    /// FindChild returns null for a missing name.
    /// </summary>
    public Transform GetRespawnBase(int respawnIndex)
    {
        return TrRespawnBase.FindChild(respawnIndex.ToString());
    }

    public Transform GetRootBuffer(int Rootindex)
    {
        return TrRootBuffer.FindChild(Rootindex.ToString());
    }

    /// <summary>
    /// Returns 0 when no buffer child is named Rootindex, instead of failing.
    /// </summary>
    public int GetRootBufferCount(int Rootindex)
    {
        int count = 0;
        if (TrRootBuffer.FindChild(Rootindex.ToString()) != null)
        {
            count = TrRootBuffer.FindChild(Rootindex.ToString()).childCount;
        }
        return count;
    }

    public Transform GetPlayerBase()
    {
        return TrPlayerBase;
    }

    public Transform GetRootFree()
    {
        return TrRootFreeBase;
    }

    /// <summary>
    /// ClassLevel is one-based: level 1 gives child 0, so it must lie between 1 and TrPointBase's
    /// child count.
    /// </summary>
    public Transform GetRootInfo()
    {
        return TrPointBase.GetChild(MasterData.ClassLevel - 1);
    }

    public Transform GetPlayerTargetPoint()
    {
        return TrTargetBase;
    }

    private void InGameRootCreate()
    {
        if (MasterData.GameMode == (int)GameMode.ST)
        {
            //일반 빌더 루트, 리스폰 체크.
            if (MasterData.MissionTable.GameType == (int)GameType.ST1)
            {
                PointBaseName = "PointBase";
                TrPointBase = ResourcesData.Rooting(MasterData.Stage).transform;
                // Parents the layout to World's parent, which makes it a sibling of World, or a
                // scene root if World has no parent. Setting position to zero afterwards places it
                // at the world origin.
                TrPointBase.parent = GameObject.Find("World").transform.parent;
                TrPointBase.localPosition = Vector3.zero;
                // The name becomes PointBase plus the stage; for example, Stage 4 gives
                // PointBase4.
                PointBaseName += MasterData.Stage.ToString();
                TrPointBase.name = PointBaseName;
                TrPointBase.position = Vector3.zero;
                TrRespawnBase = TrPointBase.FindChild("RespawnBase");
                TrRootBuffer = TrPointBase.FindChild("RootBuffer");
                // The player spawn is the PlayerBase child named by MapRegenID. The target starts
                // as that same transform, and a mission case below may replace it.
                TrPlayerBase = TrPointBase.FindChild("PlayerBase").FindChild(MasterData.MapRegenID.ToString());
                TrTargetBase = TrPlayerBase;
            }
            //저격모드 체크.
            else if (MasterData.MissionTable.GameType == (int)GameType.ST2)
            {
                // On the first call PointBaseName is null, which string concatenation treats as
                // empty, so Stage 2 gives "stage_2_SniperBase_". That prefix is put in front of
                // both clone names.
                PointBaseName = PointBaseName + "stage_" + MasterData.Stage.ToString() + "_SniperBase_";
                TrPointBase = ResourcesData.Rooting(MasterData.Stage).transform;
                TrPointBase.parent = GameObject.Find("World").transform.parent;
                TrPointBase.name = PointBaseName + TrPointBase.name;
                TrPointBase.position = Vector3.zero;

                Transform TrSniper = ResourcesData.GetSniperRootBase().transform;
                TrSniper.parent = GameObject.Find("World").transform.parent;
                TrSniper.name = PointBaseName + TrSniper.name;
                TrSniper.position = Vector3.zero;

                TrRespawnBase = TrPointBase.FindChild("RespawnBase");
                TrRootBuffer = TrPointBase.FindChild("RootBuffer");
                // The player spawn comes from the sniper layout: the child named by Stage, then
                // PlayerBase, then its first child, then the child named MapRegenID. Respawn
                // points and route buffers still come from the stage PointBase.
                TrPlayerBase = TrSniper.FindChild(MasterData.Stage.ToString()).FindChild("PlayerBase").GetChild(0).FindChild(MasterData.MapRegenID.ToString());
                TrTargetBase = TrPlayerBase;
            }
            //테마 체크.
            switch (MasterData.MissionTable.MissionType)
            {
                //이벤트 체크.
                case (int)MissionType.ST1:
                    break;
                //보물 체크.
                case (int)MissionType.ST3:

                    break;
                //보물상자 테스트 체크.
                case (int)MissionType.ST4:
                    break;
                //랜덤 체크.
                case (int)MissionType.RND:
                //숙주 체크.
                case (int)MissionType.ST5:
                case (int)MissionType.ST6:
                case (int)MissionType.ST7:
                case (int)MissionType.ST8:
                case (int)MissionType.ST9:
                case (int)MissionType.ST10:

                    // These mission types, RND included, share one layout. The objects base is
                    // cloned, the child for the current stage and its child "1" are switched on,
                    // and that child's "target" replaces TrTargetBase. This switch runs after
                    // either GameType branch, so it overrides the player base chosen there.
                    GameObject boomDrum = CResources.Instance.GetObjectsBase();
                    boomDrum.transform.parent = GameObject.Find("World").transform.parent;
                    boomDrum.transform.localPosition = Vector3.zero;
                    Transform hostObject = boomDrum.transform.FindChild(MasterData.Stage.ToString()).FindChild("1");
                    hostObject.gameObject.SetActive(true);
                    TrTargetBase = hostObject.FindChild("target");

                    // The case model goes under the host's "base" child with its local position
                    // and rotation reset and unit scale, so it sits exactly on that anchor.
                    Transform objectmodel = ResourcesData.Objects().transform;
                    objectmodel.parent = hostObject.FindChild("base");
                    objectmodel.localPosition = Vector3.zero;
                    objectmodel.localScale = new Vector3(1, 1, 1);
                    objectmodel.localRotation = Quaternion.identity;
                    break;
            }

        }
        else if (MasterData.GameMode == (int)GameMode.ET)
        {
            // Only ET3 and ET5 assign TrPointBase. Any other type (the vehicle mode builds its own
            // layout) leaves it and the other Tr fields unset, as outside the listed branches above.
            switch(MasterData.GameModeType)
            {
                // 무한 체크.
                case (int)GameModeType.ET3:
                    TrPointBase = ResourcesData.RootingFree().transform;
                    TrPointBase.transform.parent = GameObject.Find("World").transform.parent;
                    TrPointBase.name = "RootFreeBase";
                    TrPointBase.position = Vector3.zero;
                    break;
                    //무짐 체크.
                case (int)GameModeType.ET5:
                    TrPointBase = ResourcesData.GetRaidRootBase().transform;
                    TrPointBase.transform.parent = GameObject.Find("World").transform.parent;
                    TrPointBase.name = "RootRaidBase";
                    TrPointBase.position = Vector3.zero;
                    break;
            }
            // Stops before the lookups below, which would otherwise dereference a null
            // TrPointBase.
            if (TrPointBase == null) return;
            
            TrRespawnBase = TrPointBase.FindChild("RespawnBase");
            TrRootBuffer = TrPointBase.FindChild("RootBuffer");
            TrPlayerBase = TrPointBase.FindChild("PlayerBase").FindChild(MasterData.MapRegenID.ToString());
            TrTargetBase = TrPlayerBase;
        }
    }
}
