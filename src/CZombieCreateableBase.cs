/*
 * Builds the pool of inactive zombies for the selected stage from server data tables and keeps a
 * registry of them. The outer object's Make creates a ZombieLevel and runs LevelBase.Make, which
 * caches scene anchors and the resource loader, and CreateableZombie can only be used after that.
 * Each CreateableZombie call resolves one monster entry into a class-table record and a model,
 * then attaches the behaviour component chosen by game mode and type. It parents the model under
 * zombieBase/buffer/<ability ID>, adds a shadow and a direction marker, and Setting registers it
 * in ZombieList and deactivates it. CZombieManager.DoReSpawn later draws zombies from those same
 * buffer children.
 */
using UnityEngine;
using System.Collections.Generic;

public class CZombieCreateableBase
{
    /// <summary>
    /// One registry entry: the stats a zombie was built with, its scene object, and the behaviour
    /// component found on that object.
    /// </summary>
    public class CZombieData
    {
        public float power;
        public float health;
        public float healthMax;
        public int type;

        public GameObject obj;
        public CZombieBase zombieComponent;
    }

    public CZombieCreateableBase()
    {
    }


    /// <summary>
    /// Forwards to the level built by Make, so before Make runs levelBase is null and this call
    /// throws a NullReferenceException.
    /// </summary>
    public Dictionary<int, CZombieData> GetZombieList()
    {
        return levelBase.GetZombieList();
    }

    public LevelBase GetLevelBase()
    {
        return levelBase;
    }




    /// <summary>
    /// The build steps a level implements. Make prepares shared state once, and CreateableZombie
    /// applies Shadow, TargetUIMake and Setting to each zombie in that order.
    /// </summary>
    public abstract class CreativeBase
    {
        public abstract void Make();

        public abstract void Shadow(ref GameObject obj);

        public abstract void TargetUIMake(ref CZombieBase obj);

        public abstract void Setting(ref CZombieClassTableMake.CZombieClassType classTable, ref GameObject obj, ref CZombieBase com);
    }

    public class LevelBase : CreativeBase
    {
        #region Member variable.
        protected CResources Resource;
        protected Transform BufferBase;
        protected Transform NoDeathBufferBase;
        protected Transform UINaviBase;

        /// <summary>
        /// Keyed by build order. Each Make replaces it with an empty dictionary.
        /// </summary>
        protected Dictionary<int, CZombieData> ZombieList;
        protected CZombieClassTableMake ClassTable;

        /// <summary>
        /// Scratch state reused by CreateableZombie, so only one zombie may be assembled at a time;
        /// IndexCount is the next ZombieList key.
        /// </summary>
        private int IndexCount;
        private CZombieClassTableMake.CZombieClassType classTable;
        private GameObject obj;
        #endregion

        public Dictionary<int, CZombieData> GetZombieList()
        {
            return ZombieList;
        }



        /// <summary>
        /// Applies the stage bonus and registers the zombie. The bonus comes from the first
        /// StageClass row whose StageClassID matches the selected stage, and with no match both
        /// bonuses stay 0. The table values are scaled by 0.01 and added, not multiplied: Health
        /// 100 with HpUP 50 gives health 100.5, while healthMax keeps 100 without the bonus.
        /// </summary>
        public override void Setting(ref CZombieClassTableMake.CZombieClassType classTable, ref GameObject obj, ref CZombieBase com)
        {

            int StageClassID = Server.DataTable.Stage[MasterData.LobbySelectStageNum].StageClassID;
            float UpHp = 0;
            float UpPower = 0;


            for (int i = 0; i < Server.DataTable.StageClass.Length; ++i)
            {
                if (Server.DataTable.StageClass[i].StageClassID == StageClassID)
                {
                    UpHp = Server.DataTable.StageClass[i].HpUP * 0.01f;
                    UpPower = Server.DataTable.StageClass[i].PowerUP * 0.01f;
                    break;
                }
            }

            CZombieData zombieData = new CZombieData();

            zombieData.power = classTable.Power + UpPower;
            zombieData.type = classTable.Type;
            zombieData.health = classTable.Health + UpHp;
            zombieData.healthMax = classTable.Health;
            zombieData.obj = obj;
            // Reads back the component CreateableZombie added, and SetInfo receives the boosted
            // power and health.
            zombieData.zombieComponent = zombieData.obj.GetComponent<CZombieBase>();
            zombieData.zombieComponent.SetInfo(classTable.Type, zombieData.power, zombieData.health, classTable.Motion, 1);
            // Listed under the order it was built in, from 0.
            ZombieList.Add(IndexCount++, zombieData);
            // Stays inactive in the buffer until a spawner takes it out.
            zombieData.obj.SetActive(false);
        }

        /// <summary>
        /// Creates a direction marker, parents it under the dirlist UI anchor, resets its local
        /// position to the origin and hides it, then stores it on the zombie component.
        /// </summary>
        public override void TargetUIMake(ref CZombieBase obj)
        {
            obj.UINavi = Resource.UIDirection();
            obj.UINavi.transform.parent = UINaviBase;

            // UI position.
            Vector3 localPos = obj.UINavi.transform.localPosition;
            obj.UINavi.transform.localPosition = new Vector3(0, 0, 0);

            obj.UINavi.SetActive(false);
        }

        /// <summary>
        /// Attaches the shadow as a child of the zombie, 0.15 units above its origin, so it moves
        /// with the model.
        /// </summary>
        public override void Shadow(ref GameObject obj)
        {
            GameObject shadow = Resource.Shadows();
            shadow.name = "zombiehadows";

            Transform shadowTransBase = shadow.transform;
            shadowTransBase.parent = obj.transform;
            shadowTransBase.localPosition = new Vector3(0f, 0.15f, 0f);
        }

        /// <summary>
        /// Must run before any zombie is built, because the Find calls resolve scene objects by
        /// path. Calling it again replaces ZombieList and drops earlier entries, but IndexCount
        /// keeps counting.
        /// </summary>
        public override void Make()
        {
            ZombieList = new Dictionary<int, CZombieData>();
            UINaviBase = GameObject.Find("Inui/tk2dCamera/Anchor/Mid_C_Anchor/dirlist").transform;
            BufferBase = GameObject.Find("zombieBase/buffer").transform;
            NoDeathBufferBase = GameObject.Find("zombieBase/noDeath").transform;
            Resource = GameObject.Find("World").GetComponent<CResources>();
        }

        public virtual void CreateableNoDeathZombie()
        {
        }

        public virtual void CreateableRaidZombie(ref int reCounting, int type)
        {
        }

        /// <summary>
        /// Builds one zombie for the Monstar row whose AbilityID equals type. reCounting selects
        /// which entry of that row's AbilityInfo list to use and is wrapped in place, so the caller
        /// sees the reduced value. The matching MonstarInfo row supplies health, power and model
        /// ID, and its info ID sets the type and motion. If no Monstar row matches, classTable and
        /// obj keep what the previous call left in them.
        /// </summary>
        public virtual void CreateableZombie(ref int reCounting, int type)
        {
            // com stays null unless a mode, game type and zombie type below match; such a zombie
            // is not built.
            int motion = 0;
            CZombieBase com = null;
            int tmpMotionType = (int)CZombieManager.EZombieAnimationState.Walk;

            int monstarCount = Server.DataTable.Monstar.Length;
            int monstarInfoCount = Server.DataTable.MonstarInfo.Length;

            int type_ = 0;
            int enchantHp = 0;
            int enchantPower = 0;

            for (int i = 0; i < monstarCount; ++i)
            {
                if (Server.DataTable.Monstar[i].AbilityID == type)
                {
                    int abilityInfoCount = Server.DataTable.Monstar[i].AbilityInfo.Length;

                    for (int j = 0; j < monstarInfoCount; ++j)
                    {

                        // Wraps the selector into the list, so with 3 entries a value of 7 becomes
                        // 1. An empty AbilityInfo list makes this integer modulo throw a
                        // DivideByZeroException.
                        reCounting = reCounting % abilityInfoCount;
                        int infoID = Server.DataTable.Monstar[i].AbilityInfo[reCounting];

                        if (Server.DataTable.MonstarInfo[j].AbilityInfoID == infoID)
                        {
                            // Motion defaults to Walk; some info IDs below switch it to Run.
                            tmpMotionType = (int)CZombieManager.EZombieAnimationState.Walk;

                            // Maps info ID to zombie type. 11 gives 2, 12 gives 3, 16 gives 4, and
                            // the other IDs from 1 to 15 give 1. Run is used for 4 to 7 and for 9.
                            // An ID outside 1 to 16 leaves type_ at 0, which matches no component
                            // case below.
                            switch (infoID)
                            {
                                case 1:
                                    type_ = 1;
                                    break;
                                case 2:
                                    type_ = 1;
                                    break;
                                case 3:
                                    type_ = 1;
                                    break;
                                case 4:
                                    type_ = 1;
                                    tmpMotionType = (int)CZombieManager.EZombieAnimationState.Run;
                                    break;
                                case 5:
                                    type_ = 1;
                                    tmpMotionType = (int)CZombieManager.EZombieAnimationState.Run;
                                    break;
                                case 6:
                                    type_ = 1;
                                    tmpMotionType = (int)CZombieManager.EZombieAnimationState.Run;
                                    break;
                                case 7:
                                    type_ = 1;
                                    tmpMotionType = (int)CZombieManager.EZombieAnimationState.Run;
                                    break;
                                case 8:
                                    type_ = 1;
                                    break;
                                case 9:
                                    type_ = 1;
                                    tmpMotionType = (int)CZombieManager.EZombieAnimationState.Run;
                                    break;
                                case 10:
                                    type_ = 1;
                                    break;
                                case 11:
                                    type_ = 2;
                                    break;
                                case 12:
                                    type_ = 3;
                                    break;
                                case 13:
                                    type_ = 1;
                                    break;
                                case 14:
                                    type_ = 1;
                                    break;
                                case 15:
                                    type_ = 1;
                                    break;
                                case 16:
                                    type_ = 4;
                                    break;
                            }

                            // Enchant values are added only in game mode 2 with the raid mode
                            // type, read from MonstarRegenRaid at the wrapped reCounting index. In
                            // every other case both stay 0.
                            switch (MasterData.GameMode)
                            {
                                case 1:
                                    break;
                                case 2:
                                    switch (MasterData.GameModeType)
                                    {
                                        case CDefineManager.InGameMode_Raid:

                                            enchantHp = Server.DataTable.MonstarRegenRaid[reCounting].RaidMonstarHPEnchant;
                                            enchantPower = Server.DataTable.MonstarRegenRaid[reCounting].RaidMonstarPowerEnchant;
                                            break;
                                    }
                                    break;
                            }

                            classTable.Type = type_;
                            classTable.Health = Server.DataTable.MonstarInfo[j].MonstarHP + enchantHp;
                            classTable.Power = Server.DataTable.MonstarInfo[j].MonstarPower + enchantPower;
                            classTable.Motion = tmpMotionType;
                            // The model is fetched before the component is chosen, so a model with
                            // no matching component is created and then destroyed.
                            obj = Resource.GetZombie(Server.DataTable.MonstarInfo[j].MonstarID);

                            break;
                        }
                    }
                    break;
                }
            }

            // Scenario and Sniper accept types 1 to 4. Helicopter and Hummer accept only 1 to 3
            // and use one component for all three. Any other game type in mode 2 goes to the raid
            // branch, where type 4 gets CZombieC1_Normal. Mode 1 and mode 2 pick on
            // MissionTable.GameType, while the nested raid test looks at GameModeType.
            switch (MasterData.GameMode)
            {
                case 1:
                    {
                        switch (MasterData.MissionTable.GameType)
                        {
                            case CDefineManager.InGameMode_Scenario:
                                switch (classTable.Type)
                                {
                                    case 1:
                                        com = obj.AddComponent<CZombieC1_Normal>();
                                        break;
                                    case 2:
                                        com = obj.AddComponent<CZombieType_Special>();
                                        break;
                                    case 3:
                                        com = obj.AddComponent<CZombieDog>();
                                        break;
                                    case 4:
                                        com = obj.AddComponent<CZombieC1_MBoss>();
                                        break;
                                }
                                break;
                            case CDefineManager.InGameMode_Sniper:
                                switch (classTable.Type)
                                {
                                    case 1:
                                        com = obj.AddComponent<CZombieC1_Normal>();
                                        break;
                                    case 2:
                                        com = obj.AddComponent<CZombieType_Special>();
                                        break;
                                    case 3:
                                        com = obj.AddComponent<CZombieDog>();
                                        break;
                                    case 4:
                                        com = obj.AddComponent<CZombieC1_MBoss>();
                                        break;
                                }
                                break;
                        }
                    }
                    break;
                case 2:
                    {

                        switch (MasterData.MissionTable.GameType)
                        {
                            case CDefineManager.InGameMode_Helicopter:
                                switch (classTable.Type)
                                {
                                    case 1:
                                        com = obj.AddComponent<CZombieType_Walk>();
                                        break;
                                    case 2:
                                        com = obj.AddComponent<CZombieType_Walk>();
                                        break;
                                    case 3:
                                        com = obj.AddComponent<CZombieType_Walk>();
                                        break;
                                }
                                break;
                            case CDefineManager.InGameMode_Hummer:
                                switch (classTable.Type)
                                {
                                    case 1:
                                        com = obj.AddComponent<CZombieType_TargetWalk>();
                                        break;
                                    case 2:
                                        com = obj.AddComponent<CZombieType_TargetWalk>();
                                        break;
                                    case 3:
                                        com = obj.AddComponent<CZombieType_TargetWalk>();
                                        break;
                                }
                                break;
                            default:
                                switch (MasterData.GameModeType)
                                {
                                    case CDefineManager.InGameMode_Raid:
                                        switch (classTable.Type)
                                        {
                                            case 1:
                                                com = obj.AddComponent<CZombieC1_Normal>();
                                                break;
                                            case 2:
                                                com = obj.AddComponent<CZombieType_Special>();
                                                break;
                                            case 3:
                                                com = obj.AddComponent<CZombieDog>();
                                                break;
                                            case 4:
                                                com = obj.AddComponent<CZombieC1_Normal>();
                                                break;
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    break;
            }

            if (com == null)
            {
                Object.Destroy(obj);
                return;
            }

            // The buffer child is named after the ability ID passed in, not classTable.Type, and
            // DoReSpawn in CZombieManager looks up the same name to take zombies from the pool.
            // Setting runs last because it reads the component added above and then deactivates
            // the object.
            obj.transform.parent = BufferBase.FindChild(type.ToString());
            Shadow(ref obj);
            TargetUIMake(ref com);
            Setting(ref classTable, ref obj, ref com);
        }
    }

    /// <summary>
    /// The level that Make creates. It overrides only Make and calls the base version, so all
    /// building comes from LevelBase.
    /// </summary>
    public class ZombieLevel : LevelBase
    {
        public override void Make()
        {
            base.Make();
        }

    }



    private LevelBase levelBase;

    /// <summary>
    /// Must be called before GetZombieList or GetLevelBase. Calling it again replaces the level,
    /// and its ZombieList, with a fresh one.
    /// </summary>
    public void Make()
    {
        levelBase = new ZombieLevel();
        levelBase.Make();
    }
}
