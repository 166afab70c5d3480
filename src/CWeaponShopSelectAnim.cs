/*
 * Each time the object is enabled, the sprite's fill resets to 0 and grows by 0.1 per step of at
 * least 0.01 s until it reads exactly 1. Disabling stops the coroutine.
 */
using System.Collections;
using UnityEngine;


public class CWeaponShopSelectAnim : MonoBehaviour 
{
    private UISprite sprite;

    void OnEnable()
    {
        sprite = GetComponent<UISprite>();
        sprite.fillAmount = 0;
        StartCoroutine("Amount");
    }

    void OnDisable()
    {
        StopCoroutine("Amount");
    }

    private IEnumerator Amount()
    {
        while (true)
        {
            sprite.fillAmount += 0.1f;
            if (sprite.fillAmount == 1.0f)
            {
                break;
            }
           yield return new WaitForSeconds(0.01f);
        }
    }
}
