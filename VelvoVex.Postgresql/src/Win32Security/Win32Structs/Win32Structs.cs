/*
 * Managed layouts of Win32 security and user-profile structures for passing through platform
 * invoke: the ACL, ACE header, allowed and denied ACEs, security descriptor, security attributes
 * and profile info. Each struct exposes a static SizeOf, computed once with Marshal.SizeOf from
 * its field layout. The two ACE structs also expose SidOffset, the byte offset at which the SID
 * begins after their fixed fields.
 */
using System;
using System.Runtime.InteropServices;
namespace VelvoVex.Postgresql.Win32Security.Win32Structs
{
	public struct ACL
	{
		public AclRevision AclRevision;
		public byte Sbz1;
		public ushort AclSize;
		public ushort AceCount;
		public ushort Sbz2;
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ACL));
	}
	public struct ACE_HEADER
	{
		public AceType AceType;
		public AceFlags AceFlags;
		public ushort AceSize;
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ACE_HEADER));
	}
	public struct ACCESS_ALLOWED_ACE
	{
		public ACE_HEADER Header;
		public AccessMask Mask;
		/// <summary>
		/// SidStart covers only the first four bytes of the SID; the rest follows in the same
		/// buffer, so the SID has to be read from SidOffset onward rather than from this field.
		/// </summary>
		public uint SidStart;
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ACCESS_ALLOWED_ACE));
		public static readonly int SidOffset = System.Runtime.InteropServices.Marshal.OffsetOf(typeof(ACCESS_ALLOWED_ACE), "SidStart").ToInt32();
	}
	public struct ACCESS_DENIED_ACE
	{
		public ACE_HEADER Header;
		public AccessMask Mask;
		public uint SidStart;
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ACCESS_DENIED_ACE));
		public static readonly int SidOffset = System.Runtime.InteropServices.Marshal.OffsetOf(typeof(ACCESS_DENIED_ACE), "SidStart").ToInt32();
	}
	public struct SECURITY_DESCRIPTOR
	{
		byte Revision;
		byte Sbz1;
		SecurityDescriptorControlFlags Control;
		IntPtr Owner;
		IntPtr Group;
		IntPtr Sacl;
		IntPtr Dacl;
		/// <summary>
		/// All fields are private, so outside code can use this struct only as an opaque block
		/// SizeOf bytes long.
		/// </summary>
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SECURITY_DESCRIPTOR));
	}
	public struct SECURITY_ATTRIBUTES
	{
		public uint nLength;
		public IntPtr lpSecurityDescriptor;
		public int bInheritHandle;
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
	}
    


	public struct PROFILEINFO
	{
		public uint   dwSize;
		public uint   dwFlags;
		public string lpUserName;
		public string lpProfilePath;
		public string lpDefaultPath;
		public string lpServerName;
		public string lpPolicyPath;
		public IntPtr hProfile;
		/// <summary>
		/// Per the Win32 convention, dwSize is set to this SizeOf before the struct is passed to a
		/// call.
		/// </summary>
		public static readonly int SizeOf = System.Runtime.InteropServices.Marshal.SizeOf(typeof(PROFILEINFO));
	}

}
