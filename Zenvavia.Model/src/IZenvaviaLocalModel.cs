/*
 * Declares the contract for models stored through a SqlConnection, with Created and Updated
 * timestamps and a LocalNew flag.
 */
using System;
using VelvoVex.SQL;

namespace Zenvavia.Model{
	public interface IZenvaviaLocalModel{
		DateTime Created{ get; set; }
		DateTime Updated{ get; set; }
		void Save(SqlConnection sqlCon);
		void Insert(SqlConnection sqlCon);
		void Update(SqlConnection sqlCon);
		bool LocalNew { get; }
	}
}
