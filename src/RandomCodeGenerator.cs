/*
 * Builds a code of the requested length from upper and lower case letters and digits, using a
 * cryptographic random source.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class RandomCodeGenerator : MonoBehaviour 
{
	private static readonly RNGCryptoServiceProvider randomSource = new RNGCryptoServiceProvider();

	public static string RandomCode(int desiredCodeLength)
	{
		string digits  = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
		char[] stringChars = digits.ToCharArray();

		string codeForTheUser = string.Empty;
		byte[] buffer = new byte[4];

		while(codeForTheUser.Length < desiredCodeLength)
		{
			randomSource.GetBytes(buffer);
			// Each step reads four random bytes as a uint and takes it modulo 62, the alphabet
			// size; 100 gives index 38, the letter m. A length of 0 or less returns an empty
			// string.
			codeForTheUser += stringChars[BitConverter.ToUInt32(buffer, 0) % (uint)stringChars.Length];
		}
		return codeForTheUser;
	}
}
