/*
 * On each OnGUI call, passes up to the first twenty entries of the shared static notes list to
 * Ui.Txt.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckController : Process {
	public Font font;
	public static List<string> notes = new List<string>();

	void Start () {
		Ui.setFont( font );
	}

	void OnGUI () {
		// Caps the count at 20; entry i is given offset 0.05*i, so entry 19 gets 0.95.
		int k= notes.Count >= 20 ? 20 : notes.Count;
		for( int i=0; i<k; i++ ) {
			Ui.Txt( 0, 0.05f*i, 0.05f, notes[i], Ui.TxtPos.Left );
		}
	}
}
