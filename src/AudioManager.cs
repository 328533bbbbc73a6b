/*
 * Keeps one persistent sound object with five AudioSources and exposes static methods that the
 * rest of the game calls by slot index. Start must run before any static call, because it fills
 * the shared audioSources array. Slot 3 holds the looping music, which is muted or unmuted by
 * volume alone. The jump, whoosh, by-index and delayed effects are skipped when the "sfxOff"
 * preference is 1.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	static AudioManager instance;
	static int arraySize = 5;
	public static AudioSource[] audioSources;
	public AudioClip[] clips;
	
	public static AudioManager Instance
	{
		get {return instance;}
	}
	
	public void Start()
	{
		// A second copy that arrives with a later scene destroys itself, so the first copy's
		// sources stay the only ones in use.
		if(instance != null){
			Destroy(gameObject);
			return;
		}
		instance = this;
		
		DontDestroyOnLoad(gameObject);
		
		for(int i=0; i < arraySize; i++)
		{
			AudioSource newAS = gameObject.AddComponent<AudioSource>();
			newAS.playOnAwake = false;
		}
		
		// Slots 0 to 4 are the sources read back from this object, and clips needs at least five
		// entries.
		audioSources = GetComponents<AudioSource>();
		audioSources[0].clip = clips[0]; //Jump
		audioSources[1].clip = clips[2];  //Ball
		audioSources[2].clip = clips[1]; //Whoosh
		audioSources[3].clip = clips[4]; //Loop
		audioSources[3].loop = true;
		audioSources[4].clip = clips[3]; //Whistle
		audioSources[3].Play(); //Loop play
		
		if(PlayerPrefs.GetInt("music") == 0){
			PlayMusic();
		}

		else{
			StopMusic();
		}
	}
	
	public static float getLenght( int soundId){
		return audioSources[soundId].clip.length;
		
	}
	
	public static void PlayWhistleSound(){
		audioSources[4].Play();
		
	}
	
	public static void PlaySound( int soundId )
	{
		// Pitch is reset here because the ball, jump and whoosh methods leave random pitches on
		// their sources.
		if( PlayerPrefs.GetInt("sfxOff") != 1 )
		{
			audioSources[soundId].pitch = 1f;
			audioSources[soundId].Play();
		}
	}

	public static void PlayMusic(){
		audioSources[3].volume = 0.5f;
	}

	public static void StopMusic(){
		audioSources[3].volume = 0f;
	}

	public static void PlayBallSound(float vol){
		audioSources[1].volume = vol;
		audioSources[1].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		audioSources[1].Play();
	}

	public static void PlayJumpSound(){
		
		if( PlayerPrefs.GetInt("sfxOff") != 1 ){
			audioSources[0].volume = UnityEngine.Random.Range(0.4f, 0.5f);
			audioSources[0].pitch = UnityEngine.Random.Range(1.2f, 1.4f);
			audioSources[0].Play();
		}
	}
	
	public static void PlayWooshSound(){
		
		if( PlayerPrefs.GetInt("sfxOff") != 1 ){
			audioSources[2].volume = UnityEngine.Random.Range(0.3f, 0.4f);
			audioSources[2].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			audioSources[2].Play();
		}
	}

	public static void PlaySoundDelayed( int soundId, float del )
	{
		if( PlayerPrefs.GetInt("sfxOff") != 1 )
		{
			audioSources[soundId].PlayDelayed(del);
		}
	}
	
	public static void StopSound( int soundId )
	{
		audioSources[soundId].Stop();
	}
}
