/// <summary>
/// Formats a count of hundredths of a second: TimeMin(12345) gives "2:03:45" and TimeSec(12345)
/// gives "123:45".
/// </summary>
public class Str : UnityEngine.MonoBehaviour{

	public static string TimeMin( int time ){
		
		int centisecconds = time % 100;
		int seccond = ( time / 100 ) % 60;
		int min = time / 6000;

		return min.ToString()+":"+seccond.ToString("D2")+":"+centisecconds.ToString("D2");
	}
	
	public static string TimeSec( int time ){
		
		int centisecconds = time % 100;
		int seccond = time / 100;

		return seccond.ToString()+":"+centisecconds.ToString("D2");
	}
}
