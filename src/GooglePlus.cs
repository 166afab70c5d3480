/*
 * Connects the game to Google Play Games on Android. Start waits three seconds, activates the
 * platform, signs the user in and routes failure messages to Debug.Log through ActionError. The
 * static wrappers check the platform and forward to the single instance kept in mThis. That
 * instance talks to the platform through the lazily cached PlayGame property. Scores go to one
 * leaderboard, achievements are unlocked by index into AchievementIDList, and cloud state is read
 * from slot 1, with UserListener settling conflicts.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;
using System.Collections.Generic;

public class GooglePlus : MonoBehaviour
{
    public static GooglePlus mThis;

    private PlayGamesPlatform playGame;                // 플레이게임즈 플랫폼
    private System.Action<string> ActionError;         // 에러 메세지 출력시 호출
    private static System.Action<bool> re;

    // 현재 활성화된 플랫폼
    private PlayGamesPlatform PlayGame
    {
        get
        {
            // Cached on first use and never refreshed; the cast throws if Social.Active is not a
            // PlayGamesPlatform, which is only the case after Activate has run in Start.
            if (playGame == null)
            {
                playGame = ((PlayGamesPlatform)Social.Active);

            }
            return playGame;
        }
    }


    private Dictionary<string, int> mPendingIncrements = new Dictionary<string, int>();
    UserListener mUserListener = new UserListener();                   // 유저 상태받는 리스너
    private string[] AchievementIDList = new string[] {                       // 업적 ID
        "ACHIEVEMENT_ID_1", // 업적 시작하기
        "ACHIEVEMENT_ID_2", // 노력한 자에게 비상을
        "ACHIEVEMENT_ID_3", // 여명을 딛고서......
        "ACHIEVEMENT_ID_4", // Lucky Star 
        "ACHIEVEMENT_ID_5", // 흙으로 사라지지 않는다
        "ACHIEVEMENT_ID_6"  // 나는 태양이다.
    };

    private string LeaderboardID = "LEADERBOARD_ID";       // 리더보드 ID

	IEnumerator Start () {
        // Compares the enum's name, so this matches RuntimePlatform.Android; on any other platform
        // mThis stays null and nothing is set up.
        if (Application.platform.ToString() == "Android")
        {
            mThis = this;

            yield return new WaitForSeconds(3.0f);

            PlayGamesPlatform.DebugLogEnabled = true;   // 로그찍음
            PlayGamesPlatform.Activate();               // Google Play Games 초기화
                                                        // 로그인 시도
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                }
                else
                {
                    ActionError("구글 게임 서비스 로그인 실패");
                }
            });

            // The failure branches in this class report through ActionError, and this handler is
            // what turns those messages into log lines.
            ActionError += delegate (string err) {

                Debug.Log(err);
            };
        }
        yield return null;
    }

    // score를 나타내는 ID에 score 전송
    public static void SaveScore(int score)
    {
        if(Application.platform.ToString()=="Android")
            mThis.SaveHighScore(score);
    }
    // 업적 달성
    public  static void Achievement(int num)
    {
        if (Application.platform.ToString() == "Android")
            mThis.SetAchievement(num);
    }
    //리더보드 보기
    public static void ShowLeaderboard()
    {
        if (Application.platform.ToString() == "Android")
            mThis.OnShowLeaderboardUI();
      
    }
    public static void ShowAchievementboard()
    {
        if (Application.platform.ToString() == "Android")
            mThis.ShowAchievementboardUI();
    }



    // 리더보드 UI 보여줌
    public void OnShowLeaderboardUI()
    {
        PlayGame.ShowLeaderboardUI(LeaderboardID);
    }

    public void ShowAchievementboardUI()
    {
        PlayGame.ShowAchievementsUI();
    }
    // 리더보드에 Score 등록
    public void SaveHighScore(int Score)
    {
        PlayGame.ReportScore(Score, LeaderboardID, (bool success) =>
        {
            if (success)
            {
            }
            else
            {
                ActionError("리더보드에 등록실패하였습니다.");
            }
        });
    }

    // 클라우드에 저장된 Score 호출
    public void LoadScore()
    {

        // Reads slot 1; the outcome arrives through mUserListener's callbacks.
        PlayGame.LoadState(1, mUserListener);
    }


    // 업적 달성 저장
    public void SetAchievement(int num)
    {

        // Only indexes 0 to 5 exist, so a num of 6 or more is ignored; 100 percent progress
        // reports the achievement as fully unlocked.
        if (AchievementIDList.Length > num)
        {
            PlayGame.ReportProgress(AchievementIDList[num], 100.0f, (bool success) =>
            {
                if (success)
                {
                }
                else
                {
                    ActionError("업적등록에 실패하였습니다.");
                }
            });
        }

    }

    /// <summary>
    /// 업적 스택 쌓일때 호출
    /// </summary>
    private void FlushPendingIncrements()
    {
        foreach (string id in this.mPendingIncrements.Keys)
        {
            PlayGame.IncrementAchievement(id, mPendingIncrements[id], (bool success) =>
            {
            });
        }
        // Cleared after the loop rather than inside it, since removing keys while enumerating a
        // Dictionary throws; the increment results are not checked.
        this.mPendingIncrements.Clear();
    }
}

class UserListener : OnStateLoadedListener
{
    public void OnStateLoaded(bool success, int slot, byte[] data)
    {
        if (success)
        {
           
        }
    }

    /// <summary>
    /// Conflicts are settled in favour of the device copy, and the server copy is discarded.
    /// </summary>
    public byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData)
    {
        return localData;
    }

    public void OnStateSaved(bool success, int slot)
    {
        if (success)
        {
           
        }
    }
}
