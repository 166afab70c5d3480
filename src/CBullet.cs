/*
 * Shot parents the bullet under the effect object, places it, pushes its Rigidbody along dir with
 * force 20000 and gravity off, and deactivates it after 0.5 seconds.
 */
using UnityEngine;

public class CBullet : MonoBehaviour
{
    Rigidbody Body;
    CZombieManager ZombieMgr;
    CGameManagerBase GameMgr;
    Transform EffectBase;

    public void Shot(Vector3 pos, Vector3 dir, Quaternion qr)
    {
        this.transform.parent = GameObject.Find("effect").transform;

        // pos and qr are local to the effect object, because the parent is set first.
        this.transform.localPosition = pos;
        this.transform.localRotation = qr;

        this.GetComponent<Rigidbody>().AddForce(dir * 20000);
        this.GetComponent<Rigidbody>().useGravity = false;

        ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
        GameMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
                
        Invoke("DoDisable", 0.5f);
    }

    void DoDisable()
    {
        this.gameObject.SetActive(false);
    }

}
