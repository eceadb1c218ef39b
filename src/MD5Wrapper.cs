/*
 * Returns the MD5 digest of a string's UTF-8 bytes, written as 32 lowercase hexadecimal
 * characters.
 */
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

[NotConvertedAttribute]
[NotRenamedAttribute]
public static class MD5Wrapper
{
	[NotRenamedAttribute]
	public static string Md5Sum (string strToEncrypt)
	{
	    UTF8Encoding ue = new UTF8Encoding();
    	byte[] bytes = ue.GetBytes(strToEncrypt);
 
    	// hash bytes
    	MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
    	byte[] hashBytes = md5.ComputeHash(bytes);
 
    	// Convert the hash bytes to a string (base 16)
    	string hashString = "";

    	for (int i = 0; i < hashBytes.Length; i++)
    	{
        	// A byte can give one or two hex digits, so padding keeps two per byte; for example
        	// 0x0A becomes 0a.
        	hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
    	}
 
    	return hashString.PadLeft(32, '0');
	}
}
