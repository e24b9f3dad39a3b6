using System;
using System.Collections.Generic;
using System.Text;

namespace JalroVan
{
    /// <summary>
    /// Common base for both algorithm families. AbstractCrytographyType tells the two families
    /// apart by each subclass's direct base type.
    /// </summary>
    public abstract class AbstractCrytographyAlgorithm
    {
        public AbstractCrytographyAlgorithm()
        {

        }

        /// <summary>
        /// The base returns null. Only the symmetric branch overrides this, so asymmetric
        /// algorithms yield null here.
        /// </summary>
        public virtual byte[] GetLegalKey(string key)
        {
            return null;
        }
    }

    public abstract class AbstractSymmetricCrytographyAlgorithm : AbstractCrytographyAlgorithm
    {
        #region Data members

        /// <summary>
        /// Encryption and decryption must derive key bytes with the same salt, so changing it makes
        /// earlier ciphertext undecryptable.
        /// </summary>
        private const string Salt = "SALT_PLACEHOLDER";

        /// <summary>
        /// Each concrete subclass assigns this in its constructor. Every public method here
        /// dereferences it.
        /// </summary>
        protected System.Security.Cryptography.SymmetricAlgorithm mCryptographyService = null;

        #endregion

        #region Constructors
        public AbstractSymmetricCrytographyAlgorithm() { }

        #endregion

        #region Private function
        /// <summary>
        /// We have to check a return value from the GenerateKey or GenerateIV method 
        /// </summary>
        private void SetLegalIV()
        {
            byte[] legaliv = null;

            // The IV length follows the provider's block size: 8 bytes for 64-bit block ciphers
            // and 16 for 128-bit ones. Any other length keeps the IV the provider generated.
            switch (mCryptographyService.IV.Length)
            {
                case 8:
                    legaliv = new byte[] { 0x0f, 0x6f, 0x13, 0x2e, 0x35, 0xc2, 0xcd, 0xf9 };
                    break;
                case 16:
                    legaliv = new byte[] { 0x0f, 0x6f, 0x13, 0x2e, 0x35, 0xc2, 0xcd, 0xf9, 0xf3, 0xef, 0xb8, 0x11, 0x5e, 0xc7, 0xbc, 0xfd };
                    break;
            }

            // Encrypt and Decrypt both call this before creating the transform, so both sides get
            // the same IV even though the ciphertext carries none.
            if (legaliv != null)
            {
                mCryptographyService.IV = legaliv;
            }
        }
        #endregion

        #region Override function
        /// <summary>
        /// Fits a character password to the provider's first legal key range, then derives that
        /// many bytes, one byte per character. symmetricKey must not be null.
        /// </summary>
        public override byte[] GetLegalKey(string symmetricKey)
        {
            int keylength;
            int min;
            int max;
            int skip;
            int actual;

            // With no legal size ranges, the password length goes to the derivation unchanged.
            if (this.mCryptographyService.LegalKeySizes.Length > 0)
            {
                // The length is in bits, counting 8 per character.
                keylength = symmetricKey.Length * 8;
                min = this.mCryptographyService.LegalKeySizes[0].MinSize;
                max = this.mCryptographyService.LegalKeySizes[0].MaxSize;
                skip = this.mCryptographyService.LegalKeySizes[0].SkipSize;

                if (keylength > max)
                {
                    // Truncation keeps max/8 characters, so 40 characters under a 256-bit maximum
                    // become 32.
                    symmetricKey = symmetricKey.Substring(0, max / 8);
                }
                else
                {
                    if (keylength < max)
                    {
                        // This rounds up to the next skip step. With a 128/256/64 range, 20
                        // characters (160 bits) give 160 - 32 + 64 = 192, so the password is
                        // padded to 24 characters. An exact multiple still moves up one step: 192
                        // becomes 256. When min equals max, as with DES at 64, every shorter key
                        // takes the min branch and the modulo is never reached.
                        actual = (keylength <= min) ? min : keylength - (keylength % skip) + skip;
                        if (keylength < actual)
                        {
                            // An empty password is padded entirely with '*' up to min/8
                            // characters.
                            symmetricKey = symmetricKey.PadRight(actual / 8, '*');
                        }
                    }
                }
            }

            System.Security.Cryptography.PasswordDeriveBytes pderiver;
            pderiver = new System.Security.Cryptography.PasswordDeriveBytes(symmetricKey,
                System.Text.ASCIIEncoding.ASCII.GetBytes(AbstractSymmetricCrytographyAlgorithm.Salt));

            // The byte count equals the adjusted character count, so 24 characters yield a 24-byte
            // (192-bit) key.
            return pderiver.GetBytes(symmetricKey.Length);
        }
        #endregion

        #region Public funciton
        public string Encrypt(string plainText, byte[] keyByte)
        {
            //Get a byte array of the plainText string
            Byte[] plainTextByte = System.Text.Encoding.UTF8.GetBytes(plainText);

            //Assign the key to the cryptography service provider
            mCryptographyService.Key = keyByte;
            
            // The IV must be set before CreateEncryptor, because the transform captures the key
            // and IV when it is created.
            SetLegalIV();

            //Get a encryptor from the cryptography service provider
            using System.Security.Cryptography.ICryptoTransform ctrans = mCryptographyService.CreateEncryptor();

            //Create a stream object for writing the encrypted data
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            //Create a CryptoStream and pass:
            //      The stream
            //      The encryptor
            //      And the streams mode (write)
            using System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, ctrans,
                System.Security.Cryptography.CryptoStreamMode.Write);
            //Write all of the encrypted data
            cs.Write(plainTextByte, 0, plainTextByte.Length);
            //Tell the CryptoStream that we're done writing data
            //and it can apply any padding needed
            cs.FlushFinalBlock();
            //Now, for convienience sake. Convert the encrypted contents of the memory stream into an array of
            //  Bytes
            Byte[] cipherTextByte = ms.ToArray();

            //Convert the encrypted bytes into Base64 text and return it as a string

            return System.Convert.ToBase64String(cipherTextByte, 0, cipherTextByte.GetLength(0));
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        public string Decrypt(string cryptoText, byte[] keyByte)
        {
            //Convert the base64 encoded string back to a byte array.
            Byte[] cipherTextByte = Convert.FromBase64String(cryptoText);

            // The key bytes must come from the same GetLegalKey call used for encryption, or the
            // final padding check fails.
            mCryptographyService.Key = keyByte;

            SetLegalIV();

            //Next, get the decrytor from the cryptographyservice provider
            using System.Security.Cryptography.ICryptoTransform ctrans = mCryptographyService.CreateDecryptor();

            //Create a stream object and pass in the encrypted bytes
            //Create a crypto stream object and pass in:
            //The stream
            //The decryptor that we just received from the crytography service provider
            //The mode: read
            //Create a streamreader to pull out the decrypted data
            //Try the following steps

            try
            {
                // Any failure from here on, such as a wrong key or bad padding, yields null. A
                // malformed Base64 string throws above, outside this try.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(cipherTextByte, 0, cipherTextByte.Length);
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, ctrans,
                    System.Security.Cryptography.CryptoStreamMode.Read);
                using System.IO.StreamReader sr = new System.IO.StreamReader(cs);
                // StreamReader decodes as UTF-8, matching the encoding in Encrypt.
                return sr.ReadToEnd();
            }
            catch 
            {
                return null;
            }
           
        }

        #endregion
    }

    public class ConcreteSymmetricAlgAes : AbstractSymmetricCrytographyAlgorithm
    {
        public ConcreteSymmetricAlgAes()
        {
            mCryptographyService = new System.Security.Cryptography.AesCryptoServiceProvider();
            // CBC chains every block from the IV, so ciphertext only decrypts with the same IV
            // SetLegalIV installs.
            mCryptographyService.Mode = System.Security.Cryptography.CipherMode.CBC;

        }
    }

    public class ConcreteSymmetricAlgDES : AbstractSymmetricCrytographyAlgorithm
    {
        public ConcreteSymmetricAlgDES()
        {
            mCryptographyService = new System.Security.Cryptography.DESCryptoServiceProvider();
            this.mCryptographyService.Mode = System.Security.Cryptography.CipherMode.CBC;
        }
    }

    public class ConcreteSymmetricAlgRC2 : AbstractSymmetricCrytographyAlgorithm
    {
        public ConcreteSymmetricAlgRC2()
        {
            mCryptographyService = new System.Security.Cryptography.RC2CryptoServiceProvider();
            this.mCryptographyService.Mode = System.Security.Cryptography.CipherMode.CBC;
        }
    }

    public class ConcreteSymmetricAlgRijndael : AbstractSymmetricCrytographyAlgorithm
    {
        public ConcreteSymmetricAlgRijndael()
        {
            mCryptographyService = new System.Security.Cryptography.RijndaelManaged();
            this.mCryptographyService.Mode = System.Security.Cryptography.CipherMode.CBC;
        }
    }

    public class ConcreteSymmetricAlgTripleDES : AbstractSymmetricCrytographyAlgorithm
    {
        public ConcreteSymmetricAlgTripleDES()
        {
            mCryptographyService = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            this.mCryptographyService.Mode = System.Security.Cryptography.CipherMode.CBC;
        }
    }

    public abstract class AbstractAsymmetricCrytographyAlgorithm : AbstractCrytographyAlgorithm
    {
        protected System.Security.Cryptography.AsymmetricAlgorithm mCryptographyService = null;

        public AbstractAsymmetricCrytographyAlgorithm() { }


        /// <summary>
        /// Only the RSA subclass overrides these. The other asymmetric algorithms return an empty
        /// string from both methods.
        /// </summary>
        public virtual string Encrypt(string plainText, int dwKeySize, string xmlString)
        {
            return string.Empty;
        }

        public virtual string Decrypt(string cipherText, int dwKeySize, string xmlString)
        {
            return string.Empty;
        }

    }

    public class ConcreteAsymmetricAlgDSA : AbstractAsymmetricCrytographyAlgorithm
    {
        public ConcreteAsymmetricAlgDSA()
        {
            this.mCryptographyService = new System.Security.Cryptography.DSACryptoServiceProvider();
        }

        public ConcreteAsymmetricAlgDSA(int keySize)
        {
            this.mCryptographyService = new System.Security.Cryptography.DSACryptoServiceProvider(keySize);
        }
    }

    public class ConcreteAsymmetricAlgECDiffieHellman : AbstractAsymmetricCrytographyAlgorithm
    {
        public ConcreteAsymmetricAlgECDiffieHellman()
        {
            this.mCryptographyService = new System.Security.Cryptography.ECDiffieHellmanCng();
        }

        public ConcreteAsymmetricAlgECDiffieHellman(int keySize)
        {
            this.mCryptographyService = new System.Security.Cryptography.ECDiffieHellmanCng(keySize);
        }
    }

    public class ConcreteAsymmetricAlgECDsa : AbstractAsymmetricCrytographyAlgorithm
    {
        public ConcreteAsymmetricAlgECDsa()
        {
            this.mCryptographyService = new System.Security.Cryptography.ECDsaCng();
        }

        public ConcreteAsymmetricAlgECDsa(int keySize)
        {
            this.mCryptographyService = new System.Security.Cryptography.ECDsaCng(keySize);
        }
    }

    public class ConcreteAsymmetricAlgRSA : AbstractAsymmetricCrytographyAlgorithm
    {
        public ConcreteAsymmetricAlgRSA()
        {
            this.mCryptographyService = new System.Security.Cryptography.RSACryptoServiceProvider();
        }

        public ConcreteAsymmetricAlgRSA(int keySize)
        {
            this.mCryptographyService = new System.Security.Cryptography.RSACryptoServiceProvider(keySize);
        }

        /// <summary>
        /// A fresh provider is built per call from xmlString, and the instance field is not used.
        /// dwKeySize must match the modulus in the XML.
        /// </summary>
        public override string Encrypt(string plainText, int dwKeySize, string xmlString)
        {
            using System.Security.Cryptography.RSACryptoServiceProvider RSA = new System.Security.Cryptography.RSACryptoServiceProvider(dwKeySize);
            RSA.FromXmlString(xmlString);
            int keySize = dwKeySize / 8;
            byte[] bytes = System.Text.Encoding.UTF32.GetBytes(plainText);
            // 42 bytes is the OAEP padding overhead with SHA-1, so a 1024-bit key (128 bytes)
            // takes at most 86 plaintext bytes per block.
            int maxLength = keySize - 42;
            int dataLength = bytes.Length;
            // UTF-32 uses 4 bytes per character, so 10 characters give 40 bytes, 0 full chunks,
            // and one pass. The loop runs once more than the full-chunk count. When the length is
            // an exact multiple of maxLength, or the text is empty, that last chunk is empty but
            // still encrypted.
            int iterations = dataLength / maxLength;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i <= iterations; i++)
            {
                byte[] tempBytes = new byte[(dataLength - maxLength * i > maxLength) ? maxLength : dataLength - maxLength * i];
                System.Buffer.BlockCopy(bytes, maxLength * i, tempBytes, 0, tempBytes.Length);
                byte[] encryptedBytes = RSA.Encrypt(tempBytes, true);
                // Be aware the RSACryptoServiceProvider reverses the order of 
                // encrypted bytes. It does this after encryption and before 
                // decryption. If you do not require compatibility with Microsoft Cryptographic 
                // API (CAPI) and/or other vendors. Comment out the next line and the corresponding
                // one in the Decrypt function.
                System.Array.Reverse(encryptedBytes);
                // Why convert to base 64?
                // Because it is the largest power-of-two base printable using only ASCII characters
                stringBuilder.Append(Convert.ToBase64String(encryptedBytes));
            }
            // Blocks are joined with no separator. Decrypt splits them back by fixed Base64 width,
            // so every block must encode to the same length.
            return stringBuilder.ToString();
        }

        public override string Decrypt(string cipherText, int dwKeySize, string xmlString)
        {
            using System.Security.Cryptography.RSACryptoServiceProvider RSA = new System.Security.Cryptography.RSACryptoServiceProvider(dwKeySize);
            RSA.FromXmlString(xmlString);
            // This is the Base64 length of one key-sized block. For 1024 bits, 128 bytes leave a
            // remainder of 2 when divided by 3, giving 42*4 + 4 = 172 characters.
            int bytesBlockSize = (dwKeySize / 8 % 3 != 0) ? (((dwKeySize / 8) / 3) * 4) + 4 : ((dwKeySize / 8) / 3) * 4;
            // Trailing characters short of a full block are ignored.
            int iterations = cipherText.Length / bytesBlockSize;
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            for (int i = 0; i < iterations; i++)
            {
                byte[] encryptedBytes = Convert.FromBase64String(cipherText.Substring(bytesBlockSize * i, bytesBlockSize));
                // Be aware the RSACryptoServiceProvider reverses the order of encrypted bytes after encryption and before decryption.
				// If you do not require compatibility with Microsoft Cryptographic API (CAPI) and/or other vendors.
				// Comment out the next line and the corresponding one in the Encrypt function.
                System.Array.Reverse(encryptedBytes);
                arrayList.AddRange(RSA.Decrypt(encryptedBytes, true));
            }
            // The decrypted bytes are UTF-32, matching Encrypt.
            return System.Text.Encoding.UTF32.GetString((arrayList.ToArray(Type.GetType("System.Byte")) as byte[]));
        }
    }
}
