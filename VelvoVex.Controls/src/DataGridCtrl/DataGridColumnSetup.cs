/*
 * Holds a fixed description of one grid column: the name it maps to, its width and its header
 * text. All three are set once by the constructor and only read back.
 */
namespace VelvoVex.Controls.DataGridCtrl
{
    public class DataGridColumnSetup
    {
        private string mapName;
        private int width;
        private string header;

        public DataGridColumnSetup(string mapName, int width, string header)
        {
            this.mapName = mapName;
            this.width = width;
            this.header = header;
        }
        public string MapName
        {
            get { return mapName; }
        }
        public int Width 
        { 
            get { return width; } 
        }
        public string Header 
        { 
            get { return header; } 
        }
    }
}
