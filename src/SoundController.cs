/*
 * Plays sound effects in response to EventsManager events. It subscribes while enabled and
 * unsubscribes when disabled, and other code reaches it through a singleton found in the scene on
 * first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
	static SoundController instance = null;

	public static SoundController Instance {
		get {
			// The Unity object check also counts a destroyed instance as missing, which starts a
			// new search.
			if (!instance) {
				instance = FindObjectOfType<SoundController> ();
			}
			return instance;
		}
	}

	public AudioSource SoundAudioSource, DeathdAudioSource, HitAudioSource, MusicAudioSource;

	public AudioClip TapButtonClip,
	OnWinClip, OnLoseClip;

	public AudioClip[] DeathClips, HitClips;

	void OnEnable ()
	{
		Subscribe ();
	}

	void Subscribe ()
	{
		EventsManager.OnTap += PlayTapButton;
		EventsManager.OnUnitDeath += PlayOnDeathUnit;
		EventsManager.OnUnitAttack += PlayOnHitUnit;
		EventsManager.OnGameOver += PlayMusicOnGameOver;
	}

	void UnSubscribe ()
	{
		EventsManager.OnTap -= PlayTapButton;
		EventsManager.OnUnitDeath -= PlayOnDeathUnit;
		EventsManager.OnUnitAttack -= PlayOnHitUnit;
		EventsManager.OnGameOver -= PlayMusicOnGameOver;
	}

	void OnDisable ()
	{
		UnSubscribe ();
	}

	public void PlayTapButton ()
	{
		SoundAudioSource.PlayOneShot (TapButtonClip);

	}

	public void PlayOnDeathUnit (UnitController unit)
	{
		// Skips a new death sound while one is still playing, so many deaths at once give one clip
		// instead of several overlapping ones.
		if (!DeathdAudioSource.isPlaying)
			DeathdAudioSource.PlayOneShot (DeathClips [Random.Range (0, DeathClips.Length)]);
	}

	public void PlayOnHitUnit ()
	{
		if (!HitAudioSource.isPlaying)
			HitAudioSource.PlayOneShot (HitClips [Random.Range (0, HitClips.Length)]);
	}

	void PlayMusicOnGameOver (bool win)
	{
		// Stops the looping music, then plays the win or lose clip once on the same source.
		MusicAudioSource.loop = false;
		MusicAudioSource.Stop ();
		MusicAudioSource.PlayOneShot (win ? OnWinClip : OnLoseClip);

	}
}
