/*
 * Runs a popup sprite that rises and fades each time its object is enabled. Awake parents it under
 * the criticalBase UI anchor. Show tweens it from zero to 50 units up over 0.8 seconds and starts
 * ColorEmt. ColorEmt lowers alpha by 0.02 every 0.01 seconds and deactivates the object once alpha
 * is 0.1 or less.
 */
using UnityEngine;
using System.Collections;

public class CCritical : MonoBehaviour
{
    TweenPosition TwPos;
    TweenColor TwColor;

    tk2dSprite tkSprite;

    float AlphaValue;

    void Awake()
    {
        this.transform.parent = GameObject.Find(CGameUIset.AnchorBaseName + "Mid_C_Anchor/criticalBase").transform;
        this.transform.localPosition = Vector3.zero;

        tkSprite = this.GetComponent<tk2dSprite>();

        AlphaValue = 1.0f;
    }

    void OnEnable()
    {
        // A reused popup fades from full alpha again.
        AlphaValue = 1.0f;
        Show();
    }

    void Show()
    {
        TwPos = TweenPosition.Begin(this.gameObject, 0.8f, Vector3.zero);

        TwPos.from = Vector3.zero;
        TwPos.to = new Vector3(0, 50, 0);

        StartCoroutine("ColorEmt");
    }

    IEnumerator ColorEmt()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.01f);

            AlphaValue -= 0.02f;

            tkSprite.color = new Color(1, 1, 1, AlphaValue);

            // Starting from 1.0 this takes about 45 steps (1.0 - 45 * 0.02 = 0.1), at least 0.45
            // seconds, so the object can vanish before the 0.8-second tween ends.
            if (AlphaValue <= 0.1f)
            {
                Disable();
                break;
            }
        }

    }

    void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
