/*
 * Flashes two screen sprites, the children damage and damage2, and fades them out. Damage stops
 * and restarts Screen, so a new hit resets the flash to full opacity rather than running a second
 * fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CDamageBase : MonoBehaviour {

    private tk2dSprite DamageScreen;
    private tk2dSprite DamageScreen2;
	
	protected virtual void Awake ()
    {
        DamageScreen = this.transform.FindChild("damage").GetComponent<tk2dSprite>();
        DamageScreen2 = this.transform.FindChild("damage2").GetComponent<tk2dSprite>();
	}

    public virtual void Damage()
    {
        StopCoroutine("Screen");
        StartCoroutine("Screen");
    }

    protected virtual IEnumerator Screen()
    {
        DamageScreen2.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        DamageScreen.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        // The amount taken off grows by 0.01 each step (0.01, 0.02, ...): alpha is 0.85 after five
        // steps and below zero by step 14. The loop goes on until value reaches 1.
        float value = 1.0f * 0.01f;

        for (; ; )
        {
            DamageScreen.color -= new Color(0, 0, 0, value);
            DamageScreen2.color -= new Color(0, 0, 0, value);
            value += 0.01f;
            if (value >= 1.0f)
    			break;

            yield return new WaitForSeconds(0.02f);
        }
    }
}
