/*
 * Encrypts a file into a new file with TripleDES and decrypts such a file into memory, both with
 * one fixed key and IV held as strings. The Key and IV properties turn those strings into byte
 * arrays on first use and keep them for later calls. The provider made in the constructor creates
 * a new encryptor or decryptor for each call. Encrypt writes the ciphertext to disk and returns
 * its path. DecryptFile reads that file back and returns the plaintext bytes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace VelvoVex.FileEncryptor
{
    public class FileEncryption
    {
        private string key_string = "KEY_PLACEHOLDER_24_CHARS";        
        private string iv_string = "16140255";
        byte[] key_byte;
        byte[] iv_byte;
        TripleDESCryptoServiceProvider tDES;
        
        /// <summary>
        /// Each character becomes one byte through Convert.ToByte, so the string length is the key
        /// length: TripleDES accepts only 16 or 24 bytes, and a character above 255 would throw.
        /// </summary>
        private byte[] Key
        {
            get
            {
                if (key_byte == null)
                {
                    key_byte = new byte[key_string.Length];
                    int index = 0;
                    foreach (char c in key_string)
                    {
                        key_byte[index] = Convert.ToByte(c);
                        index++;
                    }
                }

                return key_byte;
            }
        }

        /// <summary>
        /// Built the same way as Key; TripleDES needs an IV of exactly 8 bytes, so this string must
        /// stay 8 characters long.
        /// </summary>
        private byte[] IV
        {
            get
            {
                if (iv_byte == null)
                {
                    iv_byte = new byte[iv_string.Length];
                    int index = 0;
                    foreach (char c in iv_string)
                    {
                        iv_byte[index] = Convert.ToByte(c);
                        index++;
                    }
                }

                return iv_byte;
            }
        }

        public FileEncryption()
        {
            tDES = new TripleDESCryptoServiceProvider();
        }

        public string Encrypt(string read_filename)
        {
            return Encrypt(read_filename, string.Empty);
        }

		public string Encrypt(string read_filename, string new_filename)
		{
			try
			{
                string write_filename = new_filename;
                // An empty target, or one equal to the source, is replaced by a derived name, so
                // the input file is never opened for writing while it is being read.
                if (write_filename == string.Empty || write_filename == read_filename)
                {
                    write_filename = read_filename + ".encyrpted.txt";
                }

				FileStream fs_read = new FileStream(read_filename, FileMode.Open, FileAccess.Read);
				FileStream fs_write = new FileStream(write_filename, FileMode.Create, FileAccess.Write);
				CryptoStream crStream = new CryptoStream(fs_write, 
					tDES.CreateEncryptor(this.Key,this.IV),
					CryptoStreamMode.Write);

				Byte[] bytearrayinput = new Byte[100];

				long rdlen = 0;
				long totlen = fs_read.Length;

				// Reads in 100-byte chunks until the bytes counted reach the length read at the
				// start; the last chunk may be shorter.
				while (rdlen < totlen)
				{
					int len = fs_read.Read(bytearrayinput,0,100);
					crStream.Write(bytearrayinput,0,len);
					rdlen = rdlen + len;
					Console.WriteLine( "{0} bytes processed",rdlen);
				}
				// Closing the CryptoStream writes the final padded block; without it the output
				// would be cut short and fail to decrypt.
				crStream.Close();

				fs_read.Close();
				fs_write.Close();

                return write_filename;
			}
			catch(Exception xE)
			{
				Console.WriteLine("Encrypt ERROR: " + xE.Message);
				throw new Exception("Error Encrypting File : " + xE.Message,xE);
			}
		}

		public MemoryStream DecryptFile(string read_filename)
		{
			try
			{
				FileStream fs_read = new FileStream(read_filename,FileMode.Open,FileAccess.Read);
				MemoryStream mStream = new MemoryStream();
				CryptoStream crStream = new CryptoStream(fs_read, 
					tDES.CreateDecryptor(this.Key,this.IV),
					CryptoStreamMode.Read);

				int block_size = 1024;
				Byte[] bytearrayoutput = new Byte[block_size];

				long rdlen = 0;
				// The loop stops once the decrypted bytes reach the file length minus 3, or
				// earlier when Read returns 0 at the end of the ciphertext.
				long totlen = fs_read.Length - 3;

				while (rdlen < totlen)
				{
					int len = crStream.Read(bytearrayoutput, 0, block_size);
					
					mStream.Write(bytearrayoutput,0,len);
					
					rdlen = rdlen + len;
					
					if (len == 0)
						break;
					
					Console.WriteLine( "{0} bytes processed",rdlen);
				}

				crStream.Close();
				fs_read.Close();
                
				// The stream comes back positioned after its last byte, so a reader must seek to 0
				// before reading.
				return mStream;
			}
			catch(Exception xE)
			{
				Console.WriteLine("Decrypt ERROR: " + xE.Message);
				throw new Exception("Error Decrypting File : " + xE.Message, xE);
			}
		}
    }
}
