/*
 * Tints every object in ImageList once, in Awake, by the stage time of day in MasterData.StageDay.
 * Each case switches the renderer's material to the Transparent/Diffuse shader and sets an opaque
 * grey: 1 for DAYTIME, 0.15 for NIGHT and 0.5 for NIGHTDAY. Any other StageDay value leaves the
 * materials unchanged.
 */
using UnityEngine;

public class CBackImage : MonoBehaviour
{
    public GameObject[] ImageList;

    void Awake()
    {
        int nLength = ImageList.Length;
        switch (MasterData.StageDay)
        {
            case (int)MasterData._ESTAGEDAY.DAYTIME:
                for (int i = 0; i < nLength; ++i)
                {
                    // Reading Renderer.material gives this renderer its own material instance, so
                    // the tint stays on this object and does not reach others that share the
                    // asset.
                    ImageList[i].GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
                    ImageList[i].GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
                }
                break;
            case (int)MasterData._ESTAGEDAY.NIGHT:
                for (int i = 0; i < nLength; ++i)
                {
                    ImageList[i].GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
                    ImageList[i].GetComponent<Renderer>().material.color = new Color(0.15f, 0.15f, 0.15f, 1);
                }
                break;
            case (int)MasterData._ESTAGEDAY.NIGHTDAY:
                for (int i = 0; i < nLength; ++i)
                {
                    ImageList[i].GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
                    ImageList[i].GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                break;
        }
    }
}
