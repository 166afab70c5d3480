/*
 * Opens the GooglePlus achievement board or leaderboard when its public methods are called.
 */
using UnityEngine;

public class CGooglePlay : MonoBehaviour {

	public CGooglePlay(){}

	public void GoogleAchievement(){
		GooglePlus.ShowAchievementboard();
	}

	public void GoogleLeaderboard(){
		GooglePlus.ShowLeaderboard();
	}
}
