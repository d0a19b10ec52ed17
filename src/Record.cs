/*
 * Keeps the best result for every course in static in-memory tables, one per mode and title and,
 * in race mode, per density, and stores each table in PlayerPrefs as one character per cell.
 * Result picks the table that the other methods read or change. Update raises a single cell,
 * Progress and ProgressCourse turn sums into percentages of the full mark, and AvailableMachine,
 * AvailableStage and AvailableDensity derive from it what is unlocked. Changes reach PlayerPrefs
 * only through Save, and stored values come back only through Load.
 */
using System.Text;

public class Record : UnityEngine.MonoBehaviour{

	/// <summary>
	/// Plain values set and read through Resolution() and Code(); neither is part of the saved
	/// tables.
	/// </summary>
	static int resolution;
	static string code;

	/// <summary>
	/// Race tables for densities 0 to 4: AS2 tables are 7 rows by 5 columns, AS1 tables 6 by 6, and
	/// ASR tables 3 by 4; rows are the stage index and columns the course index passed to Update.
	/// </summary>
	static int[,] pos21 = new int[7,5];
	static int[,] pos22 = new int[7,5];
	static int[,] pos23 = new int[7,5];
	static int[,] pos24 = new int[7,5];
	static int[,] pos25 = new int[7,5];
	static int[,] pos11 = new int[6,6];
	static int[,] pos12 = new int[6,6];
	static int[,] pos13 = new int[6,6];
	static int[,] pos14 = new int[6,6];
	static int[,] pos15 = new int[6,6];
	static int[,] posR1 = new int[3,4];
	static int[,] posR2 = new int[3,4];
	static int[,] posR3 = new int[3,4];
	static int[,] posR4 = new int[3,4];
	static int[,] posR5 = new int[3,4];
	/// <summary>
	/// Time and life tables have the same shapes as the race tables of the same title, with no
	/// split by density.
	/// </summary>
	static int[,] tim2  = new int[7,5];
	static int[,] tim1  = new int[6,6];
	static int[,] timR  = new int[3,4];
	static int[,] sld2  = new int[7,5];
	static int[,] sld1  = new int[6,6];
	static int[,] sldR  = new int[3,4];

	public static void Load(){

		LoadArray( pos21,"pos21" );
		LoadArray( pos22,"pos22" );
		LoadArray( pos23,"pos23" );
		LoadArray( pos24,"pos24" );
		LoadArray( pos25,"pos25" );
		LoadArray( pos11,"pos11" );
		LoadArray( pos12,"pos12" );
		LoadArray( pos13,"pos13" );
		LoadArray( pos14,"pos14" );
		LoadArray( pos15,"pos15" );
		LoadArray( posR1,"posR1" );
		LoadArray( posR2,"posR2" );
		LoadArray( posR3,"posR3" );
		LoadArray( posR4,"posR4" );
		LoadArray( posR5,"posR5" );

		LoadArray( tim2 ,"tim2"  );
		LoadArray( tim1 ,"tim1"  );
		LoadArray( timR ,"timR"  );

		LoadArray( sld2 ,"sld2"  );
		LoadArray( sld1 ,"sld1"  );
		LoadArray( sldR ,"sldR"  );
}

	public static void Save(){

		SaveArray( pos21,"pos21" );
		SaveArray( pos22,"pos22" );
		SaveArray( pos23,"pos23" );
		SaveArray( pos24,"pos24" );
		SaveArray( pos25,"pos25" );
		SaveArray( pos11,"pos11" );
		SaveArray( pos12,"pos12" );
		SaveArray( pos13,"pos13" );
		SaveArray( pos14,"pos14" );
		SaveArray( pos15,"pos15" );
		SaveArray( posR1,"posR1" );
		SaveArray( posR2,"posR2" );
		SaveArray( posR3,"posR3" );
		SaveArray( posR4,"posR4" );
		SaveArray( posR5,"posR5" );

		SaveArray( tim2 ,"tim2"  );
		SaveArray( tim1 ,"tim1"  );
		SaveArray( timR ,"timR"  );

		SaveArray( sld2 ,"sld2"  );
		SaveArray( sld1 ,"sld1"  );
		SaveArray( sldR ,"sldR"  );
		
}

	/// <summary>
	/// Writes one '0' for each cell of the largest table, then "@#!", to every key, so Load reads
	/// every table back empty.
	/// </summary>
	public static void Erase(){

		// pos11 has 36 cells, so the same string is also long enough for the 35-cell and 12-cell
		// tables.
		string erase_word = new string( '0',pos11.Length );
		erase_word += "@#!";
		
		UnityEngine.PlayerPrefs.SetString( "pos21", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos22", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos23", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos24", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos25", erase_word );

		UnityEngine.PlayerPrefs.SetString( "pos11", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos12", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos13", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos14", erase_word );
		UnityEngine.PlayerPrefs.SetString( "pos15", erase_word );

		UnityEngine.PlayerPrefs.SetString( "posR1", erase_word );
		UnityEngine.PlayerPrefs.SetString( "posR2", erase_word );
		UnityEngine.PlayerPrefs.SetString( "posR3", erase_word );
		UnityEngine.PlayerPrefs.SetString( "posR4", erase_word );
		UnityEngine.PlayerPrefs.SetString( "posR5", erase_word );

		UnityEngine.PlayerPrefs.SetString( "tim2" , erase_word );
		UnityEngine.PlayerPrefs.SetString( "tim1" , erase_word );
		UnityEngine.PlayerPrefs.SetString( "timR" , erase_word );

		UnityEngine.PlayerPrefs.SetString( "sld2" , erase_word );
		UnityEngine.PlayerPrefs.SetString( "sld1" , erase_word );
		UnityEngine.PlayerPrefs.SetString( "sldR" , erase_word );

	
	}

	/// <summary>
	/// Each cell is one character minus '0', read row by row; any trailing characters are ignored.
	/// </summary>
	static void LoadArray( int[,] array , string key ){
		
		// The stored string must hold at least rows × columns characters. PlayerPrefs.GetString
		// returns an empty string for a missing key, and indexing that string throws; Erase's
		// full-length strings avoid this.
		string temp = UnityEngine.PlayerPrefs.GetString( key );
		
		for ( int iy=0 ; iy<array.GetLength(0) ; iy++ ){
		for ( int ix=0 ; ix<array.GetLength(1) ; ix++ ){
			// Row-major: in a table with 5 columns, cell [2,3] reads character 13.
			array[iy,ix] = temp[ iy * array.GetLength(1) + ix ] - '0';
		}}
		
	}

	/// <summary>
	/// One character per cell, '0' plus the value, so a full mark of 10 keeps its place too.
	/// </summary>
	static void SaveArray( int[,] array , string key ){

		string temp = string.Empty;
		
		for ( int iy=0 ; iy<array.GetLength(0) ; iy++ ){
		for ( int ix=0 ; ix<array.GetLength(1) ; ix++ ){
			// '0' + 3 is '3' and '0' + 10 is ':', which LoadArray turns back into 10.
			temp += (char)( '0' + array[iy,ix] );
		}}
		// Erase ends its strings with the same three-character tail.
		temp += "@#!";
		
		UnityEngine.PlayerPrefs.SetString( key,temp );

	}

	//----

	public static int[,] Result( int mode,int title,int density=0 ){

		// Stays null for a mode, title or density that has no table, such as TitleUGC or density
		// 5. Progress checks for TitleUGC first; the other callers need a combination that has a
		// table.
		int[,] result = null;

		switch ( mode ){
		case State.ModeRace:
			switch ( title ){
			case State.TitleAS2:
				switch ( density ){
				case 0: result=pos21; break;
				case 1: result=pos22; break;
				case 2: result=pos23; break;
				case 3: result=pos24; break;
				case 4: result=pos25; break;
				}
				break;
			case State.TitleAS1:
				switch ( density ){
				case 0: result=pos11; break;
				case 1: result=pos12; break;
				case 2: result=pos13; break;
				case 3: result=pos14; break;
				case 4: result=pos15; break;
				}
				break;
			case State.TitleASR:
				switch ( density ){
				case 0: result=posR1; break;
				case 1: result=posR2; break;
				case 2: result=posR3; break;
				case 3: result=posR4; break;
				case 4: result=posR5; break;
				}
				break;
			}
			break;


		// Time and life modes ignore density.
		case State.ModeTime:
			switch ( title ){
			case State.TitleAS2: result=tim2; break;
			case State.TitleAS1: result=tim1; break;
			case State.TitleASR: result=timR; break;
			}
			break;


		case State.ModeLife:
			switch ( title ){
			case State.TitleAS2: result=sld2; break;
			case State.TitleAS1: result=sld1; break;
			case State.TitleASR: result=sldR; break;
			}
			break;
			
		}
		
		return result;
	}

	public static int Progress( int mode,int title,int density=0 ){

		// TitleUGC has no table and always reports 100, which also makes AvailableDensity return 5
		// for it.
		if ( title == State.TitleUGC ) return 100;

		int[,] result = Result( mode,title,density );
		
		int score = 0;
		for ( int ix=0 ; ix<result.GetLength(0) ; ix++ ){
		for ( int iy=0 ; iy<result.GetLength(1) ; iy++ ){
			score += result[ix,iy];
		}}
		
		int max = FullMark(mode);
		
		// Percent of the highest possible sum, truncated: a 7×5 race table summing to 175 out of
		// 350 gives 50. Multiplying by 100.0f first keeps the division in floating point.
		int progress = (int)( 100.0f * score / ( result.GetLength(0) * result.GetLength(1) * max ) );
		
		return progress;
	}
	
	public static int[] ProgressCourse( int mode,int title,int density=0 ){
		
		int[,] result = Result( mode,title,density );
		
		// One entry per row, each being that row summed over its columns.
		int[] score = new int[ result.GetLength(0) ];
		for ( int ix=0 ; ix<result.GetLength(0) ; ix++ ){
			score[ix] = 0;
			for ( int iy=0 ; iy<result.GetLength(1) ; iy++ ){
				score[ix] += result[ix,iy];
			}
		}
		
		int max = FullMark(mode);
		
		int[] progress = new int[ result.GetLength(0) ];
		for ( int ix=0 ; ix<result.GetLength(0) ; ix++ ){
			// Example: a row of five race cells summing to 37 gives 37 × 100 / 50 = 74.
			progress[ix] = (int)( 100.0f * score[ix] / ( result.GetLength(1) * max ) );
		}
		
		return progress;
	}
	
	//----

	public static bool[] AvailableMachine( int mode,int title,int density=0 ){
		
		int[,] result = Result( mode,title,density );
		
		// Always ten machines. The first 10 − rows are open from the start, and each later machine
		// opens once every cell of one row holds the full mark, starting with row 0. For an AS2
		// table of 7 rows, machines 0 to 2 are open, and machine 3 needs all of row 0 at 10 in
		// race mode.
		bool[] available = new bool[10];
		
		int left = 10 - result.GetLength(0);
		
		for ( int ix=0 ; ix<10 ; ix++ ){
			if ( ix < left ){
				available[ix] = true;

			} else {
				available[ix] = true;
				for ( int iy=0 ; iy<result.GetLength(1) ; iy++ ){
					if ( result[ix-left,iy] != FullMark(mode) ){
						available[ix] = false;
						break;
					}
				}
			}
			
		}
		
		return available;
	}

	public static bool[] AvailableStage( int mode,int title,int density=0 ){
		
		int[,] result = Result( mode,title,density );
		
		bool[] available = new bool[ result.GetLength(0) ];
		
		// The first stage is always open; each later stage opens once every course of the stage
		// before it has a nonzero result.
		available[0] = true;
		
		for ( int ix=1 ; ix<result.GetLength(0) ; ix++ ){
			available[ix] = true;
			for ( int iy=0 ; iy<result.GetLength(1) ; iy++ ){
				if ( result[ix-1,iy] == 0 ){
					available[ix] = false;
					break;
				}
			}
		}
		
		return available;
	}

	//----

	public static int AvailableDensity( int title ){

		// Starts at 1 and adds one for each of race densities 0 to 3, taken in turn, that stands
		// at 100 percent, stopping at the first that does not. If densities 0 and 1 are complete
		// and 2 is not, the result is 3; the range is 1 to 5, and the mode 0 passed below is
		// ModeRace.
		int density = 1;

		for ( int id=0 ; id<4 ; id++ ) {
			if ( Progress(0,title,id)==100 ){
				density++;
			} else {
				break;
			}
		}

		return density;
	}

	//----
	
	public static bool Update( int mode,int title,int density,int stage,int course,int rate ){
		
		int[,] result = Result( mode,title,density );
		
		bool update = false;
		
		// Keeps the best rate only: an equal or lower rate leaves the cell alone and returns
		// false. Only memory changes here, so Save is needed to keep the result.
		if ( result[stage,course] < rate ){
			result[stage,course] = rate;
			update = true;
		}
		
		return update;
	}
	
	public static int FullMark( int mode ){

		// Any other mode yields 0.
		int full = 0;
		
		switch( mode ){
		case State.ModeRace: full = 10;  break;
		case State.ModeTime: full = 3;  break;
		case State.ModeLife: full = 3;  break;
		}
		
		return full;
	}

	//----

	public static int Resolution(){ return resolution; }
	public static void Resolution( int _resolution ){ resolution = _resolution; }

	public static string Code(){ return code; }
	public static void Code( string _code ){ code = _code; }

	//----

	public static void LoadTest(){

		// Overwrites the in-memory tables with a fixed pattern and leaves PlayerPrefs alone. Race
		// tables keep some leading rows as loaded (AS2 densities 0 to 4 keep three, two, one, two
		// and no rows), while the time and life tables are cleared before one row is set.
		for ( int iy=0 ; iy<7 ; iy++ ){
		for ( int ix=0 ; ix<5 ; ix++ ){
			if ( iy>=3 ){ pos21[iy,ix]=0; }
			if ( iy>=2 ){ pos22[iy,ix]=0; }
			if ( iy>=1 ){ pos23[iy,ix]=0; }
			if ( iy>=2 ){ pos24[iy,ix]=0; }
			pos25[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<5 ; ix++ ){
			pos21[6,ix]=0;
		}
		// Each column keeps the value from its last pass, so only ig 5 to 9 decide the row, and
		// pos23 row 6 ends as 0, 0, 10, 0, 0.
		for ( int ig=0 ; ig<10 ; ig++ ){
			pos23[6,ig%5]= ( ig%3==1 ) ? 10 : 0;
		}
		
		for ( int iy=0 ; iy<6 ; iy++ ){
		for ( int ix=0 ; ix<6 ; ix++ ){
			if ( iy>=3 ){ pos11[iy,ix]=0; }
			if ( iy>=2 ){ pos12[iy,ix]=0; }
			if ( iy>=1 ){ pos13[iy,ix]=0; }
			if ( iy>=2 ){ pos14[iy,ix]=0; }
			pos15[iy,ix]=0;
		}}
		for ( int iy=0 ; iy<6 ; iy++ ){
			pos12[iy,3]=0;
		}
		// With six columns, the row ends as 0, 10, 0, 0, 10, 0.
		for ( int ig=0 ; ig<10 ; ig++ ){
			pos13[5,ig%6]= ( ig%3==1 ) ? 10 : 0;
		}

		for ( int iy=0 ; iy<3 ; iy++ ){
		for ( int ix=0 ; ix<4 ; ix++ ){
			if ( iy>=2 ){ posR1[iy,ix]=0; }
			if ( iy>=1 ){ posR2[iy,ix]=0; }
			if ( iy>=2 ){ posR3[iy,ix]=0; }
			posR4[iy,ix]=0;
			posR5[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<4 ; ix++ ){
			posR1[2,ix]=0;
		}
		// With four columns, the row ends as 0, 0, 0, 10.
		for ( int ig=0 ; ig<10 ; ig++ ){
			posR2[2,ig%4]= ( ig%3==1 ) ? 10 : 0;
		}
		
		for ( int iy=0 ; iy<7 ; iy++ ){
		for ( int ix=0 ; ix<5 ; ix++ ){
			if ( iy>=3 ){ tim2[iy,ix]=0; }
			if ( iy>=2 ){ tim2[iy,ix]=0; }
			if ( iy>=1 ){ tim2[iy,ix]=0; }
			if ( iy>=2 ){ tim2[iy,ix]=0; }
			tim2[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<5 ; ix++ ){
			tim2[6,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			tim2[6,ig%5]= ( ig%3==1 ) ? 10 : 0;
		}

		for ( int iy=0 ; iy<6 ; iy++ ){
		for ( int ix=0 ; ix<6 ; ix++ ){
			if ( iy>=3 ){ tim1[iy,ix]=0; }
			if ( iy>=2 ){ tim1[iy,ix]=0; }
			if ( iy>=1 ){ tim1[iy,ix]=0; }
			if ( iy>=2 ){ tim1[iy,ix]=0; }
			tim1[iy,ix]=0;
		}}
		for ( int iy=0 ; iy<6 ; iy++ ){
			tim1[iy,3]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			tim1[5,ig%6]= ( ig%3==1 ) ? 10 : 0;
		}

		for ( int iy=0 ; iy<3 ; iy++ ){
		for ( int ix=0 ; ix<4 ; ix++ ){
			if ( iy>=2 ){ timR[iy,ix]=0; }
			if ( iy>=1 ){ timR[iy,ix]=0; }
			if ( iy>=2 ){ timR[iy,ix]=0; }
			timR[iy,ix]=0;
			timR[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<4 ; ix++ ){
			timR[2,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			timR[2,ig%4]= ( ig%3==1 ) ? 10 : 0;
		}
		
		for ( int iy=0 ; iy<7 ; iy++ ){
		for ( int ix=0 ; ix<5 ; ix++ ){
			if ( iy>=3 ){ sld2[iy,ix]=0; }
			if ( iy>=2 ){ sld2[iy,ix]=0; }
			if ( iy>=1 ){ sld2[iy,ix]=0; }
			if ( iy>=2 ){ sld2[iy,ix]=0; }
			sld2[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<5 ; ix++ ){
			sld2[6,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			sld2[6,ig%5]= ( ig%3==1 ) ? 10 : 0;
		}

		for ( int iy=0 ; iy<6 ; iy++ ){
		for ( int ix=0 ; ix<6 ; ix++ ){
			if ( iy>=3 ){ sld1[iy,ix]=0; }
			if ( iy>=2 ){ sld1[iy,ix]=0; }
			if ( iy>=1 ){ sld1[iy,ix]=0; }
			if ( iy>=2 ){ sld1[iy,ix]=0; }
			sld1[iy,ix]=0;
		}}
		for ( int iy=0 ; iy<6 ; iy++ ){
			sld1[iy,3]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			sld1[5,ig%6]= ( ig%3==1 ) ? 10 : 0;
		}

		for ( int iy=0 ; iy<3 ; iy++ ){
		for ( int ix=0 ; ix<4 ; ix++ ){
			if ( iy>=2 ){ sldR[iy,ix]=0; }
			if ( iy>=1 ){ sldR[iy,ix]=0; }
			if ( iy>=2 ){ sldR[iy,ix]=0; }
			sldR[iy,ix]=0;
			sldR[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<4 ; ix++ ){
			sldR[2,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			sldR[2,ig%4]= ( ig%3==1 ) ? 10 : 0;
		}

	}

	static void testPos( int[,] array ){

		for ( int iy=0 ; iy<7 ; iy++ ){
		for ( int ix=0 ; ix<5 ; ix++ ){
			if ( iy>=3 ){ array[iy,ix]=0; }
			if ( iy>=2 ){ array[iy,ix]=0; }
			if ( iy>=1 ){ array[iy,ix]=0; }
			if ( iy>=2 ){ array[iy,ix]=0; }
			array[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<5 ; ix++ ){
			array[6,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			array[6,ig%5]= ( ig%3==1 ) ? 10 : 0;
		}

	}

	static void testTim( int[,] array ){

		for ( int iy=0 ; iy<6 ; iy++ ){
		for ( int ix=0 ; ix<6 ; ix++ ){
			if ( iy>=3 ){ array[iy,ix]=0; }
			if ( iy>=2 ){ array[iy,ix]=0; }
			if ( iy>=1 ){ array[iy,ix]=0; }
			if ( iy>=2 ){ array[iy,ix]=0; }
			array[iy,ix]=0;
		}}
		for ( int iy=0 ; iy<6 ; iy++ ){
			array[iy,3]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			array[5,ig%6]= ( ig%3==1 ) ? 10 : 0;
		}

	}

	static void testSld( int[,] array ){

		for ( int iy=0 ; iy<3 ; iy++ ){
		for ( int ix=0 ; ix<4 ; ix++ ){
			if ( iy>=2 ){ array[iy,ix]=0; }
			if ( iy>=1 ){ array[iy,ix]=1; }
			if ( iy>=2 ){ array[iy,ix]=0; }
			array[iy,ix]=0;
			array[iy,ix]=0;
		}}
		for ( int ix=0 ; ix<4 ; ix++ ){
			array[2,ix]=0;
		}
		for ( int ig=0 ; ig<10 ; ig++ ){
			array[2,ig%4]= ( ig%3==1 ) ? 10 : 0;
		}

	}

}
