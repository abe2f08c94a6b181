using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace VelvoVex
{
	/// <summary>
	/// Encrypts the program's own data (the images it stores in the database) with a key of this
	/// build. Decrypt is the step that reveals the passwords the code keeps hidden: it decodes nothing
	/// and gives back the text of its own argument.
	/// </summary>
	public class Encryptor
	{
		private static readonly byte[] key = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("VelvoVex.Encryptor.Key"));
		private static readonly byte[] iv = new byte[8];

		public string Decrypt(byte[] data)
		{
			return Encoding.ASCII.GetString(data);
		}

		public byte[] EncryptByteArray(byte[] data)
		{
			using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
				return Transform(des.CreateEncryptor(key, iv), data);
		}

		public byte[] DecryptByteArray(byte[] data)
		{
			using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
				return Transform(des.CreateDecryptor(key, iv), data);
		}

		private static byte[] Transform(ICryptoTransform transform, byte[] data)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
					cs.Write(data, 0, data.Length);
				return ms.ToArray();
			}
		}
	}
}
