// Stand-in for Google Play Games' PlayGamesPlatform (a sign-in service): activation makes it Social.Active; nobody is ever signed in, so sign-in, reports and loads answer failure (on the next frame, as the service answers later) and the UI calls show nothing.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform sInstance;
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Instance { get { if (sInstance == null) sInstance = new PlayGamesPlatform(); return sInstance; } }

		readonly LocalUser mUser = new LocalUser();
		public ILocalUser localUser { get { return mUser; } }

		public static PlayGamesPlatform Activate()
		{
			Log("Activate");
			Social.Active = Instance;
			return Instance;
		}

		static void Log(string msg) { if (DebugLogEnabled) Debug.Log("[Play Games] " + msg); }

		static void Fail(string what, Action<bool> callback)
		{
			Log(what + ": not signed in");
			if (callback != null) Later(() => callback(false));
		}

		// The service's answers come back on a later frame, never inside the call.
		static void Later(Action answer)
		{
			if (sAnswers == null) sAnswers = new GameObject("PlayGamesAnswers").AddComponent<Answers>();
			sAnswers.pending.Add(answer);
		}
		static Answers sAnswers;

		class Answers : MonoBehaviour
		{
			public System.Collections.Generic.List<Action> pending = new System.Collections.Generic.List<Action>();
			void Awake() { DontDestroyOnLoad(gameObject); }
			void Update()
			{
				Action[] now = pending.ToArray();
				pending.Clear();
				foreach (Action a in now) a();
			}
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { Fail("IncrementAchievement " + achievementID, callback); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Fail("ReportProgress " + achievementID, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { Fail("ReportScore " + board, callback); }
		public void ShowAchievementsUI() { Log("ShowAchievementsUI: not signed in"); }
		public void ShowLeaderboardUI(string leaderboardId) { Log("ShowLeaderboardUI: not signed in"); }

		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			Log("LoadState " + slot + ": not signed in");
			if (listener != null) Later(() => listener.OnStateLoaded(false, slot, null));
		}

		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback) { Fail("Authenticate", callback); }
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	// Only named by the invitation listener delegate; no invitations ever arrive.
	public class Invitation { }
}
