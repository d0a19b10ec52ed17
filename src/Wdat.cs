/// <summary>
/// Two endpoint records, each holding x, y, tx and a direction, with RIGHT and LEFT as the
/// direction values. Reverse swaps the ends, negates x and direction, and keeps y and tx, so
/// reversing twice gives back the original values.
/// </summary>
public class Wdat {

	public const float RIGHT =  1.0f;
	public const float LEFT  = -1.0f;
	
	public float x1,y1,tx1,dir1;
	public float x2,y2,tx2,dir2;

	public static Wdat Set(
		float x1k,float y1k,float tx1k,float dir1k,
		float x2k,float y2k,float tx2k,float dir2k ){
		Wdat wdat = new Wdat();
		wdat.x1 = x1k;
		wdat.y1 = y1k;
		wdat.tx1 = tx1k;
		wdat.dir1 = dir1k;
		wdat.x2 = x2k;
		wdat.y2 = y2k;
		wdat.tx2 = tx2k;
		wdat.dir2 = dir2k;
		return wdat;
	}

	public Wdat Reverse(){
		Wdat result = new Wdat();
		result.x1 = -x2;
		result.x2 = -x1;
		result.y1 = y2;
		result.y2 = y1;
		result.tx1 = tx2;
		result.tx2 = tx1;
		result.dir1 = -dir2;
		result.dir2 = -dir1;
		return result;
	}
}
