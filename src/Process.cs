/// <summary>
/// Runs Ui.Renewal and the subclass's Proc in fixed 0.01-second steps of unscaled time, at most 10
/// steps per frame. After startup, a pause or a focus change, the next frame runs exactly one step
/// with no catch-up.
/// </summary>
public class Process : UnityEngine.MonoBehaviour
{
	const float FrameTime = 0.01f ;
	float StackTime  = 0.0f;
	bool  StackClear = true;

	//----

	void Update(){
		
		if ( StackClear ){
			StackTime  = FrameTime;
			StackClear = false;
		} else {
			StackTime += UnityEngine.Time.unscaledDeltaTime;
		}
		
		for ( int i=0 ; i<10 ; i++ ){
			if ( StackTime < FrameTime ) return ;
			StackTime -= FrameTime;
			
			Ui.Renewal();
			
			Proc();
		}
		
		// Reached only after 10 steps; leftover time is dropped, so one slow frame never queues
		// more steps.
		StackTime = 0.0f;
	}

	void Awake(){
		StackClear = true;
	}

	void OnApplicationPause( bool pauseStatus ){
		StackClear = true;
	}

	void OnApplicationFocus( bool focusStatus ){
		StackClear = true;
	}

	//----

	virtual protected void Proc(){}

	//----
}
