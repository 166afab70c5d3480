/*This script for button using Label color change*/

using UnityEngine;

public class ButtonLabelColor : MonoBehaviour 
{
	public UILabel targetLabel;
	public Color normalColor = new Color ((160.0f/255.0f), (154.0f/255.0f), (182.0f/255.0f), 1.0f);
	public Color pressedColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
	
	void Start ()
	{
		// With no label assigned, the UILabel on the child found under the name "Label" is used.
		if(targetLabel== null)
		{
			targetLabel = LobbyFunctions.FindChildObject(gameObject, "Label").GetComponent<UILabel>();
		}
	}
	
	/// <summary>
	/// OnPress(true) arrives on press and OnPress(false) on release, so the label shows
	/// pressedColor only while held.
	/// </summary>
	void OnPress (bool pressed)
	{
		if(pressed)
		{
			targetLabel.color = pressedColor;
		}else
		{
			targetLabel.color = normalColor;
		}
	}
}
