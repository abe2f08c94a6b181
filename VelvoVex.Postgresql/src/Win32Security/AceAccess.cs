#define DEBUG

using In = System.Runtime.InteropServices;

using Dt = System.Diagnostics;

namespace VelvoVex.Postgresql.Win32Security
{
	/// <summary>
	/// An ace that allows access.
	/// </summary>
	public class AceAccessAllowed : AceAccess
	{
		/// <summary>
		/// Passes true to the base, the same value the public constructors of this class pass;
		/// AceAccessDenied passes false.
		/// </summary>
		internal AceAccessAllowed( MemoryMarshaler m ) : base( m, true )
		{
		}

		/// <summary>
		/// Creates a new access allowed ace.
		/// </summary>
		/// <param name="sid">The sid to allow.</param>
		/// <param name="accessType">The access to allow.</param>
		/// <param name="flags">The ACE flags.</param>
		public AceAccessAllowed( Sid sid, AccessType accessType, AceFlags flags ) : base( sid, flags, accessType, true )
		{
		}

		/// <summary>
		/// Creates a new access allowed ace with no AceType flags.
		/// </summary>
		/// <param name="sid">The sid to allow.</param>
		/// <param name="accessType">The access to allow.</param>
		public AceAccessAllowed( Sid sid, AccessType accessType ) : base( sid, AceFlags.None, accessType, true )
		{
		}
	}

	/// <summary>
	/// An ace that denies access.
	/// </summary>
	public class AceAccessDenied : AceAccess
	{
		/// <summary>
		/// Passes false to the base, matching the public constructors below; AceAccessAllowed
		/// passes true.
		/// </summary>
		internal AceAccessDenied( MemoryMarshaler m ) : base( m, false )
		{
		}

		/// <summary>
		/// Creates a new access denied ace.
		/// </summary>
		/// <param name="sid">The sid to deny.</param>
		/// <param name="accessType">The access to deny.</param>
		/// <param name="flags">The ACE flags.</param>
		public AceAccessDenied( Sid sid, AccessType accessType, AceFlags flags ) : base( sid, flags, accessType, false )
		{
		}

		/// <summary>
		/// Creates a new access denied ace with no AceType flags.
		/// </summary>
		/// <param name="sid">The sid to deny.</param>
		/// <param name="accessType">The access to deny.</param>
		public AceAccessDenied( Sid sid, AccessType accessType ) : base( sid, AceFlags.None, accessType, false )
		{
		}
	}
}
