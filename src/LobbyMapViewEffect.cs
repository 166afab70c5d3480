/*
 * Shows this object's renderer only while the main menu's map slider is below 0.4, checking the
 * slider every frame.
 */
using UnityEngine;

public class LobbyMapViewEffect : MonoBehaviour 
{


    UISlider MapSlider;

	void Awake () 
    {
        // The slider is found once in Awake, so the MainMenu that LobbyCreateID.Success creates
        // under MenuUIRoot must already be active; the renderer starts hidden.
        MapSlider = GameObject.Find("MenuUIRoot/MainMenu/LobbyLeftMenu/MapView/bg").GetComponent<UISlider>();
        GetComponent<Renderer>().enabled = false;
	}
	
	
	void Update () 
    {
        if (MapSlider.value < 0.4f)
        {
            if(!GetComponent<Renderer>().enabled)
            {
                GetComponent<Renderer>().enabled = true;
            }
        }
        else
        {
            if (GetComponent<Renderer>().enabled)
            {
                GetComponent<Renderer>().enabled = false;
            }
        }
	}
}
