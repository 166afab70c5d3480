/*
 * Fades a tk2dSprite out by lowering its alpha each frame, then sends "End" to the faded object
 * and clears the stored reference.
 */
using UnityEngine;
using System.Collections;

public class AlphaManager : MonoBehaviour {

	private GameObject CurObject;
	public IEnumerator Set( GameObject obj ){
		CurObject = obj;
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		float value = 0.01f;
		
		while(true) 
		{
			// At 0.01 per frame, a fully opaque sprite reaches zero after about 100 frames.
			sprite.color -= new Color(0f, 0f, 0f, value);
			if(sprite.color.a <= 0)
			{
				Invoke("Checked",0f); 
				break;
			}
			yield return null;
		}	
	}
	
	public void Checked(){
		CurObject.SendMessage("End");
		CurObject = null;
	}

}
