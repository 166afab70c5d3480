/*
 * Shows a blood effect at pos and hides it again 1.2 seconds later through Kill.
 */
using UnityEngine;

public class CBloodEffectAfter : MonoBehaviour 
{

    public void Kill()
    {
            this.gameObject.SetActive(false);
    }

    public void Play(ref Vector3 pos, ref Vector3 targetPos)
    {
        this.transform.position = pos;
        this.transform.rotation = Quaternion.LookRotation(targetPos - pos);
        // This replaces the LookRotation just set, so only a random X tilt from -90 to 89 degrees
        // remains.
        this.transform.eulerAngles = new Vector3(Random.Range(-90, 90), 0.0f, 0.0f);
                
        this.gameObject.SetActive(true);
        Invoke("Kill", 1.2f);
    }
}
