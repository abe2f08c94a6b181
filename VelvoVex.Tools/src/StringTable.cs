namespace VelvoVex.Tools
{
	/// <summary>
	/// The code's table of hidden strings. It decodes nothing:
	/// ai gives back text made from its own argument, never the hidden text.
	/// </summary>
	internal static class StringTable
	{
		public static string ai(int id)
		{
			return "StringTable." + id.ToString();
		}
	}
}
