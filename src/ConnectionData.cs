/*
 * Provides a cached lookup of the scene's ConnectionData component on first use, and nothing else.
 */
using UnityEngine;

public class ConnectionData : MonoBehaviour {
   
	private static ConnectionData _inst = null;
	
	public static ConnectionData instace
	{
		get
		{
			if(_inst==null)	
			{
				_inst = FindObjectOfType(typeof(ConnectionData)) as ConnectionData;
			}
			return _inst;
		}	
	}
	
}
