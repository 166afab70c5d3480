/*
 * Shows a loading screen that can be found through a lazily cached Instance lookup. Loading cycles
 * the child renderer's texture through LoadingTex every 0.01 seconds, and IMsg animates trailing
 * dots every 0.2 seconds. Disable hides the object and stops both coroutines by name, which in
 * Unity only stops coroutines that were started by their string name.
 */
using UnityEngine;
using System.Collections;

public class FileLoading : MonoBehaviour {

	public Texture[] LoadingTex;

	public TextMesh Message;
	public TextMesh LoadMessage;

	private MeshRenderer Render;
	
	private static FileLoading instance = null;	
	public static FileLoading Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(FileLoading)) as FileLoading;
			}	
			return instance;
		}
	}
	
	void Awake ()
    {
        // Requires at least one child, whose MeshRenderer shows the frames.
        Render = transform.GetChild(0).GetComponent<MeshRenderer>();
	}
		
	void Start () 
	{
	}

	public void Disable()
	{
		gameObject.SetActive (false);
		StopCoroutine("Loading");
		StopCoroutine("IMsg");
	}
	
	IEnumerator Loading(bool enable)
	{
		Render.gameObject.SetActive (enable);
		Message.gameObject.SetActive (enable);
		LoadMessage.gameObject.SetActive (enable);

		int count = 0;

		while(true)
		{
			Render.material.SetTexture("_MainTex", LoadingTex[count]);
			yield return new WaitForSeconds(0.01f);
			count++;
			// The modulo wraps the frame index back to 0 after the last texture.
			count %= LoadingTex.Length;
		}
	}

	IEnumerator IMsg()
	{
		while(true)
		{
			Message.text = "Loading.";
			yield return new WaitForSeconds(0.2f);
			Message.text = "Loading..";
			yield return new WaitForSeconds(0.2f);
			Message.text = "Loading...";
			yield return new WaitForSeconds(0.2f);
			Message.text = "Loading....";
			yield return new WaitForSeconds(0.2f);
			Message.text = "Loading.....";
			yield return new WaitForSeconds(0.2f);
		}
	}

	public void SetMsgText(string str)
	{
		Debug.Log("str:: " + str);
		LoadMessage.text = str;
	}
}
