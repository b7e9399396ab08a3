/*
 * Wraps RSACryptoServiceProvider for key generation, encryption, hashing, signing and
 * verification, with overloads taking raw bytes or Base64 text. Keys move between calls as XML
 * strings: GenerateKeyPair produces them, and every other RSA method builds a fresh provider and
 * loads a key with FromXmlString, so the class holds no key state. A signature flow hashes with
 * ComputeHash or ComputeFileHash, passes the hash to SignData with the private key, and checks it
 * with a VerifySignature overload and the public key. Each catch rethrows the caught exception, so
 * failures reach the caller with their original type.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace IISBackup
{
	public class RsaCrypto
	{
		/// <summary>
		/// Each call creates a new provider, which generates a fresh random key pair at the default
		/// size, so two calls give unrelated keys. The private XML holds every key parameter and
		/// allows decryption and signing; the public XML holds only the modulus and exponent.
		/// </summary>
		public void GenerateKeyPair(out string privateKey,out string publicKey)
		{			
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				privateKey = rsa.ToXmlString(true);
				publicKey = rsa.ToXmlString(false);
			}
			catch(Exception exKey)
			{
				throw exKey;
			}
		}

		/// <summary>
		/// Text is encoded as UTF-16, two bytes per character, and padded with PKCS#1 v1.5 because
		/// the flag is false. That padding needs 11 bytes, so a 1024-bit key allows 128 - 11 = 117
		/// bytes, which is 58 characters; longer input throws CryptographicException. A 128-byte
		/// ciphertext comes back as 172 Base64 characters.
		/// </summary>
		public string Encrypt(string publicKey,string text)
		{
			try
			{
				// The provider starts with a key it generated itself, which FromXmlString then
				// replaces with the supplied key.
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				byte[] plainBytes = new UnicodeEncoding().GetBytes(text);
				byte[] encrypted = rsa.Encrypt(plainBytes, false);
				return Convert.ToBase64String(encrypted);
			}
			catch(Exception exEnc)
			{
				throw exEnc;
			}
		}

		/// <summary>
		/// Same as the text overload but with no encoding step; data must be at most the key size
		/// in bytes minus 11.
		/// </summary>
		public string Encrypt(string publicKey,byte[] data)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				byte[] encrypted=rsa.Encrypt(data, false);
				return Convert.ToBase64String(encrypted);
			}
			catch(Exception exEnc)
			{
				throw exEnc;
			}
		}

		/// <summary>
		/// Reverses the text Encrypt overload: Base64 decode, PKCS#1 v1.5 decrypt with the private
		/// key, then UTF-16 decode, so it round-trips only text encrypted that way. A public-only
		/// or mismatched key makes Decrypt throw.
		/// </summary>
		public string Decrypt(string privateKey,string base64Text)
		{
			try
			{
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				byte[] encrypted = Convert.FromBase64String(base64Text);
				byte[] decrypted = rsa.Decrypt(encrypted, false);
				return new UnicodeEncoding().GetString(decrypted);
			}
			catch(Exception exDec)
			{
				throw exDec;
			}
		}

		/// <summary>
		/// Takes raw ciphertext, such as the Base64-decoded output of either Encrypt overload, but
		/// always decodes the plaintext as UTF-16, so bytes that were not UTF-16 text come back
		/// garbled.
		/// </summary>
		public string Decrypt(string privateKey,byte[] data)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				byte[] decrypted = rsa.Decrypt(data, false);
				return new UnicodeEncoding().GetString(decrypted);
			}
			catch(Exception exDec)
			{
				throw exDec;
			}
		}

		/// <summary>
		/// The hash algorithm and text encoding are named by constants, and the same pair must be
		/// used whenever the hash is later signed or compared. The result is always true, because
		/// failures throw instead.
		/// </summary>
		public Boolean ComputeHash(string text,ref byte[] hash)
		{
			try
			{
				HashAlgorithm ha = HashAlgorithm.Create(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("੶ᅪᡘ", 436734505)));
				byte[] textBytes = System.Text.Encoding.GetEncoding(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("", 506846069))).GetBytes(text);
				hash = ha.ComputeHash(textBytes);                
				return true;
			}
			catch ( Exception exSig )
			{
				throw exSig;
			}
		}

		/// <summary>
		/// Returns the digest as Base64, the form that the string-taking SignData and
		/// VerifySignature overloads decode.
		/// </summary>
		public Boolean ComputeHash(string text,ref string hash)
		{
			try
			{
				HashAlgorithm ha = HashAlgorithm.Create(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("ힼ\uDEB0\uE59E", 1602148207)));
				byte[] textBytes = System.Text.Encoding.GetEncoding(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("梚澒癿絽葸譶", 1325361235))).GetBytes(text);
				byte[] hashBytes = ha.ComputeHash(textBytes);
				hash = Convert.ToBase64String(hashBytes);
				return true;
			}
			catch ( Exception exSig )
			{
				throw exSig;
			}
		}

		/// <summary>
		/// Hashes from the stream's current position to its end and then closes the stream, so the
		/// caller cannot use it afterwards; a stream already read to its end hashes as empty input.
		/// </summary>
		public Boolean ComputeFileHash(FileStream stream,ref byte[] hash)
		{
			try
			{
				HashAlgorithm ha = HashAlgorithm.Create(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("犯Ɠࢁ", 152042066)));
				hash = ha.ComputeHash(stream);
				stream.Close();
				return true;
			}
			catch( Exception exCh )
			{
				throw exCh;
			}
		}

		/// <summary>
		/// Base64 variant of the method above, with the same position and closing behaviour.
		/// </summary>
		public Boolean ComputeFileHash(FileStream stream,ref string hash)
		{
            try
            {
                HashAlgorithm ha = HashAlgorithm.Create(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("⣜⿐㚾", 2078025871)));
                byte[] hashBytes = ha.ComputeHash(stream);
                stream.Close();
                hash = Convert.ToBase64String(hashBytes);
                return true;
            }
            catch (Exception exCh)
            {
                throw exCh;
            }
        }

		/// <summary>
		/// The formatter's algorithm name must match the algorithm that produced hash, because
		/// PKCS#1 v1.5 signing embeds that algorithm's identifier and checks the hash length. The
		/// signature is as long as the key modulus, 128 bytes for a 1024-bit key.
		/// </summary>
		public Boolean SignData(string privateKey,byte[] hash,ref byte[] signature)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
				formatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("⒨⮜㊊", 816063579)));
				signature = formatter.CreateSignature(hash);
				return true;
			}
			catch ( Exception exSig )
			{
				throw exSig;
			}
		}            

		/// <summary>
		/// Same as the overload above, with the signature returned as Base64, for example 172
		/// characters for a 128-byte signature.
		/// </summary>
		public Boolean SignData(string privateKey,byte[] hash,ref string signatureText)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
				formatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("탂ힶ\uDEA4", 2114637941)));
				byte[] signature = formatter.CreateSignature(hash);
				signatureText = Convert.ToBase64String(signature);
				return true;
			}
			catch ( Exception exSig )
			{
				throw exSig;
			}
		}

		/// <summary>
		/// Takes the hash as Base64, as produced by the string ComputeHash overloads; malformed
		/// Base64 throws FormatException before any key is loaded.
		/// </summary>
		public Boolean SignData(string privateKey,string hashText,ref byte[] signature)
		{
			try
			{
				byte[] hash = Convert.FromBase64String(hashText);
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
				formatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("욹춭풛", 1317389932)));
				signature = formatter.CreateSignature(hash);
				return true;
			}
			catch( Exception exSig )
			{
				throw exSig;
			}
		}

		/// <summary>
		/// Combines the Base64 hash input of the previous overload with Base64 signature output.
		/// </summary>
		public Boolean SignData(string privateKey,string hashText,ref string signatureText)
		{
			try
			{
				byte[] hash = Convert.FromBase64String(hashText);
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(privateKey);
				RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
				formatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("꿠뛔뷂", 1652600723)));
				byte[] signature = formatter.CreateSignature(hash);
				signatureText = Convert.ToBase64String(signature);
				return true;
			}
			catch( Exception exSig )
			{
				throw exSig;
			}
		}

	    /// <summary>
	    /// Returns false rather than throwing when the signature does not match the hash under the
	    /// public key; exceptions come only from invalid keys or input.
	    /// </summary>
	    public Boolean VerifySignature5(string publicKey,byte[] hash,byte[] signature)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
				deformatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("侴嚨嶖", 628772711)));
				if (deformatter.VerifySignature(hash, signature)) return true;
				return false;
			}
			catch( Exception exCh )
			{
				throw exCh;
			}
		}

		/// <summary>
		/// Decodes the Base64 hash first, so malformed text throws FormatException instead of
		/// returning false.
		/// </summary>
		public Boolean VerifySignature3(string publicKey,string hashText,byte[] signature)
		{
			try
			{
				byte[] hash = Convert.FromBase64String(hashText);
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
				deformatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("Ύ⛟ⷍ", 921116574)));
				if (deformatter.VerifySignature(hash, signature)) return true;
				return false;
			}
			catch( Exception exCh )
			{
				throw exCh;
			}
		}

		/// <summary>
		/// The signature is decoded from Base64 after the deformatter is set up, so a bad key is
		/// reported before bad signature text.
		/// </summary>
		public Boolean VerifySignature4(string publicKey,byte[] hash,string signatureText)
		{
			try
			{
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
				deformatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("蜜踐链", 45713103)));
				byte[] signature = Convert.FromBase64String(signatureText);
				if (deformatter.VerifySignature(hash, signature)) return true;
				return false;
			}
			catch(Exception exCh)
			{
				throw exCh;
			}
		}

		/// <summary>
		/// Both hash and signature arrive as Base64, matching the output of the string ComputeHash
		/// and SignData overloads.
		/// </summary>
		public Boolean VerifySignature2(string publicKey,string hashText,string signatureText)
		{
			try
			{
				byte[] hash = Convert.FromBase64String(hashText);
				byte[] signature;
				RSACryptoServiceProvider rsa=new RSACryptoServiceProvider();
				rsa.FromXmlString(publicKey);
				RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
				deformatter.SetHashAlgorithm(string.Intern(global::Microsoft.Win32.Security.StringDecoder.cc381ffa3ede662f("孩扝楋", 1001937692)));
				signature = Convert.FromBase64String(signatureText);
				if(deformatter.VerifySignature(hash,signature))
					return true;
				return false;
			}
			catch(Exception exCh)
			{
				throw exCh;
			}
		}
	};
}
