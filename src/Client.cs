/*
 * Wires one factory's three products together once at construction, then forwards every Encrypt or
 * Decrypt call to the encryption type along with the stored algorithm and key.
 */
namespace JalroVan
{
    public class Client
    {
        private AbstractCrytographyAlgorithm abstractEncryptionAlgorithm;
        private AbstractCrytographyType abstractEncryptionType;
        /// <summary>
        /// This key is fixed at construction by isEncryption. For asymmetric factories, a Client
        /// built with true holds only the public key XML, while one built with false gets the XML
        /// that also has the private parameters.
        /// </summary>
        private BaseKeyInfo keyInfo;

        //Constructor
        public Client(AbstractFactory factory, bool isEncryption)
        {
            //Encryption type
            this.abstractEncryptionType = factory.CreateEncryptionType();

            //Encryption algorithm
            this.abstractEncryptionAlgorithm = factory.CreateEncryptionAlgorithm();

            //Key information
            this.keyInfo = factory.CreateKeyInfo(isEncryption);
        }

        /// <summary>
        /// Encrypt function
        /// </summary>
        public string Encrypt(string plainText)
        {
            return this.abstractEncryptionType.Encrypt(this.abstractEncryptionAlgorithm, plainText, this.keyInfo);
        }

        /// <summary>
        /// DEcrypt function
        /// </summary>
        public string Decrypt(string cipherText)
        {
            return this.abstractEncryptionType.Decrypt(this.abstractEncryptionAlgorithm, cipherText, this.keyInfo);
        }

    }
}
