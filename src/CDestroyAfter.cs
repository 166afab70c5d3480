/*
 * Start parents the object under effect, then deactivates it rather than destroying it after
 * destroyAfter seconds (15 by default).
 */
using UnityEngine;

public class CDestroyAfter : MonoBehaviour
{

    public float destroyAfter = 15f;
    Transform Base;

    void Awake()
    {
        Base = GameObject.Find("effect").transform;
    }

    void Start()
    {
        this.transform.parent = Base;
        Invoke("Kill", destroyAfter);

    }
    
    void Kill()
    {
        this.gameObject.SetActive(false);
    }
}
