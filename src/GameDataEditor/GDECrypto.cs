/*
 * Decrypts Rijndael CBC ciphertext into a UTF-8 string. The key is derived from the serialized
 * Pass and Salt through Rfc2898DeriveBytes, and the stored IV is used. All three fields must be
 * set before Decrypt runs. Any failure is logged through Unity and yields an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using System.Text;

namespace GameDataEditor
{
    [Serializable]
    public class GDECrypto
    {
        /// <summary>
        /// Key size in bits; divided by 8 it gives the 32 key bytes requested from the derivation.
        /// </summary>
        public const int KEY_LENGTH = 256;
        public byte[] Salt;
        public byte[] IV;
        public string Pass;
        public string Decrypt( byte[] cipherTextBytes)
        {
            string result = string.Empty;
            try
			        {
				        // The same Pass and Salt always derive the same 32 bytes, so they must
				        // match the values used when the data was encrypted.
				        var keyBytes = new Rfc2898DeriveBytes (Pass, Salt).GetBytes (KEY_LENGTH/8);
				        // CBC padding only adds bytes, so the plaintext fits in a buffer as long
				        // as the ciphertext; the count actually read sets the string length.
				        var plainTextBytes = new byte[cipherTextBytes.Length];
				        using (var symmetricKey = new RijndaelManaged ())
				        {
					        symmetricKey.Mode = CipherMode.CBC;

					        using (var decryptor = symmetricKey.CreateDecryptor (keyBytes, IV)) {
						        using (var memoryStream = new MemoryStream (cipherTextBytes)) {
							        using (var cryptoStream = new CryptoStream (memoryStream, decryptor, CryptoStreamMode.Read)) {
								        // Read may return before the last block; reading on to the end decrypts it and checks the padding.
								        int decryptedByteCount = 0, read;
								        while ((read = cryptoStream.Read (plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
									        decryptedByteCount += read;
								        result = Encoding.UTF8.GetString (plainTextBytes, 0, decryptedByteCount);
							        }
						        }
					        }
				        }
			        }
			        catch( Exception e )
			        {
				        // Errors such as a wrong key or bad padding end up here; they are logged
				        // and result stays empty.
				        Debug.LogException (e);
			        }
			        return result;
        }
    }
}
