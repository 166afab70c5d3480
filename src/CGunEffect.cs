/*
 * DoEnalbe shows the renderer for duration seconds with a random spin and a scale chosen by type.
 * FixedUpdate hides it once Time.time passes the stored end time.
 */
using UnityEngine;

public class CGunEffect : MonoBehaviour {

    float Frame;
    bool bEnable;
    Vector3 Scale;

    void Start ()
    {
        this.transform.localRotation = Quaternion.identity;
    }

    public void DoEnalbe(float duration, int type)
    {
        // Random.value * 360 gives 0 to 360 degrees about the local Z axis, so repeated calls do
        // not look the same.
        this.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, -Vector3.forward);

        // Each axis gets its own random value in the type's range; for example, type 1 gives 0.1
        // to 0.15 per axis. Type 4 gives zero scale. Any other type reuses the previous Scale,
        // which is zero on the first call.
        switch(type)
        {
            case 0:
                Scale.x = Random.Range(0.03f, 0.05f); ;
                Scale.y = Random.Range(0.03f, 0.05f); ; 
                Scale.z = Random.Range(0.03f, 0.05f); ;
                break;
            case 1:
                Scale.x = Random.Range(0.1f, 0.15f);;
                Scale.y = Random.Range(0.1f, 0.15f);; 
                Scale.z = Random.Range(0.1f, 0.15f);;
                break;
            case 2:
                Scale.x = Random.Range(0.15f, 0.25f); ;
                Scale.y = Random.Range(0.15f, 0.25f); ; 
                Scale.z = Random.Range(0.15f, 0.25f); ;
                break;
            case 3:
                Scale.x = Random.Range(0.15f, 0.2f);;
                Scale.y = Random.Range(0.15f, 0.2f);; 
                Scale.z = Random.Range(0.15f, 0.2f);;
                break;
            case 4:
                Scale.x = Random.Range(0, 0);
                Scale.y = Random.Range(0, 0); 
                Scale.z = Random.Range(0, 0);
                break;
        }

        this.transform.localScale = Scale; 

        bEnable = true;
        // Frame holds an absolute end time: a call at Time.time 10.0 with duration 0.05 hides the
        // effect at the first check after 10.05.
        Frame = Time.time + duration;
        this.GetComponent<Renderer>().enabled = true;
    }

    void FixedUpdate()
    {
        // Because the check runs in FixedUpdate, the hide happens on the first physics step after
        // the deadline, up to one fixed timestep late.
        if (bEnable && Frame < Time.time)
        {
            this.GetComponent<Renderer>().enabled = false;
            bEnable = false;
        }
    }
}
