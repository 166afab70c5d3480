/*
 * Static helpers for lobby UI code: a recursive name search through a GameObject's children,
 * number and duration formatting, and wrappers that find a child by name and then toggle it,
 * enable its button, or change its NGUI sprite or label. The lookup wrappers all go through
 * FindChildObject and return null rather than throwing when the child is not found. Sound options
 * are stored as PlayerPrefs strings.
 */
using UnityEngine;

public class LobbyFunctions : MonoBehaviour
{
    /// <summary>
    /// Depth-first and pre-order: the parent itself is checked first, then each child in turn
    /// followed by that child's subtree, so the first match in that order wins; returns null if no
    /// object in the tree has the name. Inactive children are searched too, because enumerating a
    /// Transform lists them.
    /// </summary>
    public static GameObject FindChildObject(GameObject parent, string childName)
    {
        if (parent.name == childName)
        {
            return parent;
        }

        Transform tr = parent.GetComponent<Transform>();
        foreach (Transform childTr in tr)
        {
            if (childTr.gameObject.name == childName)
            {
                return childTr.gameObject;
            }

            GameObject obj = FindChildObject(childTr.gameObject, childName);
            if (obj != null)
            {
                return obj;
            }
        }

        return null;
    }

    public static string GetNumberWithComma(int _num)
    {
        // Uses the current culture's group separator; with a comma separator, 1234567 gives
        // "1,234,567", and 0 gives "0".
        return _num.ToString("#,##0");
    }

    /// <summary>
    /// Splits seconds into days, hours, minutes and seconds and drops leading zero units: 90061
    /// gives 1 day, 1 hour, 1 minute and 1 second, printed as "1 01 01 01", and 125 gives "02 05".
    /// Once a larger unit is shown, each smaller one is printed with two digits, even when it is
    /// zero.
    /// </summary>
    public static string GetTimeString(long time)		// Remain Time
    {
        long[] timeParts = new long[4];
        string s_Time = string.Empty;

        timeParts[0] = time % 60;			//초
        timeParts[1] = (time / 60) % 60;		//분
        timeParts[2] = (time / 60 / 60) % 24;	//시
        timeParts[3] = (time / 60 / 60 / 24);	//일

        if (timeParts[3] != 0)
        {
            s_Time = string.Format("{0} {1:00} {2:00} {3:00}", timeParts[3], timeParts[2], timeParts[1], timeParts[0]);
        }
        else if (timeParts[2] != 0)
        {
            s_Time = string.Format("{0:00} {1:00} {2:00}", timeParts[2], timeParts[1], timeParts[0]);
        }
        else if (timeParts[1] != 0)
        {
            s_Time = string.Format("{0:00} {1:00}", timeParts[1], timeParts[0]);
        }
        else
        {
            s_Time = string.Format("{0:00}", timeParts[0]);
        }

        return s_Time;
    }

    /// <summary>
    /// Minutes are not wrapped into hours, so 3725 seconds gives "62:05" and 59 gives "0:59".
    /// </summary>
    public static string GetAllTimeString(long time)		// All Time
    {
        long[] timeParts = new long[4];
        string s_Time = string.Empty;

        timeParts[0] = time % 60;			//초
        timeParts[1] = time / 60;		//분

        s_Time = string.Format("{0:0}:{1:00}", timeParts[1], timeParts[0]);

        return s_Time;
    }

    public static GameObject SetActiveChildObject(GameObject parent, string childName, bool val)
    {
        GameObject obj = FindChildObject(parent, childName);
        if (obj != null)
        {
            obj.SetActive(val);
        }
        else
        {
            Debug.LogWarning("can't find GameObject. parnet : " + parent.name + ". child name : " + childName);
        }

        return obj;
    }

    /// <summary>
    /// Only the UIButton component is toggled; the GameObject stays active, unlike with
    /// SetActiveChildObject.
    /// </summary>
    public static GameObject SetUIButtonEnable(GameObject parent, string childName, bool val)
    {
        GameObject obj = FindChildObject(parent, childName);
        if (obj != null)
        {
            obj.GetComponent<UIButton>().enabled = val;
        }
        else
        {
            Debug.LogWarning("can't find GameObject. parnet : " + parent.name + ". child name : " + childName);
        }

        return obj;
    }

    public static GameObject LoadPrefab(string prefabName)
    {
        string folder = "Prefab/Object/";
        GameObject obj = (GameObject)Resources.Load(folder + prefabName);
        if (obj == null)
        {
            Debug.LogWarning("can't load prefab. path : " + folder + prefabName);
        }

        return obj;
    }

    /// <summary>
    /// A missing or empty key reads as "ON", so an option counts as on until SetSoundOptionData
    /// stores another value.
    /// </summary>
    public static string GetSoundOptionData(string keyStr)
    {
        string dataStr = PlayerPrefs.GetString(keyStr);
        if (string.IsNullOrEmpty(dataStr))
        {
            dataStr = "ON";
        }
        return dataStr;
    }

    public static void SetSoundOptionData(string keyStr, string dataStr)
    {
        PlayerPrefs.SetString(keyStr, dataStr);
    }

    public static UISprite ChangeUISprite(GameObject parent, string childName, string spriteName)
    {
        UISprite obj = null;

        GameObject childObj = FindChildObject(parent, childName);
        if (childObj != null)
        {
            obj = childObj.GetComponent<UISprite>();
            if (obj != null)
            {
                obj.spriteName = spriteName;
            }
            else
            {
                Debug.LogWarning("can't find UISprite component from " + childObj.name);
            }            
        }

        return obj;
    }

    /// <summary>
    /// Same lookup as the overload above, but it changes nothing and only returns the child's
    /// UISprite, or null.
    /// </summary>
    public static UISprite ChangeUISprite(GameObject parent, string childName)
    {
        UISprite obj = null;

        GameObject childObj = FindChildObject(parent, childName);
        if (childObj != null)
        {
            obj = childObj.GetComponent<UISprite>();
            if (obj != null)
            {
                return obj;
            }
            else
            {
                Debug.LogWarning("can't find UISprite component from " + childObj.name);
            }
        }

        return null;
    }

    /// <summary>
    /// Works on the given object itself with no child search; a null object returns null without a
    /// warning.
    /// </summary>
    public static UISprite SelfChangeUISprite(GameObject self, string spriteName)
    {
        UISprite obj = null;

        GameObject childObj = self;
        if (childObj != null)
        {
            obj = childObj.GetComponent<UISprite>();
            if (obj != null)
            {
                obj.spriteName = spriteName;
            }
            else
            {
                Debug.LogWarning("can't find UISprite component from " + childObj.name);
            }
        }

        return obj;
    }

    public static UILabel ChangeUILabel(GameObject parentObject, string childName, string labelString)
    {
        UILabel obj = null;

        GameObject childObj = FindChildObject(parentObject, childName);
        if (childObj != null)
        {
            obj = childObj.GetComponent<UILabel>();
            if (obj != null)
            {
                obj.text = labelString;
            }
            else
            {
                Debug.LogWarning("can't find UILabel component from " + childObj.name);
            }
        }

        return obj;
    }

    public static UILabel ChangeUILabel(GameObject parentObject, string childName, string labelString, Color color)
    {
        UILabel obj = null;

        GameObject childObj = FindChildObject(parentObject, childName);
        if (childObj != null)
        {
            obj = childObj.GetComponent<UILabel>();
            if (obj != null)
            {
                obj.text = labelString;
                obj.color = color;
            }
            else
            {
                Debug.LogWarning("can't find UILabel component from " + childObj.name);
            }
        }

        return obj;
    }
}
