/*
 * Pops a target object in with a scale tween and tells the lobby's LobbyManager when the tween
 * ends. Start builds the curve and finds the manager, so SetTartget must run after Start.
 * SetTartget passes both to one reused AnimFrameData, which starts the tween and sends DoFinished
 * with the target when it completes.
 */
using UnityEngine;

public class AnimButton : MonoBehaviour {
	
	LobbyManager LobbyMgr = null;
	
	struct AnimData
	{
		public AnimationCurve cur;
		public float		  duration;
	};
	
	AnimData AnimType1 = new AnimData();
	
	class AnimFrameData
	{
		public	TweenScale 		twScale;
		private MyButton		btn;
		private GameObject		curTarget;
		private LobbyManager	Mgr;
		
		public void Tartget(LobbyManager mgr, AnimData animdata, GameObject	target, float duration)
		{
			Mgr 		= mgr;
			btn 		= target.GetComponent<MyButton>();
			curTarget	= target;
			
			twScale 		= TweenScale.Begin(target, duration, Vector3.zero);
			twScale.from 	= new Vector3(0.0f, 0.0f, 0.0f);
			twScale.to 	    = new Vector3(1.0f, 1.0f, 1.0f);
			
			twScale.animationCurve = animdata.cur;
			
			// NGUI calls CallFinished when this tween finishes; it reports the most recently
			// stored target.
			twScale.SetOnFinished(CallFinished);
		}
		
		void CallFinished()
		{
			Mgr.SendMessage("DoFinished", curTarget);
		}
	};
	
	AnimFrameData	AnimFrameType1 = new AnimFrameData();
	
	void Init()
	{
		AnimType1.cur = new AnimationCurve();

		// Scale rises from 0 to 1.2 at 70% of the tween, then settles back to 1 at the end.
		AnimType1.cur.AddKey( new Keyframe(0.0f, 0.0f, 0.0f, 0.0f) );
		AnimType1.cur.AddKey( new Keyframe(0.7f, 1.2f, 0.0f, 0.0f) );
		AnimType1.cur.AddKey( new Keyframe(1.0f, 1.0f, 0.0f, 0.0f) );
	}
	
	void Start ()
	{
		Init();
		LobbyMgr = GameObject.Find("Lobby").GetComponent<LobbyManager>();
	}
	
	public void SetTartget(GameObject target, float duration)
	{
		AnimFrameType1.Tartget(LobbyMgr, AnimType1, target, duration);
		
		Debug.Log("SetTartget");
	}
}
