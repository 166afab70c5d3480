/*
 * Draws five level buttons. Each button sets the same m_Rate on every assigned enemy and shows a
 * "Change Level..." banner for two seconds. Swich_Level maps level 1 to 2.0 down to level 5 to
 * 0.1, then starts the Change coroutine. The coroutine toggles Change_Level, which OnGUI reads to
 * decide whether to draw the banner.
 */
using UnityEngine;
using System.Collections;

public class DI_Level : MonoBehaviour
{
	public m_Enemy_Example[] Enemis;
	protected bool Change_Level = false;
	public GUIStyle m_SimpleStyle;


	void Swich_Level(int level)
	{
		// Any level outside 1–5 leaves the rates unchanged but still shows the banner.
		switch (level)
		{
			case 1:
				foreach (m_Enemy_Example child in Enemis)
				{
					child.m_Rate = 2f;
				}
				break;
			case 2:
				foreach (m_Enemy_Example child in Enemis)
					{
					child.m_Rate = 1.5f;
				}
				break;
			case 3:
				
				foreach (m_Enemy_Example child in Enemis)
					{
					child.m_Rate = 1.0f;
				}
				break;
			case 4:
				
				foreach (m_Enemy_Example child in Enemis)
					{
					child.m_Rate = .5f;
				}
				break;
			case 5:
				
				foreach (m_Enemy_Example child in Enemis)
				{
					child.m_Rate = .1f;
				}
				break;
			}
		// Pressing again within two seconds starts a second coroutine, and the earlier one clears
		// the banner at its own deadline.
		StartCoroutine(Change());
	}

	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(10, 10, 225, 200));
		GUILayout.BeginVertical("box");
		GUILayout.Space(25);

		if(GUILayout.Button("level 1",m_SimpleStyle,GUILayout.Height(30)))
			Swich_Level(1);
		
		GUILayout.Space(5);
		
		if (GUILayout.Button ("level 2" ,m_SimpleStyle,GUILayout.Height (30)))
			Swich_Level(2);

		GUILayout.Space(5);
		
		if(GUILayout.Button("level 3",m_SimpleStyle,GUILayout.Height(30)))
			Swich_Level(3);

		GUILayout.Space(5);

		if(GUILayout.Button ("level 4" ,m_SimpleStyle,GUILayout.Height (30)))
			Swich_Level(4);

		GUILayout.Space(5);
		
		if(GUILayout.Button ("level 5" ,m_SimpleStyle,GUILayout.Height (30)))
			Swich_Level(5);
		GUILayout.Space(5);
		
		GUILayout.EndVertical();

		GUILayout.EndArea();
		// Drawn outside the button area, near the middle of the screen.
		if(Change_Level)
			GUI.Box(new Rect(Screen.width/2-100,Screen.height/2,250,30),"Change Level...",m_SimpleStyle);
	}

	
	IEnumerator Change ()
	{
		Change_Level = true;
		yield return new WaitForSeconds(2);
		Change_Level = false;
	}
}
