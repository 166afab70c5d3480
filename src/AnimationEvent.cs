/*
 * Editor helper that runs in edit mode because of ExecuteInEditMode. Ticking isAddEvent makes the
 * next Update add one event to the chosen clip at time fraction times clip length, so 0.9 on a
 * 2-second clip gives 1.8 s. The settings are then reset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimationEvent : MonoBehaviour {
	[SerializeField] private bool isAddEvent = false;
	[SerializeField] private animEvent animEvent;

	// Use this for initialization
	void Start () {
	
	}

	private void AddEvent () {
		UnityEngine.AnimationEvent animationEvent = new UnityEngine.AnimationEvent ();
		animationEvent.functionName = animEvent.functionName.ToString();
		animationEvent.intParameter = animEvent.intParameter;
		animationEvent.floatParameter = animEvent.floatParameter;
		animationEvent.stringParameter = animEvent.stringParameter;
		animationEvent.time = animEvent.clip.length * animEvent.time;
		animEvent.clip.AddEvent (animationEvent);

		animEvent = new global::animEvent ();
	}

	// Update is called once per frame
	void Update () {
		if (isAddEvent) {
			isAddEvent = false;
			AddEvent();
		}
	}
}
