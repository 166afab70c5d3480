using UnityEngine;

public class CPanelOrder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Draws one depth above the grandparent's UIPanel, which must exist.
		gameObject.GetComponent<UIPanel>().depth = transform.parent.parent.GetComponent<UIPanel>().depth + 1;
	}
}
