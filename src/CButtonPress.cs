/*
 * Turns a press into a repeating event. Awake hooks the UIEventTrigger's hover-over, press and
 * release callbacks. A press raises onEventPressBtn at once and sets PressEnable. While
 * PressEnable is set, Update raises the event again each time more than LongClickDuration seconds
 * pass. Release or hover-over clears PressEnable.
 */
using UnityEngine;

public class CButtonPress : MonoBehaviour
{
	public delegate void OnPressButton();
	public event OnPressButton onEventPressBtn;
	UIEventTrigger Trigger;

	bool PressEnable = false;
	float LastPress = 0.0f;
	float LongClickDuration = 0.1f;
	UISprite ButtonSprite;

	void Awake ()
	{
		ButtonSprite = GetComponent<UISprite>();

		Trigger = GetComponent<UIEventTrigger>();	
		EventDelegate.Add(Trigger.onHoverOver, OnHoverOver); 
		EventDelegate.Add(Trigger.onPress, OnBtnPress); 
		EventDelegate.Add(Trigger.onRelease, OnHoverOut); 
	}

	public void OnBtnPress()
	{
		onEventPressBtn();
		PressEnable = true;
		LastPress = 0.0f;

	}
	public void OnHoverOut()
	{		
		LastPress = 0.0f;
		PressEnable = false;
	}

	public void OnHoverOver()
	{			
		LastPress = 0.0f;		
		PressEnable = false;
	}

	void Update()
	{
		if (PressEnable)
		{
			// A sprite named "main-button-off" pauses repeats but does not clear the press.
			if(ButtonSprite.spriteName == "main-button-off")
				return;

			// The timer restarts from 0 after each repeat, so time past 0.1 is dropped. At 60 fps
			// a repeat comes roughly every six or seven frames.
			LastPress += Time.deltaTime;
			if (LastPress > LongClickDuration)
			{
				onEventPressBtn();
				LastPress = 0 ;	
			}
		}
	}
}
