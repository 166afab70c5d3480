using UnityEngine;

public class test : MonoBehaviour {

	[SerializeField] int state = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Sends every frame while nonzero, so state 0 is never sent. DontRequireReceiver skips
		// silently when nothing has SetAni.
		if (state != 0) {
			this.gameObject.SendMessage("SetAni", state ,SendMessageOptions.DontRequireReceiver);
		}
	}
}
