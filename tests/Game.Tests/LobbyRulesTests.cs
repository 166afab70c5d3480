/*
 * Unit checks of two lobby services run outside the lobby flow: the gift coin cool-down timers and
 * SoundManager's effect-sound switch.
 */
using UnityEngine;
using Xunit;

public class LobbyRulesTests : EngineTest
{
	[Fact]
	public void GiftCoinIsMarkedWhenItsTimerRunsOut()
	{
		// Timers of 1 and 3 seconds: at 1.2 s only the first is marked, and by 3.2 s both are.
		Server.UserData.GiftDayCoinTime = new int[] { 1, 3 };
		CoolTimeManager cool = new GameObject("CoolTimeManager").AddComponent<CoolTimeManager>();
		cool.GiftCoinTimer();
		Engine.RunSeconds(1.2f);
		Assert.True(cool.GiftCoinCompleteCheck[0]);
		Assert.False(cool.GiftCoinCompleteCheck[1]);
		Engine.RunSeconds(2f);
		Assert.True(cool.GiftCoinCompleteCheck[1]);
	}

	[Fact]
	public void EffectsSwitchedOffAreSilentWhileMusicStillPlays()
	{
		PlayerPrefs.SetString("EffectSound", "OFF");
		SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
		sound.Setting();
		sound.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS, true);
		sound.InLobbySound(CDefineManager.SD_Lobby_Bgm, true, true);
		// The button sound and the music use separate AudioSources; with effects set OFF, only the
		// music's source plays.
		AudioSource[] sources = sound.GetComponents<AudioSource>();
		Assert.Equal(2, sources.Length);
		Assert.False(sources[0].isPlaying);
		Assert.True(sources[1].isPlaying);

		sound.SetEffectSound(true);
		sound.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS, true);
		Assert.True(sources[0].isPlaying);
	}
}
