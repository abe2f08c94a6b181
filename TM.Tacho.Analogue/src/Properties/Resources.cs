/*
 * Typed access to the bitmaps in this assembly's Resources resource set. Each property looks up
 * the resource named like itself through one shared ResourceManager and casts the result to
 * Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace TM.Tacho.Analogue.Properties
{
	/// <summary>The part's images (Resources.resx), by the names the forms load.</summary>
	internal class Resources
	{
		/// <summary>
		/// This field stays null until the first property read creates the manager.
		/// </summary>
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// The first read builds the manager for "TM.Tacho.Analogue.Properties.Resources"
				// in this assembly, and every later read reuses it.
				if (resourceManager == null)
					resourceManager = new ResourceManager("TM.Tacho.Analogue.Properties.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>
		/// GetObject is called again on every read. When no resource has the name, GetObject
		/// returns null and the cast passes that null on to the caller.
		/// </summary>
		public static Bitmap sphere_24
		{
			get { return (Bitmap)ResourceManager.GetObject("sphere_24"); }
		}

		public static Bitmap star_24
		{
			get { return (Bitmap)ResourceManager.GetObject("star_24"); }
		}

		public static Bitmap star_off_48
		{
			get { return (Bitmap)ResourceManager.GetObject("star_off_48"); }
		}

		public static Bitmap zoom_24
		{
			get { return (Bitmap)ResourceManager.GetObject("zoom_24"); }
		}

		public static Bitmap printer_add
		{
			get { return (Bitmap)ResourceManager.GetObject("printer_add"); }
		}

		public static Bitmap pencil_add
		{
			get { return (Bitmap)ResourceManager.GetObject("pencil_add"); }
		}

		public static Bitmap resultset_first
		{
			get { return (Bitmap)ResourceManager.GetObject("resultset_first"); }
		}

		public static Bitmap resultset_last
		{
			get { return (Bitmap)ResourceManager.GetObject("resultset_last"); }
		}

		public static Bitmap resultset_next
		{
			get { return (Bitmap)ResourceManager.GetObject("resultset_next"); }
		}

		public static Bitmap resultset_previous
		{
			get { return (Bitmap)ResourceManager.GetObject("resultset_previous"); }
		}

		public static Bitmap arrow_rotate_clockwise
		{
			get { return (Bitmap)ResourceManager.GetObject("arrow_rotate_clockwise"); }
		}

		public static Bitmap bullet_wrench
		{
			get { return (Bitmap)ResourceManager.GetObject("bullet_wrench"); }
		}

		public static Bitmap check_mark_24
		{
			get { return (Bitmap)ResourceManager.GetObject("check_mark_24"); }
		}
	}
}
