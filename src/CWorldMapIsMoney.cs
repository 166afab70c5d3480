/*
 * Flies a coin icon from a map object to the gold or cash counter in the lobby's top menu and pops
 * that counter on arrival. SetTarget places this object and starts Moveing. Moveing eases toward
 * the counter each step until it is near, then plays the coin sound, restarts the counter's
 * TweenScale and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class CWorldMapIsMoney : MonoBehaviour {
	
	GameObject Target;
	Transform MyTransform;
	
	public void SetTarget(Transform target, string type){
		Transform mainCamera = GameObject.Find("MapUIRoot/Camera").transform;
		float mainCamSize = GameObject.Find("MapUIRoot/Camera").GetComponent<Camera>().orthographicSize;
		
		float x = (target.position.x - mainCamera.position.x) + Random.Range(-0.1f, 0.1f);
		float y = (target.position.y - mainCamera.position.y) + Random.Range(-0.1f, 0.1f);
		
		MyTransform = transform;
		// Offsets are divided by the orthographic size; for example, 2 units right with size 4
		// gives x = 0.5.
		Vector3 v = new Vector3(x/mainCamSize, y/mainCamSize, 0);
		MyTransform.position = v;
		
		// Only "Money" and "Cash" choose a destination, and Moveing needs Target set.
		switch(type){
			case "Money":
				Target = GameObject.Find("Lobby/MenuUIRoot/MainMenu/LobbyTopMenu/Anchor/TopTopAnchor/Gold/Gold");
				break;
			case "Cash":
				Target = GameObject.Find("Lobby/MenuUIRoot/MainMenu/LobbyTopMenu/Anchor/TopTopAnchor/Cash/Cash");
				break;
		}
		
		StartCoroutine("Moveing");
		
	}
	
	IEnumerator Moveing(){
		yield return new WaitForSeconds(0.1f);
		
		while(true){
			// Each step covers deltaTime * 5 of the remaining gap, so motion slows as it nears.
			MyTransform.position = Vector3.Lerp(MyTransform.position, Target.transform.position, Time.deltaTime * 5);
			
			float dist = Vector3.SqrMagnitude(Target.transform.position - MyTransform.position);
			
			// A squared distance under 0.001 means closer than about 0.032 units.
			if(dist < 0.001f){
				
				SoundManager.instace.InLobbySoundOnce(CDefineManager.SD_LobbyGetCoin1);
				
				Target.GetComponent<TweenScale>().ResetToBeginning();
				Target.GetComponent<TweenScale>().enabled = true;
				Target.GetComponent<TweenScale>().PlayForward();
				
				Destroy(this.gameObject);
				break;
			}
			else{
				yield return new WaitForSeconds(0.01f);
			}
		}
	}
}
