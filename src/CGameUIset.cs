/*
 * Connects the in-game UI to the World object when the scene loads. Awake points each tk2d button
 * at World. It also gives CGameManagerBase the item-drop, money, health, damage-flash, headshot
 * and bullet-message components. The mission type decides which health and damage components are
 * added, and challenge mode can override that choice. Player missions use the upper-left health
 * display with CDamagePlayer; objective missions use a middle panel with CDamageObjects.
 * MissionName writes a looked-up title into the mission's panel.
 */
using UnityEngine;

public class CGameUIset : MonoBehaviour
{
    /// <summary>
    /// Prefix for the anchored UI paths, relative to this object; CCritical builds its parent path
    /// from it too, so renaming the camera or Anchor objects affects both.
    /// </summary>
    public static string AnchorBaseName = "tk2dCamera/Anchor/";

    void Awake()
    {
        // This requires a scene object named World that carries CGameManagerBase; if either is
        // missing, this GetComponent call or the later GameMgr accesses throw a
        // NullReferenceException.
        GameObject world = GameObject.Find("World");
        CGameManagerBase GameMgr = world.GetComponent<CGameManagerBase>();

        // Setting each tk2dButton's targetObject to World sends button presses to World's
        // components; if a child path is missing, FindChild returns null and Awake stops here with
        // an exception.
        this.transform.FindChild(AnchorBaseName + "Up_R_Anchor/bullet").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Low_R_Anchor/shot").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Low_R_Anchor/reload").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Low_R_Anchor/change").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/pause").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Low_R_Anchor/grenade/grenadebg").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild(AnchorBaseName + "Low_R_Anchor/health/healthbg").GetComponent<tk2dButton>().targetObject = world;

        // The pause menu buttons sit directly under this object rather than under the camera
        // anchor, so their paths do not use AnchorBaseName.
        this.transform.FindChild("Pause/bar1/exit").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild("Pause/bar1/option").GetComponent<tk2dButton>().targetObject = world;
        this.transform.FindChild("Pause/bar1/back").GetComponent<tk2dButton>().targetObject = world;

        // Init runs right after assignment, inside Awake, so the item-drop panel is ready before
        // Start runs on the scene's objects.
        GameMgr.UiItemDrop = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/itemDrop").GetComponent<CUIItemDrop>();
        GameMgr.UiItemDrop.Init();
        GameMgr.UiGetMoney = this.transform.Find(AnchorBaseName + "Up_L_Anchor").FindChild("info/money").GetComponent<CUIGetMoney>();

        // Activating the info panel makes its money label visible, along with any player health
        // component added below.
        this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/info").gameObject.SetActive(true);

        // Each mission type adds a new health component and a damage-effect component to existing
        // UI objects. A type not listed leaves UiHealthType and UiDamageEffect as they were.
        switch (MasterData.MissionTable.MissionType)
        {
            // Player missions (KILLAll and both boss-kill types) use the upper-left health display
            // with the flashing CDamagePlayer.
            case (int)MasterData._MISSIONTYPE.KILLAll:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/info/health").gameObject.AddComponent<CHealthPlayerType1>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamagePlayer>();
                break;
            // Objective missions use the objectTimeorKillGuard panel with CDamageObjects, whose
            // empty Damage means hits show no flash.
            case (int)MasterData._MISSIONTYPE.DefenseObject:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            case (int)MasterData._MISSIONTYPE.KILL_BOSS:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/info/health").gameObject.AddComponent<CHealthPlayerType1>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamagePlayer>();
                break;
            case (int)MasterData._MISSIONTYPE.KILL_BOSS_WAVE:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/info/health").gameObject.AddComponent<CHealthPlayerType1>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamagePlayer>();
                break;
            case (int)MasterData._MISSIONTYPE.DEFENSE_BOSS:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            case (int)MasterData._MISSIONTYPE.DEFENSE_COLLECT:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            case (int)MasterData._MISSIONTYPE.DEFENSE_SURVIVAL:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            case (int)MasterData._MISSIONTYPE.DEFENSE_OBECT_SURVIVAL:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            case (int)MasterData._MISSIONTYPE.SURVIVAL:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
            // DEFENSE_KILLING is the only health case that uses the objectTimekillGuard panel
            // instead of objectTimeorKillGuard.
            case (int)MasterData._MISSIONTYPE.DEFENSE_KILLING:
                GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard").gameObject.AddComponent<CHealthObjects>();
                GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamageObjects>();
                break;
        }

        // Mission mode keeps the components chosen above; only challenge mode can change them.
        if (MasterData.GameMode == (int)MasterData._GAMEMODE.MISSION_MODE)
        {

        }
        else if (MasterData.GameMode == (int)MasterData._GAMEMODE.CHALLENGE)
        {

            // In challenge mode only SIEGE changes anything; BOSS and TRAP keep the mission-type
            // components.
            switch (MasterData.GameModeType)
            {
                case (int)MasterData._CHALLENGE_TYPE.BOSS:
                    break;
                case (int)MasterData._CHALLENGE_TYPE.TRAP:
                    break;
                // SIEGE switches the GameMgr fields to player health and CDamagePlayer; the
                // components added by the switch above stay on their objects.
                case (int)MasterData._CHALLENGE_TYPE.SIEGE:
                    
                    GameMgr.UiHealthType = this.transform.FindChild(AnchorBaseName + "Up_L_Anchor/info/health").gameObject.AddComponent<CHealthPlayerType1>();
                    GameMgr.UiDamageEffect = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor").gameObject.AddComponent<CDamagePlayer>();
                    break;
            }
        }

        // Headshot and bullet-message components are added in every mode, after the mode-specific
        // setup.
        GameMgr.UiHeadShot = this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/headshot").gameObject.AddComponent<CHeadShot>();
        GameMgr.UiBuyBulletMsg = this.transform.FindChild(AnchorBaseName + "Up_R_Anchor/bullet").gameObject.AddComponent<CUIBuyBulletMsg>();

        // The mission title is set by StringData's mission strings, which get this transform so
        // they can search from it.
        StringData.instace.GetMissionString().MissionName(this.transform);

        // Hides the weapon-change button when either of the first two EquippedWeapon entries is 0;
        // the literal path matches AnchorBaseName + "Low_R_Anchor/change".
        if (MasterData.FromToUserDataInfo.EquippedWeapon[0] == 0 || MasterData.FromToUserDataInfo.EquippedWeapon[1] == 0)
            this.transform.FindChild("tk2dCamera/Anchor/Low_R_Anchor/change").gameObject.SetActive(false);

        world = null;
    }

    /// <summary>
    /// Looks for the string row whose StringID matches MissionTypeStringID, stores its text in
    /// MasterData.MissionName and writes it to the missionName TextMesh of the panel for the
    /// mission type.
    /// </summary>
    void MissionName()
    {
        // Linear scan that stops at the first match. With duplicate IDs the earliest row wins;
        // with no match nothing is written.
        int nLength = Server.DataTable.String.Length;

        for (int i = 0; i < nLength; ++i)
        {
            if (Server.DataTable.String[i].StringID == MasterData.MissionTable.MissionTypeStringID)
            {
                // GetStringTable takes the row index i, not the StringID.
                MasterData.MissionName = MasterData.GetStringTable(i);

                // Title panels differ from the health panels in Awake: KILLAll and KILL_BOSS_WAVE
                // use timeorkillGuard and KILL_BOSS uses timekillGuard. DEFENSE_BOSS and
                // DEFENSE_KILLING use objectTimekillGuard; the rest use objectTimeorKillGuard.
                switch (MasterData.MissionTable.MissionType)
                {
                    case (int)MasterData._MISSIONTYPE.KILLAll:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DefenseObject:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.KILL_BOSS:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/timekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.KILL_BOSS_WAVE:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DEFENSE_BOSS:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DEFENSE_COLLECT:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DEFENSE_SURVIVAL:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DEFENSE_OBECT_SURVIVAL:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.SURVIVAL:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                    case (int)MasterData._MISSIONTYPE.DEFENSE_KILLING:
                        this.transform.FindChild(AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
                        break;
                }

                // Returns after the first match even if the mission type matched no case and no
                // label was set.
                return;
            }
        }
    }
}
