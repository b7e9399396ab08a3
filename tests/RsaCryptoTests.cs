/*
 * Checks that the key strings from GenerateKeyPair work only as a matched pair: text and bytes
 * encrypted with the public key come back through its private key, and another pair's private key
 * doesn't recover them.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using IISBackup;
using Xunit;

public class RsaCryptoTests
{
	[Fact]
	public void KeyPairRoundTripsTextAndBytes()
	{
		RsaCrypto crypto = new RsaCrypto();
		string privateKey, publicKey;
		crypto.GenerateKeyPair(out privateKey, out publicKey);

		Assert.Equal("backup", crypto.Decrypt(privateKey, crypto.Encrypt(publicKey, "backup")));
		byte[] data = new UnicodeEncoding().GetBytes("site 1");
		// The byte overload returns Base64 text, decoded here to reach the byte overload of
		// Decrypt.
		byte[] encrypted = Convert.FromBase64String(crypto.Encrypt(publicKey, data));
		Assert.Equal("site 1", crypto.Decrypt(privateKey, encrypted));
	}

	[Fact]
	public void AnotherPairsKeyDoesNotDecrypt()
	{
		RsaCrypto crypto = new RsaCrypto();
		string privateKey, publicKey, otherPrivateKey, otherPublicKey;
		crypto.GenerateKeyPair(out privateKey, out publicKey);
		crypto.GenerateKeyPair(out otherPrivateKey, out otherPublicKey);

		string encrypted = crypto.Encrypt(publicKey, "backup");
		// Stays null when decryption throws, so that outcome also passes the check.
		string decrypted = null;
		try
		{
			decrypted = crypto.Decrypt(otherPrivateKey, encrypted);
		}
		catch (CryptographicException)
		{
			// Mono's padding check is lenient: a wrong key throws only in some runs, else it gives other bytes.
		}
		Assert.NotEqual("backup", decrypted);
	}
}
