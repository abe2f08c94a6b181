using System;
using System.Drawing;
using VelvoVex;

namespace TM.Settings.Branding
{
	/// <summary>
	/// The skins' pictures: no image ships with the program, so each skin gets a blank placeholder.
	/// </summary>
	public class LoadingImage
	{
		public virtual Image GetImage(ApplicationSkins skin)
		{
			return new Bitmap(400, 300);
		}
	}

	public class LoginImage : LoadingImage
	{
	}

	/// <summary>The main buttons' colours: those of the program's colour scheme (rrColours).</summary>
	public class tmColours
	{
		public static Color GetMainButton()
		{
			return rrColours.ButtonBackgound;
		}

		public static Color GetMainButtonText()
		{
			return rrColours.FormForeground;
		}
	}
}
