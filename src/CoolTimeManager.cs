/*
 * Calls ServerExtern.ServerStayUser on a fixed 840-second interval. It also runs one countdown
 * timer per entry of Server.UserData.GiftDayCoinTime, and each timer's completion sets its flag in
 * GiftCoinCompleteCheck. Start launches the server coroutine. GiftCoinTimer reads that array, so
 * it must be called after the array is filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoolTimeManager : MonoBehaviour {
	
	private static CoolTimeManager instance = null;
		
	private static int 	GiftCoinCount;	
	public bool[] GiftCoinCompleteCheck;
	
	TimerManager.Timer[] TimerList;
	
	public static CoolTimeManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(CoolTimeManager)) as CoolTimeManager;
			}
			return instance;
		}
	}
	
	void Awake()
	{
	
	}
	
	void Start ()
	{	
		StartCoroutine("GamePlayConnectCheckTime");
	}
	
	IEnumerator GamePlayConnectCheckTime()
	{
		float time = 840f;
		// This first wait sits outside the loop, so the first server call comes after 1680
		// seconds, not 840.
		yield return new WaitForSeconds(time);
		
		while(true)
		{
			yield return new WaitForSeconds(time);
			ServerExtern.ServerStayUser();
		}
	}
	
	public void GiftCoinTimer()
	{
		int count  = Server.UserData.GiftDayCoinTime.Length;
		// Calling again replaces both arrays, so earlier completion flags are lost.
		GiftCoinCompleteCheck = new bool[count];
		TimerList = new TimerManager.Timer[count];
    
        for( int i = 0; i < count; ++i )
        {	
        	Debug.Log( Server.UserData.GiftDayCoinTime[i] );
        	TimerList [i]            = TimerManager.CreateTimerLeftSecond( Server.UserData.GiftDayCoinTime[i] );
            // The id set here comes back in onComplete, so each timer marks its own slot rather
            // than relying on the loop variable.
            TimerList[i].SetTimerInfo( i );
            
            TimerList[i].onUpdate += (int id, float ratios) =>
            { 
            };
	            
    	    TimerList[i].onComplete += (int id) =>
        	{
            	GiftCoinCompleteCheck[id] = true;
        	};
        } //for
	}
}
