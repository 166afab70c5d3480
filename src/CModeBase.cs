/*
 * Prepares the loaded map and then picks the in-game mode. OnStarting marks the map static and
 * sets a shader on the materials under each child, chosen by quality setting. It gives "LAND" an
 * unlit transparent shader and resets the saved kill counters. It then adds one mode component,
 * chosen by GameMode and the mode type. Each mode component does its setup in its own Awake, so
 * that setup starts as soon as the component is added.
 */
using UnityEngine;

public class CModeBase : MonoBehaviour
{
    private LightmapData[] lightMapArray;
    private LightmapData mapData;
    public GameObject MapObject;

    private void Awake()
    {
    }
    public void OnStarting()
    {
        MapObject.isStatic = true;

        // GetComponentInChildren must find a MeshRenderer under every child of MapObject.
        for (int i = 0; i < MapObject.transform.childCount; i++)
        {
            // Quality 1 uses the MADFINGER shader; any other value uses Mobile/Diffuse.
            if (ClientData.MyQuality == 1)
            {
                for (int j = 0; j < MapObject.transform.GetChild(i).GetComponentInChildren<MeshRenderer>().materials.Length; j++)
                {
                    MapObject.transform.GetChild(i).GetComponentInChildren<MeshRenderer>().materials[j].shader = Shader.Find("MADFINGER/Diffuse/Simple");
                }
            }
            else
            {
                for (int j = 0; j < MapObject.transform.GetChild(i).GetComponentInChildren<MeshRenderer>().materials.Length; j++)
                {
                    MapObject.transform.GetChild(i).GetComponentInChildren<MeshRenderer>().materials[j].shader = Shader.Find("Mobile/Diffuse");
                }
            }

            MapObject.transform.GetChild(i).gameObject.isStatic = true;
        }
        // "LAND" is optional, and its shader is only changed when it exists.
        if (MapObject.transform.Find("LAND") != null)
        {
            MapObject.transform.Find("LAND").GetComponent<MeshRenderer>().material.shader = Shader.Find("Unlit/Transparent Colored");
        }
        // The counters are cleared before the mode component is added.
        MasterData.ZombieKillSave = 0;
        MasterData.ZombieHeadShotSave = 0;
        // GameMode 1 chooses by MissionTable.GameType, and GameMode 2 chooses by GameModeType. Any
        // other value, or an unmatched type, adds no mode component.
        if (MasterData.GameMode == 1)
        {
            switch (MasterData.MissionTable.GameType)
            {
                case CDefineManager.InGameMode_Scenario:
                    gameObject.AddComponent<CScenarioMode>();
                    break;
                case CDefineManager.InGameMode_Sniper:
                    gameObject.AddComponent<CSniperMode>();
                    break;
            }
        }
        else if (MasterData.GameMode == 2)
        {
            switch (MasterData.GameModeType)
            {
                case CDefineManager.InGameMode_Helicopter:
                    gameObject.AddComponent<CHelicopterMode>();
                    break;
                case CDefineManager.InGameMode_Hummer:
                    gameObject.AddComponent<CHummerMode>();
                    break;
                case CDefineManager.InGameMode_Raid:
                    gameObject.AddComponent<CRaidMode>();
                    break;
            }
        }
    }
    private void Stage()
    {
        lightMapArray = LightmapSettings.lightmaps;
        Texture2D lightInfo = null;
    }
    private void SkyBox()
    {
    }
}
