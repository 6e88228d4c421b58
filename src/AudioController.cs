using UnityEngine;

public class AudioController : MonoBehaviour {

	AudioSource source;
	public AudioClip jumpSound;
	public AudioClip fallSound;
	public AudioClip crashSound;
	public AudioClip slideSound;
	public AudioClip coinSound;
	private float vol = 0.5f;

	void Start(){
		float sound = PlayerPrefs.GetFloat ("Sound", 1.0F);
		// Only a stored value of exactly 1 counts as on; anything else mutes.
		if (sound == 1) {
			unmute ();
		} else {
			mute ();
		}
	}

	void Awake () {
		//carrega a fonte de som
		source = GetComponent<AudioSource> ();	
	}

	//BEGIN -> Metodos chamados nas classes do jogo para tocar sons:
	public void playJumpSound(){
		// One-shot volume scales the source volume, so a muted source stays silent.
		source.PlayOneShot (jumpSound, vol);
	}
	public void playFallSound(){
		source.PlayOneShot (fallSound, vol);
	}
	public void playCrashSound(){
		source.PlayOneShot (crashSound, vol);
	}
	public void playSlideSound(){
		source.PlayOneShot (slideSound, vol);
	}
	public void playCoinSound(){
		source.PlayOneShot (coinSound, vol);
	}
	//END

	public void mute(){

		/*Mute All GameObjects with AudioSource*/
		AudioSource[] s =  (Object.FindObjectsOfType( typeof(AudioSource) )) as AudioSource[];
		// Only AudioSources present at this moment are changed; ones created later keep their own
		// volume.
		for(int i = 0; i<s.Length; i++){
			s[i].volume = 0;
		}
		PlayerPrefs.SetFloat ("Sound", 0F);
		/*Stop playing Audio with NGUI*/
		NGUITools.setGlobalVolume (0F);
	}

	public void unmute(){
		/*UnMute All GameObjects with AudioSource*/
		AudioSource[] s =  (Object.FindObjectsOfType( typeof(AudioSource) )) as AudioSource[];
		for(int i = 0; i<s.Length; i++){
			// Restores full volume, not each source's earlier level.
			s[i].volume = 1;
		}
		/*Resume playing Audio in NGUI*/
		PlayerPrefs.SetFloat ("Sound", 1F);
		NGUITools.setGlobalVolume (1F);
	}

	public bool isSoundOn(){
		return PlayerPrefs.GetFloat ("Sound", 1.0F) == 1;
	}
}
