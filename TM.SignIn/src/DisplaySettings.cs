/*
 * Holds the process-wide colour scheme for the sign-in forms in static fields, which start at
 * built-in defaults. InitiateDisplaySettings replaces some of them with a grey scheme. Forms read
 * these colours at different times: frmChangedInfo copies them once in its constructor, while
 * FormSignInBase.BackColor reads BackColor on every access. Colours therefore need setting before
 * forms are built if those forms are to pick them up.
 */
using System.Drawing;
using System.Data.SqlClient;

using TM.Settings;

using ClipBoard = System.Windows.Forms.Clipboard;

namespace TM.SignIn {
public class DisplaySettings {

		#region Constructors, Destructors & Initialisers
		
	/// <summary>
	/// Nothing to initialise; every member is static.
	/// </summary>
	public DisplaySettings() {		
		}

		#endregion
		#region Public Properties

	private static Color _backColor = SystemColors.ControlLightLight;
	
	public static Color BackColor {
		get {
			return _backColor;
			}
		}
	
	private static Color _alternateBackColor = System.Drawing.Color.Red;
	
	/// <summary>
	/// Property name kept as spelled; it returns the alternate background, which is red until
	/// InitiateDisplaySettings runs.
	/// </summary>
	public static Color AlernateBackColor {
		get {
			return _alternateBackColor;
			}
		}
	
	private static Color _buttonColour = System.Drawing.Color.Orange;
	
	public static Color ButtonColour {
		get {
			return _buttonColour;
			}
		}
	
	private static Color _buttonTextColour = System.Drawing.Color.DarkBlue;
	
	public static Color ButtonTextColour {
		get {
			return _buttonTextColour;
			}
		}
	
	private static Color _textColour = System.Drawing.Color.DarkBlue;
	
	public static Color TextColour {
		get {
			return _textColour;
			}
		}
	
	private static Color _leaveTextColour = System.Drawing.Color.Red;
	
	public static Color LeaveTextColour {
		get {
			return _leaveTextColour;
			}
		}
	
	private static Color _statusWorkColour = System.Drawing.Color.Green;
	
	public static Color StatusWorkColour {
		get {
			return _statusWorkColour;
			}
		}
	
	private static Color _statusOutColour = System.Drawing.Color.Orange;
	
	public static Color StatusOutColour {
		get {
			return _statusOutColour;
			}		
		}
	
	private static Color _statusFinishedColour = System.Drawing.Color.Black;
	
	public static Color StatusFinishedColour {
		get {
			return _statusFinishedColour;
			}		
		}
	
	private static Color _statusBreakColour = System.Drawing.Color.Gold;
	
	public static Color StatusBreakColour {
		get {
			return _statusBreakColour;
			}		
		}
	
	private static Color _statusPoaColour = System.Drawing.Color.Gold;
	
	public static Color StatusPoaColour {
		get {
			return _statusPoaColour;
			}		
		}
	
	#endregion	
		#region Public Methods
	
	/// <summary>
	/// Changes only the button, background, text, button-text, alternate, break and POA colours.
	/// Leave, work, out and finished keep their starting values. Button text takes the same grey as
	/// text (86, 89, 89). A second call yields the same values again.
	/// </summary>
	public static void InitiateDisplaySettings() {
		_buttonColour = Color.FromArgb(212, 212, 213);
		_backColor = Color.White;
		
		_textColour = Color.FromArgb(86, 89, 89);
		_buttonTextColour = _textColour;
		
		_alternateBackColor = Color.FromArgb(238, 238, 255);
				
		_statusBreakColour = Color.FromArgb(131, 136, 0);
		_statusPoaColour = Color.FromArgb(131, 136, 0);		
		}
	#endregion
	}
}
