/*
 * Writes a potion's experience text picked by the parent's name: "1" to "4" use Potion rows 0 to
 * 3. Other names leave the label unchanged.
 */
using UnityEngine;

public class CLobbyDescription : CLobbyLevelWindowBase 
{
	// Use this for initialization
	void Awake () 
	{
		switch(transform.parent.name)
		{
		case "1":
			transform.GetComponent<UILabel>().text = GetValue(0);
			break;
		case "2":
			transform.GetComponent<UILabel>().text = GetValue(1);
			break;
		case "3":
			transform.GetComponent<UILabel>().text = GetValue(2);
			break;
		case "4":
			transform.GetComponent<UILabel>().text = GetValue(3);
			break;		
		}	
	}

	string GetValue(int index)
	{
		string text = StringData.instace.GetExpUsePotionString().StringID[190049];
		// The Exp value goes between two table strings; for example, Exp 500 gives string 190049 +
		// "500" + string 190050.
		text += Server.DataTable.Potion[index].Exp.ToString();
		text += StringData.instace.GetExpUsePotionString().StringID[190050];
		return text;
	}


}
