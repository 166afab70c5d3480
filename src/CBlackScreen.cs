/*
 * Fades the alpha of the first child's material with coroutines that take one step every 0.01
 * seconds; the material is cached in Awake, so these coroutines depend on Awake having run.
 * FadinSeq1 lowers alpha from 1 and FadOutSeq1 raises it from 0, by the duration argument each
 * step. FadinOutSeq1 fades down by 0.005 per step and then starts FadinOutSeq2, which waits one
 * second and fades back up. Seq3 sets alpha to 0 after one second.
 */
using UnityEngine;
using System.Collections;

public class CBlackScreen : MonoBehaviour
{

    private Material material;
    
    void Awake()
    {
        material = this.transform.GetChild(0).GetComponent<Renderer>().material;
    }

    void Start()
    {
    }

    IEnumerator FadinSeq1(float duration)
    {
        Color color = new Color(1, 1, 1, 1);

        // The loop stops only once alpha passes the bound, so the last value can overshoot: a
        // duration of 0.3 from 1 writes 0.7, 0.4, 0.1, then -0.2.
        while (color.a > 0)
        {
            color.a -= duration;
            material.color = color;

            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator FadOutSeq1(float duration)
    {
        Color color = new Color(1, 1, 1, 0);

        while (color.a < 1)
        {
            color.a += duration;
            material.color = color;

            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator FadinOutSeq1()
    {
        Color color = new Color(1, 1, 1, 1);

        while (color.a > 0)
        {
            color.a -= 0.005f;
            material.color = color;

            yield return new WaitForSeconds(0.01f);
        }
        StartCoroutine("FadinOutSeq2");
    }

    IEnumerator FadinOutSeq2()
    {
        yield return new WaitForSeconds(1);

        Color color = new Color(1, 1, 1, 0);

        while (color.a < 1)
        {
            color.a += 0.005f;
            material.color = color;

            yield return new WaitForSeconds(0.01f);
        }
    }

    IEnumerator Seq3()
    {
        yield return new WaitForSeconds(1);

        material.color = new Color(1, 1, 1, 0);
    }
}
