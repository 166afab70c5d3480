/*
 * Plays a looping fill animation across this object's child progress bars. Awake builds two lists
 * in child order: each child's bar, and the sprite on that child's first child. OnEnable starts
 * Load, which fills one bar at a time and makes its sprite invisible once full. After the last
 * bar, Load empties every bar, makes every sprite opaque again, waits half a second and starts
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CLobbyMapLoad : MonoBehaviour
{
    private UIProgressBar ProgressBar;
    private List<UIProgressBar> ProBarList = new List<UIProgressBar>();
    private List<UISprite> ColorList = new List<UISprite>();
    /// <summary>
    /// Index into both lists of the bar now filling. It wraps to 0 after the last child.
    /// </summary>
    private int StageNumber = 0;

	void Awake()
	{
		ProgressBar = GetComponent<UIProgressBar>();
		for (int i = 0; i < transform.childCount; i++)
		{
			ProBarList.Add(transform.GetChild(i).GetComponent<UIProgressBar>());
            ColorList.Add(transform.GetChild(i).GetChild(0).GetComponent<UISprite>());
          
		}
        
	}

	void OnEnable()
	{
        StartCoroutine("Load");
	}

    private IEnumerator Load()
    {
        while (true)
        {
            // At 0.02 per step, a bar needs 50 steps of at least 0.01 s each to reach 1.
            ProBarList[StageNumber].value += 0.02f;
            if (ProBarList[StageNumber].value >= 1)
            {
                yield return new WaitForSeconds(0.01f);
                ColorList[StageNumber].alpha = 0;

                StageNumber++;

                // Once every child's bar has filled, all bars return to 0 and all sprites to full
                // opacity before the cycle restarts.
                if (transform.childCount <= StageNumber)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        ProBarList[i].value = 0;
                        ColorList[i].alpha = 1;
                    }

                    StageNumber = 0;
                    yield return new WaitForSeconds(0.5f);
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    private IEnumerator IColor()
    {
        while (true)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                ProBarList[i].alpha = 0;
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
