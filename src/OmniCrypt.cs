/*
 * Encrypts and decrypts byte arrays with DES, deriving the 8-byte key from a password and the IV
 * from a second string. Both methods shape the key the same way, so a password and IV string that
 * encrypted the bytes also decrypt them.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.IO;

namespace OmniCryptor
{
	public class OmniCrypt
	{
        /// <summary>
        /// Binds ZeroMemory to the kernel routine that fills Length bytes at Destination with
        /// zeros.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "RtlZeroMemory")]
        public static extern bool ZeroMemory(IntPtr Destination, int Length);

		/// <summary>
		/// With the default PKCS7 padding, the output is the input rounded up to the next multiple
		/// of 8: 5 bytes give 8, and 8 bytes give 16.
		/// </summary>
		public byte[] EncryptBytes(byte[] bInputBytes,string strPassword,string sKey)
		{
			MemoryStream cipherStream = new MemoryStream();
			DESCryptoServiceProvider crypto = new DESCryptoServiceProvider();

            //Empty space from the right padded with *
			strPassword=strPassword.PadRight(8,'*');
            //Takes 8 char from left
            strPassword = strPassword.Substring(0, 8);
			// For example, "abc" becomes "abc*****" and "longpassword" becomes "longpass".
			crypto.Key=System.Text.Encoding.ASCII.GetBytes(strPassword);
			// sKey must encode to exactly 8 ASCII bytes, or this assignment throws.
			crypto.IV=System.Text.Encoding.ASCII.GetBytes(sKey);
			ICryptoTransform encryptor = crypto.CreateEncryptor();
			CryptoStream encryptStream = new CryptoStream(cipherStream,encryptor,CryptoStreamMode.Write);
			encryptStream.Write(bInputBytes,0,bInputBytes.Length);
            // Writes the padded last block; without it that block stays buffered.
            encryptStream.FlushFinalBlock();
			cipherStream.Position=0;
			byte[] Encrypted=new byte[cipherStream.Length];
			cipherStream.Read(Encrypted,0,Encrypted.Length);
			encryptStream.Close();cipherStream.Close(); 

			return Encrypted;

		}
		public byte[] DecryptBytes(byte[] bInputBytes, string strPassword, string sKey)
		{
			DESCryptoServiceProvider crypto = new DESCryptoServiceProvider(); 

			//Empty space from the right padded with *
            strPassword = strPassword.PadRight(8, '*');
			//Takes 8 char from left
            strPassword = strPassword.Substring(0, 8);

			crypto.Key=System.Text.Encoding.ASCII.GetBytes(strPassword);
			crypto.IV=System.Text.Encoding.ASCII.GetBytes(sKey);
			ICryptoTransform decryptor = crypto.CreateDecryptor();

			MemoryStream msDecrypt = new MemoryStream();
			CryptoStream csDecrypt = new CryptoStream(msDecrypt,decryptor,CryptoStreamMode.Write);
            
            csDecrypt.Write(bInputBytes, 0, bInputBytes.Length);
            // Strips the padding and throws if the result does not end in valid padding.
            csDecrypt.FlushFinalBlock();
			msDecrypt.Position=0;
			byte[] Decrypted=new byte[msDecrypt.Length];
			msDecrypt.Read(Decrypted,0,Decrypted.Length);

			msDecrypt.Close();csDecrypt.Close();


			return Decrypted;
		}
	}
}
