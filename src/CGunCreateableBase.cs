/*
 * Builds and switches the equipped guns. WeaponCreate maps a weapon id to a builder and an effect
 * variant. The builder loads the model and its muzzle effect, hides the effect under a named child
 * of the model, parents the model under Target, and adds the behaviour chosen by the model's name.
 * The result is appended to Gunlist. UseGun moves GunType through the list and shows only that
 * gun. Effect_Right and Effect_Left refresh GunModel from the active entry and then fire its
 * muzzle effect according to its id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds up to two equipped guns; GunType is the index of the active one and GunModel the weapon id
/// of the gun in use.
/// </summary>
public class CGunCreateableBase
{
    /// <summary>
    /// A struct, so Gunlist[i] returns a copy: assigning fields on that copy does not change the
    /// stored entry, but calls through its GameObject and component references reach the real
    /// objects.
    /// </summary>
    public struct CGunData
    {
        public GameObject gun;
        public GameObject effect1;
        public GameObject effect2;
        public CGunEffect compoentEffect1;
        public CGunEffect compoentEffect2;
        public CGunBase gunComponent;
        public int id;                  // the weapon id the gun was made for
    }

    /// <summary>
    /// Filled in creation order; GunType indexes the entry in use.
    /// </summary>
    List<CGunData> Gunlist = new List<CGunData>();
    int GunType;
    /// <summary>
    /// Refreshed from Gunlist[GunType].id by GetModelType before each effect switch and in UseGun.
    /// </summary>
    int GunModel;
    /// <summary>
    /// Parent for every gun model, taken from the latest WeaponCreate call.
    /// </summary>
    Transform Target;

    public int GetGunModel()
    {
        return GunModel;
    }

    public int WeaponType()
    {
        return GunType;
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
    /// </summary>
    public CGunData GetGunListInfo(int index)
    {
        return Gunlist[index];
    }

    public CGunData GetGunList()
    {
        // Before the first WeaponCreate the list is empty and this throws.
        return Gunlist[GunType];
    }

    public bool GetChangeWeapon()
    {
        // True only with exactly two guns; one gun, or three, gives false.
        return (Gunlist.Count == 2);
    }

    public void WeaponCreate(int gunType, ref Transform target)
    {
        // Id 0 adds nothing, so Gunlist holds only built guns, and the count UseGun wraps on
        // counts only those.
        if (gunType == 0)
            return;

       Target = target;
       CGunData gun = new CGunData();

    // Each id selects a builder and the effect variant handed to CResources.GetEffect_Gun. Only
    // 101700 uses the two-effect builder. An id not listed still adds an entry carrying that id,
    // with its object and component fields left null.
    switch (gunType)
    {
        case 100100:        Gun1Modul(ref gun, ref gunType, 1); break;
        case 101000:        Gun1Modul(ref gun, ref gunType, 1); break;
        case 100800:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 101100:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 101200:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100500:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100900:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 101400:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 101600:        Gun1Modul(ref gun, ref gunType, 3); break;
        case 101300:        Gun1Modul(ref gun, ref gunType, 3); break;
        case 101500:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100700:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100300:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100400:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100600:        Gun1Modul(ref gun, ref gunType, 2); break;
        case 100200:        Gun1Modul(ref gun, ref gunType, 1); break;
        case 101700:        Gun2Modul(ref gun, ref gunType, 1); break;
        case 109000:        Gun1Modul(ref gun, ref gunType, 1); break;
    }        
        // The id is set after building, so the effect switches key on the id the caller asked for.
        gun.id = gunType;
        // The local struct is copied into the list here; changes made to gun after this point
        // would not reach the list.
        Gunlist.Add(gun);
    }

    /// <summary>
    /// Loads the model and one effect, hangs the effect under the model's EF_Fire child raised 0.01
    /// on y, and then parents the model and adds its behaviour. compoentEffect2 stays null.
    /// </summary>
    void Gun1Modul(ref CGunData data, ref int gunType, int effectType)
    {
        data.gun = CResources.Instance.GetGun(gunType);
        
        data.effect1 = CResources.Instance.GetEffect_Gun(effectType);
        data.compoentEffect1 = data.effect1.AddComponent<CGunEffect>();
        EffectInit(ref data.gun, ref data.effect1, "EF_Fire", new Vector3(0, 0.01f, 0));
        DoCamHeadAttach(ref data.gun, ref data.gunComponent);
    }

    /// <summary>
    /// Same as Gun1Modul, but a second effect of the same variant goes under EF_Fire01 with no
    /// offset; Effect_Left fires that one for 101700.
    /// </summary>
    void Gun2Modul(ref CGunData data, ref int gunType, int effectType)
    {
        data.gun = CResources.Instance.GetGun(gunType);

        data.effect1 = CResources.Instance.GetEffect_Gun(effectType);
        data.compoentEffect1 = data.effect1.AddComponent<CGunEffect>();
        EffectInit(ref data.gun, ref data.effect1, "EF_Fire", new Vector3(0, 0, 0));

        data.effect2 = CResources.Instance.GetEffect_Gun(effectType);
        data.compoentEffect2 = data.effect2.AddComponent<CGunEffect>();
        EffectInit(ref data.gun, ref data.effect2, "EF_Fire01", new Vector3(0, 0, 0));
        DoCamHeadAttach(ref data.gun, ref data.gunComponent);
    }

    void EffectInit(ref GameObject gun, ref GameObject effect, string attachName, Vector3 attachPos)
    {
        // Search looks for attachName under the model; without a match the effect is left exactly
        // as loaded, with no parent, scale, renderer or layer change.
        Transform parent = CGameManagerBase.Search(gun.transform, attachName);
        if (parent == null)
            return;

        effect.transform.parent = parent;
        effect.transform.Rotate(new Vector3(0, 0, 0));
        // Zero scale and a disabled Renderer leave the new effect unseen once it is placed at
        // attachPos.
        effect.transform.localScale = Vector3.zero;
        effect.transform.localPosition = attachPos;
        effect.GetComponent<Renderer>().enabled = false;
        effect.layer = CDefineManager.Layer_Weapon;
    }


    /// <summary>
    /// Parents the model under Target, places it, and adds the CGunBase subclass that matches the
    /// model's name, returned through gunComponent. A null model is skipped, so gunComponent keeps
    /// its default null.
    /// </summary>
    void DoCamHeadAttach(ref GameObject gun, ref CGunBase gunComponent)
    {
        // 총 부착
        if (gun != null)
        {
            gun.transform.parent = Target;
                gun.layer = 9;
                // Drops the last seven characters, so "Pistol_Model(Clone)" becomes "Pistol_Model"
                // for the switch below; a name shorter than seven characters makes Substring throw
                // ArgumentOutOfRangeException.
                gun.name = gun.name.Substring(0, gun.name.Length - 7);

                // Each case sets a fixed local position and rotation under Target and adds one
                // behaviour class. A name not listed keeps its loaded placement, and gunComponent
                // stays null.
                switch (gun.name)

                {
                    case "DualPistol_Model":
                    gun.transform.localPosition = new Vector3(0.0f, -0.35f, -0.08f);
                    gun.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    // The only model given CDualPistol, whose second shot event calls Effect_Left.
                    gunComponent = gun.AddComponent<CDualPistol>();
                    break;

                    case "Pistol_Model":
                    gun.transform.localPosition = new Vector3(0.068f, -0.33f, -0.06f);
                    gun.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    gunComponent = gun.AddComponent<CWeapon_PistolType>();
                    break;

                    case "M16A_Model":
                    gun.transform.localPosition = new Vector3(0.13f, -0.33f, -0.025f);
                    gun.transform.localEulerAngles = new Vector3(0, 13.8f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "UZ_SMG_Model":
                    gun.transform.localPosition = new Vector3(0.086f, -0.32f, -0.0217f);
                    gun.transform.localRotation = Quaternion.identity;
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "M92f_Model":
                    gun.transform.localPosition = new Vector3(0.03281999f, -0.3316927f, -0.08826351f);
                    
                    gun.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    gunComponent = gun.AddComponent<CWeapon_PistolType>();
                    break;                   

                    case "M602_Model":
                    gun.transform.localPosition = new Vector3(0.05572355f, -0.3418946f, -0.03095316f);
                    gun.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "M110_Model":
                    gun.transform.localPosition = new Vector3(0.120f, -0.340f, -0.040f);
                    gun.transform.localEulerAngles = new Vector3(0, 10.0f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "M4A1_Model":
                    gun.transform.localPosition = new Vector3(0.1159281f, -0.3368598f, -0.02323823f);
                    gun.transform.localEulerAngles = new Vector3(0, 7.660001f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "AK47_Model":
                    gun.transform.localPosition = new Vector3(0.1218468f, -0.3294601f, -0.0436828f);
                    gun.transform.localEulerAngles = new Vector3(0, 10.86f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "AK200_Model":
                    gun.transform.localPosition = new Vector3(0.130f, -0.320f, -0.0090f);
                    gun.transform.localEulerAngles = new Vector3(0, 10.0f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "AKM13_Model":
                    gun.transform.localPosition = new Vector3(0.07207477f, -0.3338488f, -0.03109968f);
                    gun.transform.localEulerAngles = new Vector3(0, 0f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;       

                    case "AKS74_Model":
                    gun.transform.localPosition = new Vector3(0.1081718f, -0.3321434f, -0.02050304f);
                    gun.transform.localEulerAngles = new Vector3(0, 7.29f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "HK416_Model":
                    gun.transform.localPosition = new Vector3(0.1227867f, -0.3339597f, -0.03f);
                    gun.transform.localEulerAngles = new Vector3(0, 5.86f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "MK18_Model":
                    gun.transform.localPosition = new Vector3(0.1294878f, -0.3336659f, 0.001437031f);
                    gun.transform.localEulerAngles = new Vector3(0, 4.3f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;

                    case "MP5_Model":
                    gun.transform.localPosition = new Vector3(0.1400263f, -0.321388f, -0.01258052f);
                    gun.transform.localEulerAngles = new Vector3(0, 6.35f, 0);
                    gunComponent = gun.AddComponent<CWeapon_RifleType>();
                    break;
                    
                    case "GEMM134_Model":
                    // This x value is 0.9657377e-06, which is practically zero, so the model is
                    // centred horizontally.
                    gun.transform.localPosition = new Vector3(0.9657377e-06f, -0.35f, -0.1146857f);
                    gun.transform.localEulerAngles = new Vector3(0, 0f, 0);
                    // GEMM134, SPAS12 and M120 each get their own class; pistols share
                    // CWeapon_PistolType, and the other rifle-like models share CWeapon_RifleType.
                    gunComponent = gun.AddComponent<CGEMM134>();
                    break;

                    case "SPAS12_Model":
                    gun.transform.localPosition = new Vector3(0.09988334f, -0.3364971f, -0.04562811f);
                    gun.transform.localEulerAngles = new Vector3(0, 0, 0);
                    gunComponent = gun.AddComponent<CSPAS12>();           
                    break;

                    case "M120_Model":
                    gun.transform.localPosition = new Vector3(0.05582392f, -0.3207546f, -0.02618528f);
                    gun.transform.localEulerAngles = new Vector3(0, 0, 0);
                    gunComponent = gun.AddComponent<CM120>();
                    break;
                }

                // Scale is reset to 1 for every model, listed or not.
                gun.transform.localScale = new Vector3(1, 1, 1);
        }
    }


    /// <summary>
    /// Fires the first muzzle effect of the gun in use, with arguments chosen by its id; GunModel
    /// is refreshed first so a switch made by UseGun takes effect. An id not listed shows nothing.
    /// </summary>
    public void Effect_Right()
    {
        GetModelType();
        switch (GunModel)
        {
            case 100100: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100200: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100300: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100400: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100500: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100600: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100700: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100800: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100900: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101000: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101100: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101200: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101300: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101400: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101500: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101600: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;           
            case 101700: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            // 109000 is the only id called with 0 as the first argument and 4 as the second.
            case 109000: Gunlist[GunType].compoentEffect1.DoEnalbe(0.0f, 4);  break;
        }
    }

    /// <summary>
    /// Differs from Effect_Right only for 101700, which uses the second effect built by Gun2Modul;
    /// every other id has a null compoentEffect2 and uses the first effect.
    /// </summary>
    public void Effect_Left()
    {
        GetModelType();
        switch (GunModel)
        {
            case 100100: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100200: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100300: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100400: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100500: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100600: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100700: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 1); break;
            case 100800: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 100900: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101000: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101100: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101200: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101300: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101400: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101500: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101600: Gunlist[GunType].compoentEffect1.DoEnalbe(0.05f, 2); break;
            case 101700: Gunlist[GunType].compoentEffect2.DoEnalbe(0.05f, 1); break;
            case 109000: Gunlist[GunType].compoentEffect1.DoEnalbe(0.0f, 4); break;
        }
    }

    void GetModelType()
    {
        // The gun in use, not the lobby's equipped slots: the sniper mission makes its own gun.
        GunModel = Gunlist[GunType].id;
    }

    /// <summary>
    /// With bChange, GunType steps around the list: two guns go 0 to 1 to 0, and one gun stays at
    /// 0. An empty list makes the modulo throw DivideByZeroException. Without bChange the current
    /// gun is just shown again.
    /// </summary>
    public void UseGun(bool bChange)
	{		
        if (bChange)
        {
            GunType++;
            GunType = GunType % Gunlist.Count;
        }
        
        for (int i = 0; i < Gunlist.Count; i++)
        {
            // Hiding every gun first means only the chosen one is left active; an entry whose gun
            // is null throws NullReferenceException here.
            Gunlist[i].gun.SetActive(false);
        }

                GetModelType();                        
                Gunlist[GunType].gun.SetActive(true);
                // Starts the raise clip by name directly on the model's Animator, instead of
                // setting the State integer.
                Gunlist[GunType].gun.GetComponent<Animator>().Play("Base Layer.ChangeUp_4");
    }

    public GameObject CurrentGun()
    {
        return Gunlist[GunType].gun;
    }

    public CGunBase GetWeaponBase()
    {         
        // Null when DoCamHeadAttach had no case for the model's name, or when the id was not in
        // WeaponCreate's switch.
        return Gunlist[GunType].gunComponent;
    }
}
