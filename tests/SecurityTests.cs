/*
 * xUnit tests covering three things: Client round trips for the symmetric factories and RSA,
 * direct calls on the encryption types with caller-supplied keys, and refusal of mixed symmetric
 * and asymmetric arguments. The shared constants give every test the same inputs.
 */
using System;
using Xunit;

namespace JalroVan.Tests
{
    public class SecurityTests
    {
        #region Constants
        private const string PlainText = "Hello world";

        //Characters outside ASCII
        private const string NonAsciiText = "Héllo wörld, 你好";

        //Longer than one block of a 1024-bit RSA key (21 UTF-32 characters)
        private const string LongText = "Text longer than one RSA block of a 1024-bit key";
        #endregion

        /// <summary>
        /// Each symmetric factory round-trips text, non-ASCII text included, through Client with the keys from Utils
        /// </summary>
        [Fact]
        public void SymmetricFactoriesRoundTripThroughClient()
        {
            // The RSA factory is left out here because its round trip is tested on its own below.
            AbstractFactory[] factories = { new ConcreteFactoryAes(), new ConcreteFactoryDES(), new ConcreteFactoryRCDES(),
                new ConcreteFactoryRijndael(), new ConcreteFactoryTripleDES() };

            foreach (AbstractFactory factory in factories)
            {
                // Separate Client instances encrypt and decrypt, so the round trip must work from
                // what the factory supplies rather than from state kept in one instance.
                string cipherText = new Client(factory, true).Encrypt(SecurityTests.PlainText);

                // Without this check, an encryption that returned its input unchanged would still
                // pass the round-trip assertion.
                Assert.NotEqual(SecurityTests.PlainText, cipherText);
                Assert.Equal(SecurityTests.PlainText, new Client(factory, false).Decrypt(cipherText));

                // Non-ASCII text checks that the encoding used on both sides keeps accented and
                // CJK characters intact.
                cipherText = new Client(factory, true).Encrypt(SecurityTests.NonAsciiText);
                Assert.Equal(SecurityTests.NonAsciiText, new Client(factory, false).Decrypt(cipherText));
            }
        }

        /// <summary>
        /// The RSA factory round-trips text through Client with the key pair from Utils
        /// </summary>
        [Fact]
        public void RsaFactoryRoundTripsThroughClient()
        {
            // Two separate factory instances are used, so the decrypting one must reach the
            // private key that matches the encrypting one's public key.
            string cipherText = new Client(new ConcreteFactoryRSA(), true).Encrypt(SecurityTests.PlainText);

            Assert.Equal(SecurityTests.PlainText, new Client(new ConcreteFactoryRSA(), false).Decrypt(cipherText));
        }

        /// <summary>
        /// A caller's key shorter than the algorithm's minimum is padded; another key decrypts to null
        /// </summary>
        [Fact]
        public void CallersShortSymmetricKeyRoundTripsAndAnotherKeyGivesNull()
        {
            ConcreteSymmetricEncryptionType type = new ConcreteSymmetricEncryptionType();
            ConcreteSymmetricAlgAes alg = new ConcreteSymmetricAlgAes();

            // The five-character key is rebuilt from the same string for decryption, so padding
            // must give the same result each time.
            string cipherText = type.Encrypt(alg, SecurityTests.PlainText, new SymmetricKeyInfo("short"));

            Assert.Equal(SecurityTests.PlainText, type.Decrypt(alg, cipherText, new SymmetricKeyInfo("short")));
            // A wrong key is expected to yield null, not an exception.
            Assert.Null(type.Decrypt(alg, cipherText, new SymmetricKeyInfo("another key")));
        }

        /// <summary>
        /// A caller's own RSA key pair round-trips text longer than one block
        /// </summary>
        [Fact]
        public void CallersRsaKeyRoundTripsTextOfSeveralBlocks()
        {
            // A fresh 1024-bit pair is made on each run. ToXmlString(false) exports only the
            // public parameters, while true also includes the private ones, so only the decrypting
            // side gets the private key.
            System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider(1024);
            ConcreteAsymmetricEncryptionType type = new ConcreteAsymmetricEncryptionType();
            ConcreteAsymmetricAlgRSA alg = new ConcreteAsymmetricAlgRSA();

            string cipherText = type.Encrypt(alg, SecurityTests.LongText, new AsymmetricKeyInfo(rsa.ToXmlString(false), 1024));

            Assert.Equal(SecurityTests.LongText, type.Decrypt(alg, cipherText, new AsymmetricKeyInfo(rsa.ToXmlString(true), 1024)));
        }

        /// <summary>
        /// Each encryption type refuses the other family's algorithm and key information
        /// </summary>
        [Fact]
        public void EncryptionTypesRefuseTheOtherFamily()
        {
            AbstractCrytographyType symmetricType = new ConcreteSymmetricEncryptionType();
            AbstractCrytographyType asymmetricType = new ConcreteAsymmetricEncryptionType();
            AbstractCrytographyAlgorithm symmetricAlg = new ConcreteSymmetricAlgAes();
            AbstractCrytographyAlgorithm asymmetricAlg = new ConcreteAsymmetricAlgRSA();
            BaseKeyInfo symmetricKey = new SymmetricKeyInfo("key");
            // Only the kind of key object matters for these checks, so empty key content is
            // enough.
            BaseKeyInfo asymmetricKey = new AsymmetricKeyInfo(string.Empty, 1024);

            // Each call mismatches just one of algorithm or key, so the expected message shows
            // which check must fire.
            SecurityTests.AssertRefused("Type of your symmetric algorithm is invalid", symmetricType, asymmetricAlg, symmetricKey);
            SecurityTests.AssertRefused("Your symmetric key information is invalid", symmetricType, symmetricAlg, asymmetricKey);
            SecurityTests.AssertRefused("Type of your asymmetric algorithm is invalid", asymmetricType, symmetricAlg, asymmetricKey);
            SecurityTests.AssertRefused("Your asymmetric key information is invalid", asymmetricType, asymmetricAlg, symmetricKey);
        }

        #region Private function
        /// <summary>
        /// Both Encrypt and Decrypt must refuse, so plain text passed as cipher text to Decrypt is
        /// fine.
        /// </summary>
        private static void AssertRefused(string message, AbstractCrytographyType type, AbstractCrytographyAlgorithm alg, BaseKeyInfo key)
        {
            // Assert.Throws<Exception> passes only on the exact type Exception, not on a subclass
            // of it.
            Assert.Equal(message, Assert.Throws<Exception>(() => type.Encrypt(alg, SecurityTests.PlainText, key)).Message);
            Assert.Equal(message, Assert.Throws<Exception>(() => type.Decrypt(alg, SecurityTests.PlainText, key)).Message);
        }
        #endregion
    }
}
