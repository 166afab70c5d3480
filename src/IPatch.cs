/*
 * Callback delegates and a coroutine contract that loads by name, path and version, passing
 * Objects by reference.
 */
using UnityEngine; 
using System.Collections;

public delegate void ResponseLastCallBack(Object obj);
public delegate void ResponseLastCallBacks(ref Object[] obj);
    
interface IPatch
{
	IEnumerator Load(string str, string path, int version, ResponseLastCallBacks callback);
}
