/*
 * Runs a thrown grenade that explodes right after its first contact. Throw turns back on what a
 * previous explosion turned off and pushes the Rigidbody. OnCollisionEnter hides child 1, disables
 * the collider and starts Boom. Boom shows the explosion effect made in Awake, stops and hides the
 * grenade, and notifies the zombie and bullet managers by SendMessage. It then deactivates the
 * object DisableTime seconds later.
 */
using UnityEngine;
using System.Collections;

public class CGrenade : MonoBehaviour
{
    Rigidbody Body;
    float Bound;
    float BoomTime;
    float DisableTime;
    GameObject Projectile;
    TrailRenderer Trail;

    CZombieManager ZombieMgr;
    CBulletManager BulletMgr;

    void Awake()
    {
        Body = GetComponent<Rigidbody>();

        Bound = 5.0f;
        BoomTime = 2.0f;
        DisableTime = 3.0f;
        Projectile = (GameObject)Instantiate(CResources.Instance.RevEffectList("explosionProjectile1"));
        Projectile.SetActive(false);
        Projectile.transform.parent = this.transform;
        Projectile.transform.localPosition = new Vector3(0, 0, 0);
        Projectile.transform.localScale = new Vector3(1, 1, 1);

        Trail = transform.GetComponent<TrailRenderer>();
        ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
        BulletMgr = GameObject.Find("World").GetComponent<CBulletManager>();
    }

    IEnumerator Boom()
    {
        yield return new WaitForSeconds(BoomTime);

        Projectile.SetActive(true);
        Body.velocity = Vector3.zero;
        this.GetComponent<Renderer>().enabled = false;
        Trail.enabled = false;

        // DontRequireReceiver lets this call go quietly if there is no GrenadeDeath handler; the
        // GrenadeKick call below uses default options and needs a receiver.
        ZombieMgr.SendMessage("GrenadeDeath", transform, SendMessageOptions.DontRequireReceiver);
        BulletMgr.SendMessage("GrenadeKick");

        yield return new WaitForSeconds(DisableTime);

        gameObject.SetActive(false);
    }

    public void Throw(Vector3 pos, Vector3 dir)
    {
        this.transform.position = pos;
        // A reused grenade gets back what its last contact and explosion turned off.
        this.GetComponent<SphereCollider>().enabled = true;
        this.GetComponent<Renderer>().enabled = true;
        Trail.enabled = true;
        this.transform.GetChild(1).gameObject.SetActive(true);
        Projectile.SetActive(false);
        // Applies a 2200 force along dir. The fuse starts only in OnCollisionEnter.
        Body.AddForce(dir * 2200);
    }

    void OnCollisionEnter(Collision collision)
    {
        this.transform.GetChild(1).gameObject.SetActive(false);

        // With the collider off, no further contacts arrive, so Boom is started only once per
        // throw.
        this.GetComponent<SphereCollider>().enabled = false;

        // A zero wait makes the WaitForSeconds in Boom end on the next frame, so the explosion
        // follows the contact almost at once.
        BoomTime = 0.0f;
        StartCoroutine("Boom");
    }
}
