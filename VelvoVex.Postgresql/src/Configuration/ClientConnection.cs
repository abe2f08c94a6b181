/*
 * Holds one entry of a client authentication file as five text fields (type, database, user,
 * address, method) and an IP type. An entry is either parsed from a file line or built empty and
 * filled through its properties, and Line() writes it back as text. Each setter that changes a
 * value marks the entry dirty and calls Dirty() on the owning ClientAuthenticationFile, so the
 * file knows it needs saving. Clean() resets only this entry's flag.
 */
using System;
using System.Windows.Forms;

namespace VelvoVex.Postgresql.Configuration
{
    public class ClientConnection
    {
        /// <summary>
        /// Owning file; Dirty() calls into it, so it must not be null once a setter changes a
        /// value.
        /// </summary>
        ClientAuthenticationFile CAF;

        IpTypes iptype = IpTypes.IPv4;
        string type = string.Empty;
        string database = string.Empty;
        string user = string.Empty;
        string address = string.Empty;
        string method = string.Empty;
        bool isdirty = false;
        /// <summary>
        /// True only for entries parsed from a line; the constructor that takes only the owner
        /// leaves it false.
        /// </summary>
        bool infile = false;
        /// <summary>
        /// The dirty flag does not track this field, because the Live setter never calls Dirty().
        /// </summary>
        bool live = true;

        public ClientConnection(ClientAuthenticationFile caf)
        {
            CAF = caf;
        }

        public ClientConnection(IpTypes ip_type, string line, ClientAuthenticationFile caf)
            : this(caf)
        {
            string trimmedLine = line.Trim();
            iptype = ip_type;
            int i = 0;
            int finalIndex = 0;
            i = trimmedLine.IndexOf(" ", finalIndex);
            type = trimmedLine.Substring(finalIndex, i);
            trimmedLine = trimmedLine.Substring(i).Trim();
            i = trimmedLine.IndexOf(" ", finalIndex);
            database = trimmedLine.Substring(finalIndex, i);
            trimmedLine = trimmedLine.Substring(i).Trim();
            i = trimmedLine.IndexOf(" ", finalIndex);
            user = trimmedLine.Substring(finalIndex, i);
            trimmedLine = trimmedLine.Substring(i).Trim();
            i = trimmedLine.IndexOf(" ", finalIndex);
            address = trimmedLine.Substring(finalIndex, i);
            trimmedLine = trimmedLine.Substring(i).Trim();
            method = trimmedLine.Substring(finalIndex);
            infile = true;
            isdirty = false;
        }

        public IpTypes IPType { get => iptype; set { if (iptype != value) Dirty(); iptype = value; } }
        public string Type { get => type; set { if (type != value) Dirty(); type = value; } }
        public string Database { get => database; set { if (database != value) Dirty(); database = value; } }
        public string User { get => user; set { if (user != value) Dirty(); user = value; } }
        public string Address { get => address; set { if (address != value) Dirty(); address = value; } }
        public string Method { get => method; set { if (method != value) Dirty(); method = value; } }
        public bool Live { get => live; set => live = value; }
        public bool IsDirty { get => isdirty; }
        public bool InFile { get => infile; }

        public string Line()
        {
            string line = string.Empty;
            line += Pad(type, 10);
            line += Pad(database, 12);
            line += Pad(user, 12);
            line += Pad(address, 22);
            line += Pad(method, 0);
            return line;
        }

        private string Pad(string s, int TotalLength)
        {
            string line = s;

            if (line.Length >= TotalLength) line += " ";
            else line = line.PadRight(TotalLength);

            return line;
        }

        internal void Clean()
        {
            isdirty = false;
        }

        public void Dirty()
        {
            isdirty = true;
            CAF.Dirty();
        }

    }
}
