/*
 * Lookup event signatures; rrLookupCondtionHandler returns its values through an out ArrayList, so
 * every handler must assign Values before returning, as C# requires.
 */
using System;
using VelvoVex.SQL;
using System.Collections;

namespace VelvoVex.Controls.LookupCtrl
{
	/// <summary>
	/// Summary description for rrLookupDelegate.
	/// </summary>
	public delegate void rrLookupCondtionHandler(object sender, EventArgs e, string tableinstance, string field, out ArrayList Values);
	public delegate void rrLookupEventHandler(object sender, EventArgs e, string lValueCode, string lDisplayCode, string lDisplayText, bool NewValue);
	public delegate void rrLookupTextBoxEventHandler(object sender, EventArgs e,  string TextValue);

}
