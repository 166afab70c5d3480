/*
 * Shows this renderer only at certain zoom levels of the MapUIRoot camera: type 1 needs an
 * orthographic size of at least 3, type 3 at most 2, and any other type stays hidden.
 */
using UnityEngine;

public class RenderView : MonoBehaviour {


	public int type;
	private Camera MainCamera;
	private CLobbyCameraTouch Touchs;

	void Start ()
	{
		MainCamera = GameObject.Find("MapUIRoot/Camera").GetComponent<Camera>();
		Touchs = MainCamera.GetComponent<CLobbyCameraTouch>();
	}
	
	// Update is called once per frame
	void Update () {
		if(MainCamera.orthographicSize >= 3 && type == 1)
		{
			GetComponent<Renderer>().enabled = true;
		}
		else if(MainCamera.orthographicSize <= 2 && type == 3)
		{
			GetComponent<Renderer>().enabled = true;
		}
		else{
			GetComponent<Renderer>().enabled = false;
		}
	}
}
