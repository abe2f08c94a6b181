/*
 * Process-wide static colour defaults that the controls here read when they are built or painted.
 * Each property is a plain static getter and setter, except the control border, which returns a
 * fixed RGB colour until it is first assigned.
 */
using System.Drawing;

namespace VelvoVex.Controls
{
	public class evsaNorettings
	{

		static Color default_background = SystemColors.Control;
		public static Color DefaultBackGround
		{
			get{ return default_background ;}
			set{ default_background = value; }
		}

		/// <summary>
		/// Without this flag an unassigned border would read as Color.Empty, because that is a
		/// Color field's default. With it, the fixed colour is returned instead.
		/// </summary>
		static bool default_control_border_set = false;
		static Color default_control_border;
		public static Color DefaultControlBorder
		{
			get	{ 
				if(default_control_border_set) return default_control_border;
				else return Color.FromArgb(127, 157, 185);
			}

			set {
				default_control_border = value;
				default_control_border_set = true;
			}
		}

		// used to highlite text boxes where theere is a value DB problem
		static Color warning_control_border= Color.Red;
		public static Color WarningControlBorder
		{
			get{ return warning_control_border ;}
			set { warning_control_border = value; }
		}

		private static Color default_control_background = Color.Red;
		public static Color DefaultControlBackGround
		{
			get{ return default_control_background ;}
			set { default_control_background = value; }
		}

		private static Color default_read_only_background = SystemColors.Control;
		public static Color DefaultReadOnlyBackground
		{
			get{ return default_read_only_background ;}
			set { default_read_only_background = value; }
		}

		public static Brush DefaultReadOnlyBackgroundBrush
		{
			get{
				// Each read creates a new SolidBrush, so every caller gets its own brush to
				// dispose.
				return new SolidBrush(default_read_only_background);
			}
		}


	}
}
