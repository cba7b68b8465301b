using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Fenvitra
{
	/// <summary>
	/// Encrypts stored texts (note trees, passwords) with a key: AES with a key derived from the key
	/// text, the result as Base64. LICENSESTRING is the key the notes use.
	/// </summary>
	public static class Marking
	{
		public const string LICENSESTRING = "Fenvitra.Notes";

		private static readonly byte[] salt = Encoding.UTF8.GetBytes("Fenvitra.Marking");

		private static SymmetricAlgorithm CreateAlgorithm(string key)
		{
			Rijndael aes = Rijndael.Create();
			Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key ?? "", salt, 1000);
			aes.Key = derived.GetBytes(32);
			aes.IV = derived.GetBytes(16);
			return aes;
		}

		public static string EncryptString(string text, string key)
		{
			using (SymmetricAlgorithm aes = CreateAlgorithm(key))
			using (ICryptoTransform t = aes.CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
				return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		/// <summary>
		/// Throws (FormatException, CryptographicException) when the text was not encrypted with this key.
		/// </summary>
		public static string DecryptString(string text, string key)
		{
			using (SymmetricAlgorithm aes = CreateAlgorithm(key))
			using (ICryptoTransform t = aes.CreateDecryptor())
			{
				byte[] cipher = Convert.FromBase64String(text ?? "");
				return Encoding.UTF8.GetString(t.TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
	}
}
