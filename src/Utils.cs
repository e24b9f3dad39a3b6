namespace JalroVan
{
    public class Utils
    {
        #region Constants for keys
        private const int KeySize = 1024;

        private const string XmlPublicPrivateKey = "RSA_PUBLIC_PRIVATE_KEY_XML_PLACEHOLDER";

        private const string XmlPublicKey = "<RSAKeyValue><Modulus>jda4HZQH7vG/995eW86f21Rio7O3QT1KrTq6C62x32EkGaKeSW1SR33/Yh/2aZU5" + "a4fsgLgkSjNBrAUwmo8gLPzI3QNu7YlbpsU9eKYRCSVL7N8JCYrJlde9zonGiLsIJJarE8In03I/IAey0Cqx" + "gMAn4C44884nJNAqZQ+6PSE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private const string _symmetricPassword = "SYMMETRIC_PASSWORD_PLACEHOLDER";

        #endregion

        public static BaseKeyInfo CreateKeyInfo(bool isSymmetricAlg, bool isEncryption)
        {
            BaseKeyInfo keyinfo = null;

            if (isSymmetricAlg)
            {
                keyinfo = new SymmetricKeyInfo(Utils._symmetricPassword);
            }
            else
            {
                if (isEncryption)
                {
                    keyinfo = new AsymmetricKeyInfo(XmlPublicKey, KeySize);
                }
                else
                {
                    keyinfo = new AsymmetricKeyInfo(XmlPublicPrivateKey, KeySize);
                }
            }
            return keyinfo;
        }
    }



    public class ConcreteFactoryAes : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteSymmetricAlgAes();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteSymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(true, isEnctyption);
        }
    }

    public class ConcreteFactoryDES : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteSymmetricAlgDES();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteSymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(true, isEnctyption);
        }
    }

    public class ConcreteFactoryRCDES : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteSymmetricAlgRC2();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteSymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(true, isEnctyption);
        }
    }

    public class ConcreteFactoryRijndael : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteSymmetricAlgRijndael();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteSymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(true, isEnctyption);
        }
    }

    public class ConcreteFactoryTripleDES : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteSymmetricAlgTripleDES();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteSymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(true, isEnctyption);
        }
    }

    public class ConcreteFactoryDSA : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteAsymmetricAlgDSA();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteAsymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(false, isEnctyption);
        }
    }

    public class ConcreteFactoryECDiffieHellman : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteAsymmetricAlgECDiffieHellman();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteAsymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(false, isEnctyption);
        }
    }

    public class ConcreteFactoryECDsa : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteAsymmetricAlgECDsa();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteAsymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(false, isEnctyption);
        }
    }

    public class ConcreteFactoryRSA : AbstractFactory
    {
        public override AbstractCrytographyAlgorithm CreateEncryptionAlgorithm()
        {
            return new ConcreteAsymmetricAlgRSA();
        }

        public override AbstractCrytographyType CreateEncryptionType()
        {
            return new ConcreteAsymmetricEncryptionType();
        }

        public override BaseKeyInfo CreateKeyInfo(bool isEnctyption)
        {
            return Utils.CreateKeyInfo(false, isEnctyption);
        }
    }
}
