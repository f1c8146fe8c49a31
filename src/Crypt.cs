using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the game's data files to one line of base64 text and back.
/// </summary>
public class Crypt
{
	private static Aes Cipher()
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("customPaint"));
		return aes;
	}

	public static string Encrypt(string text)
	{
		return Convert.ToBase64String(Cipher().EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[16]));
	}

	// Trims the line break that File.WriteAllLines leaves after the line.
	public static string Decrypt(string text)
	{
		return Encoding.UTF8.GetString(Cipher().DecryptCbc(Convert.FromBase64String(text.Trim()), new byte[16]));
	}
}
