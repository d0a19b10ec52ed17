/// <summary>
/// Immediate-mode GUI helpers and per-step input flags. Txt and Btn place elements by fractions of
/// the screen inside a margin of 1% of the screen height. They create their styles on first use
/// with the font given to setFont, so setFont must come first. Renewal, run by Process on each
/// step, recomputes left, right and btn.
/// </summary>
public class Ui : UnityEngine.MonoBehaviour{

	static UnityEngine.Font font;
	static UnityEngine.GUIStyle styleTxt;
	static UnityEngine.GUIStyle styleBtn;

	public static bool left;
	public static bool right;

	public static bool btn;

	public enum TxtPos{
		Left   = 0,
		Center = 1,
		Right  = 2
	}

	public static void setFont( UnityEngine.Font iFont ){
		font = iFont ;
	}
	
	public static void Txt( float x,float y,float h,string str,Ui.TxtPos pos ){
		
		float SX = UnityEngine.Screen.height * 0.010f;
		float DX = UnityEngine.Screen.height * 0.001f;
		float W  = UnityEngine.Screen.width  - SX*2.0f;
		float H  = UnityEngine.Screen.height - SX*2.0f;

		// x marks where the chosen edge or centre sits. For Left and Right the span runs from x to
		// the far edge; for Center it is the widest span centred on x, so x = 0.3 gives 0 to 0.6
		// and x = 0.8 gives 0.6 to 1.
		float cx = 0.0f;
		float cw = 1.0f;

		switch( pos ){
		case Ui.TxtPos.Left:
			cx = x;
			cw = 1.0f - x;
			break;
		case Ui.TxtPos.Center:
			if ( x<0.5f ){
				cx = 0.0f;
				cw = x * 2.0f;
			} else {
				cx = 1.0f - ( 1.0f - x ) * 2.0f;
				cw = ( 1.0f - x ) * 2.0f;
			}
			break;
		case Ui.TxtPos.Right:
			cx = 0.0f;
			cw = x;
			break;
		}
		
		UnityEngine.Rect rect = new UnityEngine.Rect();
		rect.x       = W * cx + SX + DX;
		rect.y       = H * y  + SX + DX;
		rect.width   = W * cw - DX*2.0f;
		rect.height  = H * h  - DX*2.0f;

		if ( styleTxt == null ){
			styleTxt = new UnityEngine.GUIStyle();
			styleTxt.normal.textColor = UnityEngine.Color.green;
			styleTxt.font = font;
		}
		
		switch( pos ){
		case Ui.TxtPos.Left  : styleTxt.alignment = UnityEngine.TextAnchor.MiddleLeft;   break;
		case Ui.TxtPos.Center: styleTxt.alignment = UnityEngine.TextAnchor.MiddleCenter; break;
		case Ui.TxtPos.Right : styleTxt.alignment = UnityEngine.TextAnchor.MiddleRight;  break;
		}

		// The font size in pixels equals the inner height of the box.
		styleTxt.fontSize = (int)( H * h  - DX*2.0f );
		
		// GUI.Label and GUI.Button only draw during OnGUI, so these helpers belong there.
		UnityEngine.GUI.Label( rect, str, styleTxt );
	}
	
	public static bool Btn( float x,float y,float w,float h,float ht,string str ){
		
		float SX = UnityEngine.Screen.height * 0.010f;
		float DX = UnityEngine.Screen.height * 0.010f;
		float W  = UnityEngine.Screen.width  - SX*2.0f;
		float H  = UnityEngine.Screen.height - SX*2.0f;
		
		UnityEngine.Rect rect = new UnityEngine.Rect();
		rect.x       = W*x + SX + DX;
		rect.y       = H*y + SX + DX;
		rect.width   = W*w - DX*2.0f;
		rect.height  = H*h - DX*2.0f;

		if ( styleBtn == null ){
			styleBtn = new UnityEngine.GUIStyle( UnityEngine.GUI.skin.button );
			styleBtn.normal.textColor = UnityEngine.Color.green;
			styleBtn.active.textColor = UnityEngine.Color.white;
			styleBtn.font = font;
		}

		// ht is the font size as a fraction of the button's inner height; the shorter overload
		// uses 0.75.
		styleBtn.fontSize = (int)( rect.height * ht );
		
		return UnityEngine.GUI.Button( rect,str,styleBtn );
	}
	
	public static bool Btn( float x,float y,float w,float h,string str ){
		return Btn( x,y,w,h,0.75f,str );
	}

	//----

	public static void Renewal(){

		bool YES = true;

		left  = false;
		right = false;
		
		// Touches in the left 40% of the width steer left and those in the right 40% steer right;
		// the middle fifth counts for neither.
		for ( int id=0 ; id<UnityEngine.Input.touchCount ; id++ ){
			float px = UnityEngine.Input.GetTouch(id).position.x;
			if ( px<UnityEngine.Screen.width*0.4f ) left  |= YES;
			if ( px>UnityEngine.Screen.width*0.6f ) right |= YES;
		}


		left  |= UnityEngine.Input.GetKey( UnityEngine.KeyCode.LeftArrow  );
		right |= UnityEngine.Input.GetKey( UnityEngine.KeyCode.RightArrow );

		left  |= UnityEngine.Input.GetMouseButton( 0 );
		right |= UnityEngine.Input.GetMouseButton( 1 );

		// An axis named "Steering" must exist in the project's input settings; values beyond ±0.25
		// count as a press.
		left  |= UnityEngine.Input.GetAxis("Steering") < -0.25f;
		right |= UnityEngine.Input.GetAxis("Steering") >  0.25f;


		btn = YES;
	}

	//----
}
