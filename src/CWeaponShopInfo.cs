/*
 * Shows five stat bars for a weapon in the shop. Awake caches the server weapon table and each
 * stat row's Progress bar. CurrentWeaponInfo works out the table row for the user's level of the
 * given weapon. It then starts one delayed coroutine per bar that fills the bar toward a
 * normalized stat value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CWeaponShopInfo : CWeaponShopBase
{
    private ServerTableWeapon[] Weapon;
    private ServerTableWeapon CurrentWeapon;
    /// <summary>
    /// Indexed by (int)EProperties, whose five values fit this array of five.
    /// </summary>
    private CInfoPropertiesData[] ListInfo = new CInfoPropertiesData[5];

    private enum EProperties
    {
        eDamage,
        eVelocity,
        eMagazine,
        eWeight,
        eRange,
    }

    public struct CInfoPropertiesData
    {
        public GameObject Obj;
        public UIProgressBar ProgressBar;
    }

    private void Awake()
    {
        Transform Form = transform.Find("WeaponInfo/Bottom/info");

        // 서버 테이블
        Weapon = Server.DataTable.Weapon;

        // 기본 정보
        Init(EProperties.eDamage, Form.FindChild("Damage"));
        Init(EProperties.eVelocity, Form.FindChild("Velocity"));
        Init(EProperties.eMagazine, Form.FindChild("Magazine"));
        Init(EProperties.eWeight, Form.FindChild("Weight"));
        Init(EProperties.eRange, Form.FindChild("Range"));
    }

    private void Init(EProperties properties, Transform form)
    {
        ListInfo[(int)properties].Obj = form.gameObject;
        ListInfo[(int)properties].ProgressBar = form.FindChild("Progress").GetComponent<UIProgressBar>();
    }

    // 정보 갱신
    public void CurrentWeaponInfo(int weaponID)
    {
        // Stops earlier bar animations, so a quick switch between weapons does not leave two
        // coroutines writing to one bar.
        StopAllCoroutines();

        int UserCount = Server.UserData.WeaponList.Length;
        int ServerCount = Weapon.Length;
        int ID = weaponID;

        int Level = 0;

        for (int i = 0; i < UserCount; i++)
        {
            if (weaponID == Server.UserData.WeaponList[i].ID)
            {
                // An owned weapon uses the row at its ID plus LV-1, clamped to 0-3. Base ID 100 at
                // LV 3 reads row 102, and at LV 6 reads row 103. A weapon that is not owned uses
                // its base row.
                Level = Server.UserData.WeaponList[i].LV - 1;
                Level = Mathf.Clamp(Level, 0, 3);

                ID += Level;

                break;
            }
        }

        for (int i = 0; i < ServerCount; i++)
        {
            if (ID == Weapon[i].WeaponID)
            {
                CurrentWeapon = Weapon[i];

                // 무기 정보 갱신
                StartCoroutine(IProgressAnim(EProperties.eDamage, 0.1f, (float)(CurrentWeapon.Power / 3.0f)));
                StartCoroutine(IProgressAnim(EProperties.eVelocity, 0.2f, (float)((0.5f) - CurrentWeapon.Velocity)));
                StartCoroutine(IProgressAnim(EProperties.eMagazine, 0.3f, CurrentWeapon.Magazine / 200.0f));
                StartCoroutine(IProgressAnim(EProperties.eWeight, 0.4f, (float)(CurrentWeapon.Weight / 24.0f)));
                StartCoroutine(IProgressAnim(EProperties.eRange, 0.5f, (float)(CurrentWeapon.Range / 70.0f)));

                break;
            }
        }
    }

    private IEnumerator IProgressAnim(EProperties properties, float delay, float value)
    {
        float count = 0.0f;

        ListInfo[(int)properties].ProgressBar.value = 0.0f;

        yield return new WaitForSeconds(delay);

        // Every 0.01 s, count grows by 0.01 until it reaches value, and each step sets the bar a
        // deltaTime fraction of the way from count toward value. A target of zero or less leaves
        // the bar at 0.
        while (true)
        {
            if (count >= value)
                break;

            ListInfo[(int)properties].ProgressBar.value = Mathf.Lerp(count, value, Time.deltaTime * 1);

            count += 0.01f;

            yield return new WaitForSeconds(0.01f);
        }
    }
}
