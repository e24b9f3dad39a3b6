/*
 * Gives every algorithm object one shared Encrypt/Decrypt signature. A Client hands an algorithm
 * and a key holder to one of two strategy classes, which check that both belong to the strategy's
 * family, cast them, and forward to the algorithm's own typed methods. The symmetric class first
 * turns the string key into key bytes through GetLegalKey, so the same password yields the same
 * bytes on both directions. The asymmetric class passes the key size and XML key straight through.
 * A mismatch raises a plain Exception carrying one of the class's message constants.
 */
using System;

namespace JalroVan
{
    public abstract class AbstractCrytographyType
    {
        public abstract string Encrypt(AbstractCrytographyAlgorithm alg, string plainText, BaseKeyInfo key);
        public abstract string Decrypt(AbstractCrytographyAlgorithm alg, string cipherText, BaseKeyInfo key);
    }

    public class ConcreteSymmetricEncryptionType : AbstractCrytographyType
    {
        #region Constant for exception
        private const string ExceptionMessageSymmetricKeyInvalid = "Your symmetric key information is invalid";
        private const string ExceptionMessageSymmetricAlgInvalid = "Type of your symmetric algorithm is invalid";
        #endregion

        public override string Encrypt(AbstractCrytographyAlgorithm alg, string plainText, BaseKeyInfo keyInfo)
        {
            try
            {
               // Only a class whose immediate base is AbstractSymmetricCrytographyAlgorithm
               // passes, so a class derived from one of the concrete algorithms has a different
               // BaseType and is rejected. A null alg throws NullReferenceException here, which
               // the catch below rethrows.
               if(alg.GetType().BaseType == typeof(AbstractSymmetricCrytographyAlgorithm))
               {
                   // The match is on the exact type. A subclass of SymmetricKeyInfo is refused,
                   // and an AsymmetricKeyInfo gets the key-invalid message instead of reaching the
                   // cast.
                   if(keyInfo.GetType() == typeof(SymmetricKeyInfo))
                   {
                       AbstractSymmetricCrytographyAlgorithm symAlg = (AbstractSymmetricCrytographyAlgorithm)alg;
                       SymmetricKeyInfo symmetricKey = (SymmetricKeyInfo)keyInfo;
                       
                       // GetLegalKey pads or trims the password to a legal key length and derives
                       // the bytes with a fixed salt, so Decrypt below recomputes identical bytes
                       // from the same password.
                       byte[] keybyte = symAlg.GetLegalKey(symmetricKey.Key);
                       return symAlg.Encrypt(plainText, keybyte);

                       
                   }
                   else
                   {
                       throw new Exception(ExceptionMessageSymmetricKeyInvalid);
                   }
               }              
               else
               {
                   throw new Exception(ExceptionMessageSymmetricAlgInvalid);
               }
            }
            catch (Exception ex)
            {
                // Every exception from the checks or from the algorithm leaves through here to the
                // caller, including errors from the cipher itself.
                throw ex;
            }
        }

        public override string Decrypt(AbstractCrytographyAlgorithm alg, string cipherText, BaseKeyInfo keyInfo)
        {
            try
            {
                if (alg.GetType().BaseType == typeof(AbstractSymmetricCrytographyAlgorithm))
                {
                    if (keyInfo.GetType() == typeof(SymmetricKeyInfo))
                    {
                        AbstractSymmetricCrytographyAlgorithm symAlg = (AbstractSymmetricCrytographyAlgorithm)alg;
                        SymmetricKeyInfo symmetricKey = (SymmetricKeyInfo)keyInfo;

                        byte[] keybyte = symAlg.GetLegalKey(symmetricKey.Key);
                        // symAlg.Decrypt returns null instead of throwing when reading the
                        // decrypted stream fails, for example with a wrong key or bad padding.
                        // Malformed Base64 still throws FormatException, because FromBase64String
                        // runs outside that method's try.
                        return symAlg.Decrypt(cipherText, keybyte);
                    }
                    else
                    {
                        throw new Exception(ConcreteSymmetricEncryptionType.ExceptionMessageSymmetricKeyInvalid);
                    }
                }
                else
                {
                    throw new Exception(ConcreteSymmetricEncryptionType.ExceptionMessageSymmetricAlgInvalid);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    public class ConcreteAsymmetricEncryptionType : AbstractCrytographyType
    {
        #region Constant for exception
        private const string ExceptionMessageAsymmetricKeyInvalid = "Your asymmetric key information is invalid";
        private const string ExceptionMessageAsymmetricAlgInvalid = "Type of your asymmetric algorithm is invalid";
        #endregion

        public override string Encrypt(AbstractCrytographyAlgorithm alg, string plainText, BaseKeyInfo keyInfo)
        {
            try
            {
                if (alg.GetType().BaseType == typeof(AbstractAsymmetricCrytographyAlgorithm))
                {
                    if (keyInfo.GetType() == typeof(AsymmetricKeyInfo))
                    {
                        AbstractAsymmetricCrytographyAlgorithm asmAlg = (AbstractAsymmetricCrytographyAlgorithm)alg;
                        AsymmetricKeyInfo asmmetricKey = (AsymmetricKeyInfo)keyInfo;
                        // KeySize and XmlKeyInfo travel unchanged. The algorithm builds its own
                        // provider from them and sizes its plain-text chunks from KeySize.
                        return asmAlg.Encrypt(plainText, asmmetricKey.KeySize, asmmetricKey.XmlKeyInfo);
                    }
                    else
                    {
                        throw new Exception(ExceptionMessageAsymmetricKeyInvalid);
                    }
                }
                else
                {
                    throw new Exception(ExceptionMessageAsymmetricAlgInvalid);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override string Decrypt(AbstractCrytographyAlgorithm alg, string cipherText, BaseKeyInfo keyInfo)
        {
            try
            {
                if (alg.GetType().BaseType == typeof(AbstractAsymmetricCrytographyAlgorithm))
                {
                    if (keyInfo.GetType() == typeof(AsymmetricKeyInfo))
                    {
                        AbstractAsymmetricCrytographyAlgorithm asmAlg = (AbstractAsymmetricCrytographyAlgorithm)alg;
                        AsymmetricKeyInfo asmmetricKey = (AsymmetricKeyInfo)keyInfo;

                        // For the RSA algorithm the cipher text must be a whole number of Base64
                        // blocks sized from KeySize. Any leftover characters are dropped by the
                        // integer division that sets its loop count.
                        return asmAlg.Decrypt(cipherText, asmmetricKey.KeySize, asmmetricKey.XmlKeyInfo);
                    }
                    else
                    {
                        throw new Exception(ExceptionMessageAsymmetricKeyInvalid);
                    }
                }
                else
                {
                    throw new Exception(ExceptionMessageAsymmetricAlgInvalid);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
