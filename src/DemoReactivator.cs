/*
 * Every TimeDelayToReactivate seconds, starting at once, turns this object and all its active
 * children off and back on so anything tied to enabling runs again.
 */
using UnityEngine;

public class DemoReactivator:MonoBehaviour
{
	public float TimeDelayToReactivate = 3;
    // Use this for initialization
	void Start ()
	{
		InvokeRepeating("Reactivate" ,0, TimeDelayToReactivate);
	}

	void Reactivate()
	{
		// The result includes this object's own Transform as well as its descendants.
		Transform[] child = this.GetComponentsInChildren<Transform> ();
		foreach(Transform t in child)
		{
			t.gameObject.SetActive(false);
			t.gameObject.SetActive(true);
		}
	}
}
