/*
 * Places a decal at the given position and rotation, shows it, and hides it after 0.5 seconds.
 */
using UnityEngine;

public class CDecalEffectAfter : MonoBehaviour
{
    public void Kill()
    {
        this.gameObject.SetActive(false);
    }

    public void Play(ref Vector3 pos, ref Quaternion rot)
    {
        this.transform.position = pos;
        this.transform.rotation = rot;

        this.gameObject.SetActive(true);
        Invoke("Kill", 0.5f);
    }
}
