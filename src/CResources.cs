/*
 * Builds game objects on request by cloning prefabs held in MasterData's object arrays or loaded
 * through Resources.Load, and serves as one scene-wide factory reached through the static Instance
 * property. Each Rev*List helper scans one MasterData array for the first entry with an exact name
 * and returns it, or null. The public getters pass that result to Instantiate and sometimes adjust
 * the clone before returning it. Start caches the World/preLoad transform, which GetZombieBroken
 * and ZombieSet use as the parent for inactive clones, so those calls need Start to have run
 * first. The public getters keep no reference to the clones they return.
 */
using UnityEngine;
using System.Collections.Generic;

public class CResources : MonoBehaviour
{
    private static CResources instance = null;
    /// <summary>
    /// Finds the scene's CResources the first time it is read and caches it; while none exists it
    /// returns null and searches again on the next read.
    /// </summary>
    public static CResources Instance
    {
        get
        {
            if (null == instance)
            {
                instance = FindObjectOfType(typeof(CResources)) as CResources;
            }
            
            return instance;
        }
    }
    private List<GameObject> GrenadeList = new List<GameObject>();
    private Dictionary<int, GameObject> ZombieLists = new Dictionary<int, GameObject>();
    private Transform PreLoadBase;
    private GameObject CriticalUI;
    private GameObject Zombie_Broken;
    private GameObject BulletBase;
    private GameObject Zombiehpbase;
    private GameObject ZombieShadows;
    private GameObject MoneyUI;

    /// <summary>
    /// Linear scan of MasterData.EffectsList with an exact, case-sensitive name comparison; the
    /// first match wins, and null means no entry has that name. The other Rev*List methods follow
    /// the same pattern over their own arrays.
    /// </summary>
    public Object RevEffectList(string name)
    {
        for(int i = 0; i < MasterData.EffectsList.Length; ++i)
        {
            if(MasterData.EffectsList[i].name == name)
            {
                return MasterData.EffectsList[i];
            }
        }
        return null;
    }

    public Object RevWeaponList(string name)
    {
        for (int i = 0; i < MasterData.WeaponList.Length; ++i)
        {
            if (MasterData.WeaponList[i].name == name)
            {
                return MasterData.WeaponList[i];
            }
        }
        return null;
    }

    public Object RevInGameUIList(string name)
    {
        for (int i = 0; i < MasterData.InGameUIList.Length; ++i)
        {
            if (MasterData.InGameUIList[i].name == name)
            {
                return MasterData.InGameUIList[i];
            }
        }
        return null;
    }

    public Object RevRootList(string name)
    {
        for (int i = 0; i < MasterData.RootList.Length; ++i)
        {
            if (MasterData.RootList[i].name == name)
            {
                return MasterData.RootList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Private, unlike its siblings; its callers here are Objects, GetBoomDrum and
    /// GetScenario_PointBase.
    /// </summary>
    private Object RevObjectsList(string name)
    {
        for (int i = 0; i < MasterData.ObjectsList.Length; ++i)
        {
            if (MasterData.ObjectsList[i].name == name)
            {
                return MasterData.ObjectsList[i];
            }
        }
        return null;
    }

    private void PreLoad()
    {
    }
    /// <summary>
    /// Clones the zombie prefab at index and parks it, inactive, under PreLoadBase, stored in
    /// ZombieLists under key. Entries that are not GameObjects are skipped. Dictionary.Add throws
    /// if key is already present, and index must lie inside MasterData.ZombieList.
    /// </summary>
    private void ZombieSet(int key, int index)
    {
        if (MasterData.ZombieList[index] is GameObject)
        {
            GameObject zombie = (GameObject)Instantiate(MasterData.ZombieList[index]);
            // Child 0 keeps its material. With two children only child 1 gets the mobile BRDF
            // shader, with three children both 1 and 2 do, and any other count leaves every shader
            // as it is. Reading Renderer.material gives the clone its own material copy, so the
            // prefab's shared material is not changed.
            if (zombie.transform.childCount == 2)
            {
                zombie.transform.GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");
            }
            else if (zombie.transform.childCount == 3)
            {
                zombie.transform.GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");
                zombie.transform.GetChild(2).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");
            }
            zombie.SetActive(false);
            // Instantiate appends "(Clone)" to the name; restoring the prefab name keeps the clone
            // findable under its original name.
            zombie.name = MasterData.ZombieList[index].name;
            zombie.transform.parent = PreLoadBase;
            ZombieLists.Add(key, zombie);
        }
    }

    /// <summary>
    /// GameObject.Find returns null when World/preLoad is missing, and reading .transform then
    /// throws, so the scene must contain that path before Start runs.
    /// </summary>
    private void Start()
    {
        PreLoadBase = GameObject.Find("World/preLoad").transform;
        PreLoad();
    }

    /// <summary>
    /// Maps a numeric weapon type to a model in MasterData.WeaponList and an animator controller
    /// under Resources/WeaponAnim. For example, 100300 clones M4A1_Model and loads
    /// WeaponAnim/Weapon_M4A1. A type with no case returns null. Each model must carry an Animator,
    /// and the controller is loaded again on every call.
    /// </summary>
    public GameObject GetGun(int type)
    {
        GameObject gun = null;

        switch (type)
        {
            case 100100:
                gun = (GameObject)Instantiate(RevWeaponList("M92f_Model"));
                // The as-cast yields null if the loaded asset is missing or is not a
                // RuntimeAnimatorController, which leaves the Animator with no controller; the
                // same holds for every case below.
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M92f") as RuntimeAnimatorController);
                break;
            case 101000:
                gun = (GameObject)Instantiate(RevWeaponList("SPAS12_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_SPAS12") as RuntimeAnimatorController);
                break;
            case 100800:
                gun = (GameObject)Instantiate(RevWeaponList("AKM13_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_Akm13") as RuntimeAnimatorController);
                break;
            case 101100:
                gun = (GameObject)Instantiate(RevWeaponList("AK200_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_Ak200") as RuntimeAnimatorController);
                break;
            case 101200:
                gun = (GameObject)Instantiate(RevWeaponList("MK18_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_MK18") as RuntimeAnimatorController);
                break;
            case 100500:
                gun = (GameObject)Instantiate(RevWeaponList("AK47_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_Ak47") as RuntimeAnimatorController);
                break;
            case 100900:
                gun = (GameObject)Instantiate(RevWeaponList("AKS74_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_Aks74") as RuntimeAnimatorController);
                break;
            case 101400:
                gun = (GameObject)Instantiate(RevWeaponList("HK416_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_HK416") as RuntimeAnimatorController);
                break;
            case 101600:
                gun = (GameObject)Instantiate(RevWeaponList("GEMM134_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_GEMM134") as RuntimeAnimatorController);
                break;
            case 101300:
                gun = (GameObject)Instantiate(RevWeaponList("M602_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M602") as RuntimeAnimatorController);
                break;
            case 101500:
                gun = (GameObject)Instantiate(RevWeaponList("M110_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M110") as RuntimeAnimatorController);
                break;
            case 100700:
                gun = (GameObject)Instantiate(RevWeaponList("MP5_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_MP5") as RuntimeAnimatorController);
                break;
            case 100300:
                gun = (GameObject)Instantiate(RevWeaponList("M4A1_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M4A1") as RuntimeAnimatorController);
                break;
            case 100400:
                gun = (GameObject)Instantiate(RevWeaponList("UZ_SMG_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_UZSMG") as RuntimeAnimatorController);
                break;
            case 100600:
                gun = (GameObject)Instantiate(RevWeaponList("M16A_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M16A") as RuntimeAnimatorController);
                break;
            case 100200:
                gun = (GameObject)Instantiate(RevWeaponList("Pistol_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_Pistol") as RuntimeAnimatorController);
                break;
            case 101700:
                gun = (GameObject)Instantiate(RevWeaponList("DualPistol_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_DualPistol") as RuntimeAnimatorController);
                break;
            case 109000:
                gun = (GameObject)Instantiate(RevWeaponList("M120_Model"));
                gun.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("WeaponAnim/Weapon_M120") as RuntimeAnimatorController);
                break;
        }
        return gun;
    }

    public GameObject GetGrenade()
    {
        return (GameObject)Instantiate(RevWeaponList("Grenade_Model"));
    }
    /// <summary>
    /// Types 1, 2 and 3 pick EF_Pistol, EF_AkFlash or EF_Heavy; any other type returns null and
    /// creates nothing.
    /// </summary>
    public GameObject GetEffect_Gun(int type)
    {
        switch (type)
        {
            case 1:
                return (GameObject)Instantiate(RevEffectList("EF_Pistol"));
            case 2:
                return (GameObject)Instantiate(RevEffectList("EF_AkFlash"));
            case 3:
                return (GameObject)Instantiate(RevEffectList("EF_Heavy"));
        }
        return null;
    }


    /// <summary>
    /// The clone comes back inactive and already parented under PreLoadBase, so Start must have run
    /// first, and it stays hidden until something activates it. The controller is loaded from
    /// Resources/ZombieAnim/Zombie_Broken on every call.
    /// </summary>
    public GameObject GetZombieBroken()
    {
        GameObject zombieBroken = (GameObject)Instantiate(RevEffectList("Zombie_Broken"));
        zombieBroken.transform.parent = PreLoadBase;
        zombieBroken.SetActive(false);
        zombieBroken.GetComponent<Animator>().runtimeAnimatorController = (Resources.Load("ZombieAnim/Zombie_Broken") as RuntimeAnimatorController);
        return zombieBroken;
    }

    /// <summary>
    /// Types 0 to 2 choose Blood12Slash_1 to Blood12Slash_3. Any other value, negatives included,
    /// falls back to Blood12Slash_1 instead of returning null.
    /// </summary>
    public GameObject GetBloodEffect(int type)
    {
        // 12샷건 혈흔 효과
        switch (type)
        {
            case 0:
                return (GameObject)Instantiate(RevEffectList("Blood12Slash_1"));
            case 1:
                return (GameObject)Instantiate(RevEffectList("Blood12Slash_2"));
            case 2:
                return (GameObject)Instantiate(RevEffectList("Blood12Slash_3"));
        }

        return (GameObject)Instantiate(RevEffectList("Blood12Slash_1"));
    }
    /// <summary>
    /// Searches MasterData.ZombieList directly rather than through a Rev*List helper, and returns
    /// null when no entry is named zombiehadows.
    /// </summary>
    public GameObject Shadows()
    {
        for (int i = 0; i < MasterData.ZombieList.Length; i++)
        {
            if (MasterData.ZombieList[i].name == "zombiehadows")
            {
                return (GameObject)Instantiate(MasterData.ZombieList[i]);
            }
        }
        return null;
    }
    /// <summary>
    /// Uses the same scan as Shadows, for the entry named zombiehpbase.
    /// </summary>
    public GameObject GetZombieHealth()
    {
        for (int i = 0; i < MasterData.ZombieList.Length; i++)
        {
            if (MasterData.ZombieList[i].name == "zombiehpbase")
            {
                return (GameObject)Instantiate(MasterData.ZombieList[i]);
            }
        }
        return null;
    }

    public GameObject UIDirection()
    {
        return (GameObject)Instantiate(RevInGameUIList("ScreenDirection2"));
    }

    /// <summary>
    /// Activates the clone, so the in-game UI shows even if its prefab was saved inactive.
    /// </summary>
    public GameObject InGameUI()
    {
        GameObject inGameUI = (GameObject)Instantiate(RevInGameUIList("Inui"));
        inGameUI.SetActive(true);
        return inGameUI;
    }
    public GameObject InGameWorld()
    {
        return (GameObject)Instantiate(RevInGameUIList("InGame"));
    }

    public GameObject Objects()
    {
        return (GameObject)Instantiate(RevObjectsList("Case_model"));
    }
    /// <summary>
    /// The root prefab name is built from the stage number; for example, stageMap 3 looks up
    /// PointBase3.
    /// </summary>
    public GameObject Rooting(int stageMap)
    {
        return (GameObject)Instantiate(RevRootList("PointBase" + stageMap));
    }
    public GameObject RootingFree()
    {
        return (GameObject)Instantiate(RevRootList("PointBaseFree"));
    }

    public GameObject GetHummerRootBase()
    {
        return (GameObject)Instantiate(RevRootList("HummerRootBase"));
    }

    public GameObject GetSniperRootBase()
    {
        return (GameObject)Instantiate(RevRootList("SniperRootBase"));
    }
    public GameObject GetRaidRootBase()
    {
        return (GameObject)Instantiate(RevRootList("RaidRootBase"));
    }

    /// <summary>
    /// Looks up HummerRootBase, the same entry GetHummerRootBase clones, so both methods return
    /// copies of one prefab.
    /// </summary>
    public GameObject GetNoDeathRootBase()
    {
        return (GameObject)Instantiate(RevRootList("HummerRootBase"));
    }

    public GameObject GetObjectsBase()
    {
        return (GameObject)Instantiate(RevRootList("Objects"));
    }

    public GameObject GetBoomObjectsBase()
    {
        return (GameObject)Instantiate(RevRootList("BoomObjects"));
    }

    /// <summary>
    /// Chooses a decal by layer index: 12 gives concrete, 13 dirt and 14 metal. Every other layer
    /// falls back to the concrete decal.
    /// </summary>
    public GameObject GunDecalParticle(int layer)
    {
        switch (layer)
        {
            case 12:
                return (GameObject)Instantiate(RevEffectList("Decal_concrete"));
            case 13:
                return (GameObject)Instantiate(RevEffectList("Decal_dirt"));
            case 14:
                return (GameObject)Instantiate(RevEffectList("Decal_metal"));
        }
        return (GameObject)Instantiate(RevEffectList("Decal_concrete"));
    }

    public GameObject GetCriticalUI()
    {
        return (GameObject)Instantiate(RevInGameUIList("critical"));
    }

    public GameObject GetMoneyUI()
    {
        return (GameObject)Instantiate(RevInGameUIList("money"));
    }

    /// <summary>
    /// Finds the ZombieList entry whose name is the decimal text of type (for example, 7 matches
    /// "7") and applies the same shader swap as ZombieSet. The scan does not stop at a match, so if
    /// several entries share that name each one is instantiated and the last clone is returned;
    /// with no match the result is null. Unlike ZombieSet, the clone stays active, keeps
    /// Instantiate's name and gets no parent.
    /// </summary>
    public GameObject GetZombie(int type)
    {
        GameObject zombie = null;

        for (int i = 0; i < MasterData.ZombieList.Length; i++)
        {            
            if (MasterData.ZombieList[i] is GameObject && type.ToString() == MasterData.ZombieList[i].name)
            {
                zombie = (GameObject)Instantiate(MasterData.ZombieList[i]);
                if (zombie.transform.childCount == 2)
                {
                    zombie.transform.GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");                    
                }
                else if (zombie.transform.childCount == 3)
                {
                    zombie.transform.GetChild(1).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");
                    zombie.transform.GetChild(2).GetComponent<Renderer>().material.shader = Shader.Find("Mobile/BRDFLit (Supports N)");
                }
            }
        }
        return zombie;
    }

    public GameObject GetBlackScreen()
    {
        return (GameObject)Instantiate(RevInGameUIList("BlackScreen"));
    }

    /// <summary>
    /// These three getters load straight from Resources paths instead of MasterData arrays, so each
    /// asset must sit under a Resources folder at that exact path.
    /// </summary>
    public GameObject GetBG_SM_S6_HELICOPTER()
    {
        return (GameObject)Instantiate(Resources.Load("Prefab/Heilcopter/BG_SM_S6-HELICOPTER"));
    }

    public GameObject GetHelModel()
    {
        return (GameObject)Instantiate(Resources.Load("Prefab/Heilcopter/HelModel"));
    }

    public GameObject GetHummerModel()
    {
        return (GameObject)Instantiate(Resources.Load("Prefab/Hummer/Hummer_Model"));
    }

    public GameObject GetBullet()
    {
        return Instantiate(BulletBase);
    }

    /// <summary>
    /// Each clone gets a new CDestructionObjects component added at runtime before it is returned.
    /// </summary>
    public GameObject GetBoomDrum()
    {
        GameObject boomDrum = (GameObject)Instantiate(RevObjectsList("Boomdrum_model"));
        boomDrum.AddComponent<CDestructionObjects>();
        return boomDrum;
    }
    public GameObject GetScenario_PointBase()
    {
        return (GameObject)Instantiate(RevObjectsList("ScenarioPointBase"));
    }

    public GameObject GetPlayerModel()
    {
        return (GameObject)Instantiate(Resources.Load("Etc/Player_Model"));
    }
}
