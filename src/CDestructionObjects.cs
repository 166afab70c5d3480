/*
 * Runs a drum that explodes after enough hits. Each DoDamage takes 15 off 100 health, so the
 * seventh call brings it to -5 and starts Boom. One frame later Boom hides the Drum child and
 * shows the explosion effect created in Awake. It then sends GrenadeDeath with this transform to
 * the zombie manager and deactivates the object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class CDestructionObjects : MonoBehaviour
{
    int Health = 100;
    GameObject Drum;
    GameObject Effect;
    bool Once;
    bool Play;

    CZombieManager ZombieMgr;

    void Awake()
    {
        Drum = this.transform.FindChild("Drum").gameObject;
        Effect = (GameObject)Instantiate(CResources.Instance.RevEffectList("explosionProjectile1"));
        Effect.SetActive(false);
        Effect.transform.parent = this.transform;
        Effect.transform.localPosition = Vector3.zero;
        Effect.transform.localScale = new Vector3(1, 1, 1);

                
        ZombieMgr = GameObject.Find("World").GetComponent<CZombieManager>();
    }

    public void DoDamage()
    {
        if(!Once)
        {
            Health -= 15;
            if(Health <= 0)
            {
                // Once stops any later hit from lowering health or starting Boom a second time.
                Once = true;
                StartCoroutine("Boom");
            }
        }
    }

    IEnumerator Boom()
    {
        yield return null;

        if(!Play)
        {
            Play = true;
            Drum.SetActive(false);
            Effect.SetActive(true);

            // With default options SendMessage needs a receiver, so Unity logs an error if nothing
            // on the zombie manager's object has a GrenadeDeath method.
            ZombieMgr.SendMessage("GrenadeDeath", transform);

            yield return new WaitForSeconds(2.0f);

            gameObject.SetActive(false);
        }
    }
}
