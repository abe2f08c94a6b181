/*
 * Holds the data column name, pixel width and header text of one grid column, unchanged after
 * construction; frmViewLog.SetupGrid reads them to build its column styles.
 */
using System;

namespace TM.Synchroniser.Log
{
    public class DataGridColumnSetup
    {
        private String mapName;
        private int width;
        private String header;

        public DataGridColumnSetup(String mapName, int width, String header)
        {
            this.mapName = mapName;
            this.width = width;
            this.header = header;
        }

        public String MapName { get { return mapName; } }
        public int Width { get { return width; } }
        public String Header { get { return header; } }
    }
}
