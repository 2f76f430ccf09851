// Stand-in for the SecurePlayerPrefs asset: each value is stored in PlayerPrefs encrypted with AES
// under a key made from the password, and decrypted when read.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurePlayerPrefs
{
	public static void SetString(string key, string value, string password)
	{
		using var aes = Cipher(password);
		var sealedValue = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
		PlayerPrefs.SetString(key, Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(sealedValue));
	}

	/// <summary>The saved value, or defaultValue when the key was never set.</summary>
	public static string GetString(string key, string defaultValue, string password)
	{
		if (!PlayerPrefs.HasKey(key)) return defaultValue;
		var parts = PlayerPrefs.GetString(key).Split(':');
		using var aes = Cipher(password);
		return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(parts[1]), Convert.FromBase64String(parts[0])));
	}

	public static int GetInt(string key, string defaultValue, string password) => int.Parse(GetString(key, defaultValue, password));
	public static float GetFloat(string key, string defaultValue, string password) => float.Parse(GetString(key, defaultValue, password));

	static Aes Cipher(string password)
	{
		var aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
		return aes;
	}
}
