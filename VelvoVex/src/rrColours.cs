/*
 * Shared, settable appearance defaults for forms: background, foreground, button background, line
 * colour and a Verdana 8.25 point text font. All are static, so a change made through any setter
 * is seen by every form that reads the value afterwards.
 */
using System;
using System.Drawing;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for Colours.
	/// </summary>
	public class rrColours
	{
		private static Color formBackground = SystemColors.Control;
		private static Color formForeground = Color.Blue;
		private static Font textFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		private static Color buttonBackground = SystemColors.Control;
		private static Color line = Color.Blue;

		public static Color FormBackground
		{
			get { return formBackground; }
			set { formBackground = value; }
		}
		public static Color FormForeground
		{
			get { return formForeground; }
			set { formForeground = value; }
		}
		public static Color ButtonBackgound
		{
			get { return buttonBackground; }
			set { buttonBackground = value; }
		}
		public static Color Line
		{
			get { return line; }
			set { line = value; }
		}
		public static Font TextFont
		{
			get { return textFont; }
			// The same Font object is handed to every reader.
			set { textFont = value; }
		}
	}
}
