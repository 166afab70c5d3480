/*
 * Resets the anchors of this object's UISprite once, when the component awakes.
 */
using UnityEngine;

public class CSpriteReset : MonoBehaviour {
	
	void Awake ()
	{
		GetComponent<UISprite>().ResetAnchors();
	}

}
