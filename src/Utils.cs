/*
 * Supplies fixed key material and the concrete factories. Each factory pairs one algorithm class
 * with the matching encryption type and delegates key creation to Utils.CreateKeyInfo. The five
 * symmetric factories pass true, and the four asymmetric ones pass false. Symmetric factories all
 * receive the same password whatever the direction. Asymmetric ones receive the public-only XML
 * for encryption and the full key XML for decryption, both tagged with KeySize.
 */
namespace JalroVan
{
    public class Utils
    {
        #region Constants for keys
        /// <summary>
        /// The RSA algorithm reads this as bits. 1024/8 = 128 bytes, so each plain chunk holds at
        /// most 128 - 42 = 86 bytes of UTF-32 text, and each encrypted chunk becomes 172 Base64
        /// characters, the block length Decrypt splits on. It has to agree with the modulus in the
        /// XML keys below, or Decrypt cuts the text at the wrong places.
        /// </summary>
        private const int KeySize = 1024;

        /// <summary>
        /// Holds the private parameters as well as the public ones, and CreateKeyInfo hands it out
        /// only for decryption.
        /// </summary>
        private const string XmlPublicPrivateKey = "<RSAKeyValue><Modulus>ws27P4ZmrFvILn0Rxqnr1vU1fPN2jaupwu0Dn5A8WaWoXjoXalHcSEbEr0URq/NiGa" + "DThJQ+yee0L0nyCyRDG3Q++34QJWqXv6DN63JOgKz2ruJQ0MuTyiGTYmEvJl6ddlZTaasxBMjWTez1zQ/2W9u0Qv" + "Swno6vaAjVwPPfVXc=</Modulus><Exponent>AQAB</Exponent><P>+uLjWlCgUyJEK5p2P2mXnQA83oigmEeM" + "Al7hcuUgprUFk4j1BuHDxiivI6TLX+EWxW2HjJF72iyP0WyeQp3KRQ==</P><Q>xsY0+sBHMxABifSfmc0mBEcHN" + "o3bRHJSUdiJKnc24hjfbze5rH3WvjP69fypqZQv4Rb68AglQgCgcNxiDUGaiw==</Q><DP>KTm5JDEVdzOtQgD6p" + "0bhm/HbDrIiuYMgNY+Duk5+RAaA6RJbOQtGETzEMrY0mQeypzRtTqLlWB90bnRLuSSWhQ==</DP><DQ>mgmRltwY" + "kO6PcrwaTpLXKits4I7v48wAFSMLsNfvtSj3RXXWsmBWYNFhYu0pAZwvumwXjJmTXeGkc7GlXoZ/Xw==</DQ><In" + "verseQ>W7D0Mx+Pd+gEHzp8uc0fYdmw2e015BFoqHMtiVnZK3EK74ZgqyF/dtH/aQ4ACIdOCHlkaUrfHDp0h3ztQ" + "Vh88g==</InverseQ><D>ioMMPDwNb0qHiP6nEBIsPhj2olTenBdOSuqKI//D2Z5fnDhEA/YW4lFncpRy30fcHgr" + "rux/sRvT9OwCEBT1Dd1vbsRBzm+9rkuiCP688I8TROexbWmAH8yuZb9vd9d4ruv2vRcCwPP+K3OFnOjfp2XozzBF" + "oQGgWTSBhXmx+BJk=</D></RSAKeyValue>";

        /// <summary>
        /// Carries the same modulus and exponent as the key above without the private parts, so
        /// text encrypted with it is decrypted with XmlPublicPrivateKey.
        /// </summary>
        private const string XmlPublicKey = "<RSAKeyValue><Modulus>ws27P4ZmrFvILn0Rxqnr1vU1fPN2jaupwu0Dn5A8WaWoXjoXalHcSEbEr0URq/NiGa" + "DThJQ+yee0L0nyCyRDG3Q++34QJWqXv6DN63JOgKz2ruJQ0MuTyiGTYmEvJl6ddlZTaasxBMjWTez1zQ/2W9u0Qv" + "Swno6vaAjVwPPfVXc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// GetLegalKey pads or trims this to a legal length for whichever symmetric algorithm uses
        /// it, so one string serves every symmetric factory.
        /// </summary>
        private const string _symmetricPassword = "SYMMETRIC_PASSWORD_PLACEHOLDER";

        #endregion

        /// <summary>
        /// Chooses key material by family and direction, and isEncryption matters only for
        /// asymmetric keys. For example, (false, true) yields the public-only XML with KeySize
        /// 1024, (false, false) yields the full key pair, and (true, either value) yields the
        /// shared password.
        /// </summary>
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



    /// <summary>
    /// The factories below differ mainly in the algorithm they create. The encryption type and key
    /// family must agree with that algorithm, because the encryption types reject a mismatched pair
    /// with an exception.
    /// </summary>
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

    /// <summary>
    /// Pairs the RC2 algorithm with the symmetric type and the shared password.
    /// </summary>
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

    /// <summary>
    /// This factory and the two elliptic-curve factories receive the same XML key and KeySize as
    /// the RSA factory, because Utils.CreateKeyInfo does not tell asymmetric algorithms apart.
    /// </summary>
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

    /// <summary>
    /// Its algorithm overrides Encrypt and Decrypt with chunked OAEP RSA over UTF-32 text, using
    /// the keys from CreateKeyInfo(false, isEncryption).
    /// </summary>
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
