/*
 * Sniper scope overlay. SetCam stores the camera and zooms it to a 25 degree field of view.
 * SetEnable toggles the zoom together with the background and crosshair renderers. Disabling the
 * component restores 60 degrees. SetCam must run before SetEnable or OnDisable, because both use
 * Cam.
 */
using UnityEngine;
/// <summary>
/// 전환과 수동으로 처리하는방식이 있으니 가능하지 
/// </summary>
public class CSniperView : MonoBehaviour
{
	tk2dSprite Bg;
	tk2dSprite Target;
	Camera Cam;

	public void SetCam(Camera cam)
	{
		Cam = cam;
		Cam.fieldOfView = 25;
	}

	void OnDisable()
	{
		Cam.fieldOfView = 60.0f;
	}

	void Start()
	{
		Bg = gameObject.GetComponent<tk2dSprite>();
		Bg.MakePixelPerfect();
		Target = transform.GetChild(0).GetComponent<tk2dSprite>();
		transform.GetComponent<tk2dSprite>().enabled  = true;
		transform.GetChild(0).GetComponent<tk2dSprite>().enabled  = true;
		
		Bg.GetComponent<Renderer>().enabled = true;
		Target.GetComponent<Renderer>().enabled = true;
	}
	
	public void SetEnable(bool enable)
	{
		if(enable == true)
		{
			Cam.fieldOfView = 25;
		}
		else
		{
			Cam.fieldOfView = 60.0f;			
		}

		Bg.GetComponent<Renderer>().enabled = enable;
		Target.GetComponent<Renderer>().enabled = enable;		
	}
}
