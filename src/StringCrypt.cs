using System;
using System.Text;

/// <summary>
/// The save file's string encoding: UTF-8 bytes XORed with a fixed key, written as Base64, so each
/// encoded string is one line of plain ASCII. Decrypt undoes Encrypt.
/// </summary>
public class StringCrypt {

	private static readonly byte[] _KEY = Encoding.UTF8.GetBytes("SaveData");

	public string Encrypt(string text) {
		return Convert.ToBase64String(_Xor(Encoding.UTF8.GetBytes(text)));
	}

	public string Decrypt(string text) {
		return Encoding.UTF8.GetString(_Xor(Convert.FromBase64String(text)));
	}

	private byte[] _Xor(byte[] bytes) {
		for (int i = 0; i < bytes.Length; i++) {
			bytes[i] ^= _KEY[i % _KEY.Length];
		}
		return bytes;
	}
}
