/*
 * Holds one grid column's settings: the mapped name, width and header text are set once by the
 * constructor and then only read back through properties.
 */
namespace TM.Admin.Forms
{
	/// <summary>
	/// Summary description for DataGridColumnSetup.
	/// </summary>
	public class DataGridColumnSetup	
	{
		private string mapName;
		private int width;
		private string header;

		public DataGridColumnSetup (string mapName, int width, string header) {
			this.mapName = mapName;
			this.width = width;		
			this.header = header;  
		}
		public string MapName {
			get {
				return mapName;
			}
		}
		public int Width {
			get {
				return width;
			}
		}
		public string Header {
			get {
				return header;
			}
		}
	}
}
