/// <summary>
/// Pools 20 AudioSources added to this object. Initialize must run first; RegistSound then fills
/// the slots in order and returns each slot's index for later calls. Play starts a sound only if
/// its slot is idle, PlayRewind restarts it, and Ignore blocks play and stop requests while volume
/// and pitch still apply.
/// </summary>
public class SoundPlayer : UnityEngine.MonoBehaviour {

	static int NUM_SOUND = 20;

	UnityEngine.AudioSource[] mAudioSource;
	int	mSoundIndex;
	bool mIgnore;

	public void Initialize(){

		mAudioSource = new UnityEngine.AudioSource[NUM_SOUND];
		
		for ( int i=0 ; i<NUM_SOUND ; i++ ){
			mAudioSource[i] = gameObject.AddComponent<UnityEngine.AudioSource>();
		}
	
		mSoundIndex	= 0;
		mIgnore	= false;
	}
	
	public int RegistSound( UnityEngine.AudioClip iAudioClip ){
		
		mAudioSource[mSoundIndex].clip = iAudioClip;
		mSoundIndex++;
		return mSoundIndex-1;
	}
	
	public void Play( int iIndex, bool iLoop=false ){

		if(mIgnore) return;

		if ( ! mAudioSource[iIndex].isPlaying ){
			PlayRewind( iIndex , iLoop );
		}

		
	}
	
	public void PlayRewind( int iIndex, bool iLoop=false ){
		
		if(mIgnore) return;

		mAudioSource[iIndex].loop = iLoop;
		mAudioSource[iIndex].Play();
	}

	public void SetVolume( int iIndex, float iVolume ){

		mAudioSource[iIndex].volume = iVolume;
	}

	public void SetPitch( int iIndex, float iPitch ){
		
		mAudioSource[iIndex].pitch = iPitch;
	}

	public void Stop( int iIndex ){
		
		if(mIgnore) return;

		mAudioSource[iIndex].Stop();
	}

	public void Ignore( bool iIgnore ){
		
		mIgnore = iIgnore;

	}
}
