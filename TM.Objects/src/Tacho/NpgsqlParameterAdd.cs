using System;
using Npgsql;

namespace TM.Objects.Tacho
{
	/// <summary>
	/// The Parameters.Add(name, value) form AnalogueImage's commands use, which Npgsql 4.1 no longer
	/// has: adds the value, a null one as NULL, as the older Npgsql did.
	/// </summary>
	internal static class NpgsqlParameterAdd
	{
		public static NpgsqlParameter Add(this NpgsqlParameterCollection parameters, string name, object value)
		{
			return parameters.AddWithValue(name, value ?? DBNull.Value);
		}
	}
}
