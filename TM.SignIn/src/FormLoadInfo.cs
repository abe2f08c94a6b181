/*
 * Immutable snapshot of a sign-in window's restore geometry, maximised flag and full-screen flag,
 * which a new form passes to FormatForm so that it opens matching its parent.
 */
using System.Drawing;

namespace TM.SignIn {
public class FormLoadInfo {

	#region Variable Declarations
		
	Point _location;
	Size _formSize;
	bool _maximised;
	bool _fullScreenMode;

		#endregion
		#region Constructors, Destructors & Initialisers
		
	/// <summary>
	/// Copies the parent's recorded normal location and size rather than its current bounds, so a
	/// full-screen parent still hands over its windowed geometry.
	/// </summary>
	public FormLoadInfo(FormSignInBase ParentForm) {
		
		_location = ParentForm.NormalLocation;
		_formSize = ParentForm.NormalFormSize;
		_maximised = ParentForm.WindowMaximised;
		_fullScreenMode = ParentForm.FullScreenMode;
		}

		#endregion	
		#region Public Properties

	public bool FullScreenMode {
		get {
			return this._fullScreenMode;
			}
		}

	public bool Maximised {
		get {
			return this._maximised;
			}
		}

	public System.Drawing.Point Location {
		get {
			return this._location;
			}
		}
	
	public System.Drawing.Size FormSize {
		get {
			return this._formSize;
			}
		}

		#endregion
	}
}
