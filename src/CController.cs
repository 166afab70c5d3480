/*
 * Turns mouse or touch input on the right half of the screen into game commands by raycasting from
 * this camera at named colliders. Update polls every frame. A fresh press on "changebase" or
 * "reloadbase" sends a message to the game manager, and a press held over "shotbase" calls
 * DoGoFire on every frame it stays held.
 */
using UnityEngine;

public class CController : MonoBehaviour
{
	private Camera UICameraBase;
	private GameObject ViewTarget;

	//参照用
	private CGameManagerBase Mgr;
	protected Vector3 ScreenSize;

	private void Awake()
	{
		UICameraBase = GetComponent<Camera>();
		Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();

		// Integer division, so a width of 1080 gives 540, and input left of that x is ignored.
		// Both values are taken once in Awake.
		ScreenSize.x = Screen.width / 2;
		ScreenSize.y = Screen.height;
	}

	private void Start()
	{
	}

	//タッチ系のみ生き残り
	private bool GetHit()
	{
		if (ScreenSize.x <= Input.mousePosition.x)
		{
			if (Input.mousePosition.x <= Screen.width)
			{
				//タッチ
				if (Input.GetMouseButtonDown(0))
				{
					RaycastHit hit;
					Ray ray = UICameraBase.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray.origin, ray.direction, out hit))
					{
						switch (hit.collider.name)
						{

							case "changebase":
								// Dispatched by method name through SendMessage, unlike the direct
								// DoGoFire call below.
								Mgr.SendMessage("DoGoChange");
								break;

							//リロード
							case "reloadbase":
								Mgr.SendMessage("DoGoReload");
								break;
						}
					}
				}

				//ドラッグ
				if (Input.GetMouseButton(0))
				{
					RaycastHit hit;
					Ray ray = UICameraBase.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray.origin, ray.direction, out hit))
					{
						switch (hit.collider.name)
						{

							//撃つ
							case "shotbase":
								Mgr.DoGoFire();
								break;

						}
					}
				}
			}
		}
		// Always false; only the side effects matter.
		return false;
	}

	private void Update()
	{
		GetHit();
	}


}
