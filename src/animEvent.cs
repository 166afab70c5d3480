/*
 * Inspector settings for one clip event, where time is a fraction of clip length.
 */
using UnityEngine;

[System.Serializable]
public class animEvent
{
	public AnimationClip clip;
	public eAnimFunctionName functionName;
	public int intParameter;
	public float floatParameter;
	public string stringParameter;
	
	public float time = 0.9f;
}
