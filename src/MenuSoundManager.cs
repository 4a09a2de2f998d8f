/*
 * Plays the menu's looping background music and one-shot UI sounds, following flags in the shared
 * data objects each frame. When IsPhoneBad is set, it does nothing.
 */
using UnityEngine;

public class MenuSoundManager : MonoBehaviour {
	public AudioClip[] BgmAudioClip;
	public AudioClip[] UIAudioClip;

	AudioSource Music;
	GameTemporaryData Data;
	GamePermanentData PermanentData;		
	bool BgmClipOn;
	int BgmSoundIndex;
	void Start(){
		if(PhoneEnvironment.IsPhoneBad)
			return;
		Data = GameTemporaryData.GetGameDataObject();
		PermanentData = GamePermanentData.GetGameDataObject();
		BgmSoundIndex = Data.bgmSoundIndex;
		Music = gameObject.AddComponent<AudioSource>();
		SoundPlay(Music,BgmAudioClip[BgmSoundIndex]);
		
	}
	void Update(){
		if(PhoneEnvironment.IsPhoneBad)
			return;
		BgmSoundPlay();
		UISoundPlay();
	}

	void BgmSoundPlay(){
		// musicOn 1 restarts the current track and 0 clears the clip. BgmClipOn keeps either
		// branch from repeating every frame.
		if(PermanentData.musicOn == 1 && !BgmClipOn){
			Music.clip = BgmAudioClip[BgmSoundIndex];
			Music.Play();
			BgmClipOn = true;
		}else if(PermanentData.musicOn == 0 && BgmClipOn){
			Music.clip = null;
			BgmClipOn = false;
		}
	}

	void UISoundPlay(){
		// A uiSoundPlayIndex of 1 to 9 plays clip index - 1 and clears the request. A value of 10
		// or more plays clip index - 10, then sets 3 so that clip 2 plays on the next frame. While
		// sound is off, a request stays pending.
		if(Data.uiSoundPlayIndex == 0 || PermanentData.soundOn == 0)
		{
			return;
		}else{
			if(Data.uiSoundPlayIndex <= 9)
			{
				Music.PlayOneShot((UIAudioClip[Data.uiSoundPlayIndex - 1]),1);
				Data.uiSoundPlayIndex = 0;
			}else{
				Music.PlayOneShot((UIAudioClip[Data.uiSoundPlayIndex - 10]),1);
				Data.uiSoundPlayIndex = 3;
			}
		}		
	}
	void SoundPlay(AudioSource Source,AudioClip Clip){
		Source.clip = Clip;
		Source.loop = true;
		Source.Play();
		BgmClipOn = true;
	}
}
