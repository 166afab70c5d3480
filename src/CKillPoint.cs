using UnityEngine;

// Kill Point Animation
public class CKillPoint : MonoBehaviour
{
	private tk2dSprite Image;
	private tk2dTextMesh Text;
	private TweenScale TwScale;
	void Awake()
	{
		Image = GetComponentInChildren<tk2dSprite>();
		Text = GetComponentInChildren<tk2dTextMesh>();
	}

	public void Show(int count)
	{
		// Image and Text are this object's or its children's sprite and text mesh, found in Awake.
		Image.GetComponent<Renderer>().enabled = true;
		Text.GetComponent<Renderer>().enabled = true;
		
		Text.text = count.ToString();
		
		// After 0.1 seconds the count scales from 2 down to 1 in 0.1 seconds; the target passed to
		// Begin is replaced.
		TwScale = TweenScale.Begin(Text.gameObject,0.1f,new Vector3(1.2f,1.2f,1.2f));
		TwScale.delay = 0.1f;
		TwScale.from = new Vector3(2,2,2);
		TwScale.to = new Vector3(1,1,1);
		
		Invoke("Disable",2.0f);
		
	}
	
	void Disable()
	{
		Image.GetComponent<Renderer>().enabled = false;
		Text.GetComponent<Renderer>().enabled = false;
		
	}
}
