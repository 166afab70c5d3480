// Stand-in for Unity's Social API (Social, UnityEngine.SocialPlatforms.ISocialPlatform and ILocalUser), only the
// members the game calls. Social.Active is the platform in use: another platform (Google Play Games' stand-in)
// sets it on activation; the default local platform never signs in (Authenticate answers false).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
	}
}

namespace UnityEngine
{
	public static partial class Social
	{
		static ISocialPlatform active = new LocalPlatform();
		public static ISocialPlatform Active { get { return active; } set { active = value ?? new LocalPlatform(); } }
		public static ILocalUser localUser { get { return active.localUser; } }
	}
}
