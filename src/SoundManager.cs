using UnityEngine;

/// <summary>
/// Plays the game's sounds by number: CDefineManager's Sound Define, which numbers the clips of the
/// sound folder in name order. Lobby and in-game sounds each get one AudioSource per number, so
/// InGameSoundAllStop leaves the lobby's alone. The music (the two lobby tracks and the in-game
/// ambience) follows the BGM switch and volume, every other sound the effect switch and volume; with
/// effects switched off nothing but music is played.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instace = null;

	public enum E_SOUND_INLOBBY
	{
		SOUND_BTN_PRESS = CDefineManager.SD_LobbyButton1,
	}

	public enum eInGameUiSoundType
	{
		CastleBackGround = CDefineManager.SD_Ingame_Ambient,
		ClockSoundOnly = CDefineManager.InGame_Env1,
		CattleBell = CDefineManager.InGame_Env2,
		Scream = CDefineManager.InGame_CarrionCrow,
	}

	public enum eGunSoundType
	{
		REHSoundType3 = CDefineManager.SD_inM120,		// the sniper's gun
	}

	public enum EINGameSourceType
	{
		INGAME_ZOMBIE_KILLING = CDefineManager.SD_inTalk_Amazing,
		INGAME_NICE = CDefineManager.SD_inTalk_Good,
		INGAME_GREAT = CDefineManager.SD_inTalk_Great,
		INGAME_HEADSHOT = CDefineManager.SD_inTalk_Headshot,
		INGAME_RECIEVUE_DAMAGE1 = CDefineManager.InGame_ZombieDie1,
	}

	const string SoundFolder = "Sound";
	const int SoundCount = CDefineManager.SD_LobbyPointUp + 1;

	Object[] Clips;
	AudioSource[] LobbySources = new AudioSource[SoundCount];
	AudioSource[] InGameSources = new AudioSource[SoundCount];

	bool EffectOn = true;
	bool BGMOn = true;
	float EffectVolume = 1f;
	float BGMVolume = 1f;
	bool GEMM134Firing;

	void Awake()
	{
		// The first one (the lobby's) serves the whole game; one made later by a mission's
		// SoundCreate plays only for that mission.
		if (instace == null)
		{
			instace = this;
			DontDestroyOnLoad(transform.root.gameObject);
		}
		Clips = Resources.LoadAll(SoundFolder);
	}

	void OnDestroy()
	{
		if (instace == this)
			instace = null;
	}

	// The stored options: the on/off buttons of the option window and the two volumes.
	public void Setting()
	{
		EffectOn = LobbyFunctions.GetSoundOptionData("EffectSound") == "ON";
		BGMOn = LobbyFunctions.GetSoundOptionData("BGSound") == "ON";
		BGMVolume = ClientData.BGMVolume;
		EffectVolume = ClientData.EMVolume;
		Apply();
	}

	public void SetEffectSound(bool isOn)
	{
		EffectOn = isOn;
		Apply();
	}

	public void SetBGMSound(bool isOn)
	{
		BGMOn = isOn;
		Apply();
	}

	// Both ClientData volumes call this right after storing their new value, so both are read back.
	public void SetVolume(float value)
	{
		BGMVolume = ClientData.BGMVolume;
		EffectVolume = ClientData.EMVolume;
		Apply();
	}

	public void InLobbySound(int index, bool play, bool loop = false)
	{
		Play(LobbySources, index, play, loop, 1f);
	}

	public void InLobbySound(E_SOUND_INLOBBY sound, bool play)
	{
		Play(LobbySources, (int)sound, play, false, 1f);
	}

	public void InLobbySoundOnce(int index)
	{
		Play(LobbySources, index, true, false, 1f);
	}

	public void InGameSound(int index, bool play, bool loop = false)
	{
		Play(InGameSources, index, play, loop, 1f);
	}

	// volume scales the effect volume for this sound.
	public void InGameSoundV(int index, bool play, bool loop, float volume)
	{
		Play(InGameSources, index, play, loop, volume);
	}

	public void InGameSoundAllStop()
	{
		for (int i = 0; i < SoundCount; i++)
		{
			if (InGameSources[i] != null)
				InGameSources[i].Stop();
		}
		GEMM134Firing = false;
	}

	// The spinning gun: its shot loops while it fires, and the run-down sound plays when it stops.
	public void GEMM134Gun(bool fire)
	{
		if (fire == GEMM134Firing)
			return;

		GEMM134Firing = fire;
		if (fire)
		{
			Play(InGameSources, CDefineManager.SD_inGEMM134_Shot, true, true, 1f);
		}
		else
		{
			Play(InGameSources, CDefineManager.SD_inGEMM134_Shot, false, false, 1f);
			Play(InGameSources, CDefineManager.SD_inGEMM134_Stop, true, false, 1f);
		}
	}

	static bool IsBGM(int index)
	{
		return index == CDefineManager.SD_Lobby_Bgm || index == CDefineManager.SD_Lobby_Ready || index == CDefineManager.SD_Ingame_Ambient;
	}

	AudioSource Source(AudioSource[] sources, int index)
	{
		if (sources[index] == null)
		{
			sources[index] = gameObject.AddComponent<AudioSource>();
			if (index < Clips.Length)
				sources[index].clip = Clips[index] as AudioClip;
		}
		return sources[index];
	}

	void Play(AudioSource[] sources, int index, bool play, bool loop, float volume)
	{
		AudioSource source = Source(sources, index);
		if (!play)
		{
			source.Stop();
			return;
		}

		bool bgm = IsBGM(index);
		if (!bgm && !EffectOn)
			return;

		source.loop = loop;
		source.mute = bgm && !BGMOn;
		source.volume = (bgm ? BGMVolume : EffectVolume) * volume;
		source.Play();
	}

	// Switches and volumes reach the sources already made; a muted loop is heard again when switched on.
	void Apply()
	{
		for (int i = 0; i < SoundCount; i++)
		{
			bool bgm = IsBGM(i);
			AudioSource[] pair = { LobbySources[i], InGameSources[i] };
			foreach (AudioSource source in pair)
			{
				if (source == null)
					continue;
				source.mute = bgm ? !BGMOn : !EffectOn;
				source.volume = bgm ? BGMVolume : EffectVolume;
			}
		}
	}
}
