namespace JalroVan
{
    /// <summary>
    /// Each concrete factory pairs an algorithm with the matching type and key info. Mixing
    /// families makes the type's checks throw.
    /// </summary>
    public abstract class AbstractFactory
    {
        /// <summary>
        /// Create a encryption algorithm object (symetric or asymetric)
        /// </summary>
        public abstract AbstractCrytographyAlgorithm CreateEncryptionAlgorithm();

        /// <summary>
        /// Create a encryption type object (encrypt/decrypt: symmetric or asymetric )
        /// </summary>
        public abstract AbstractCrytographyType CreateEncryptionType();

        /// <summary>
        /// Key Information
        /// </summary>
        public abstract BaseKeyInfo CreateKeyInfo(bool isEnctyption); 
    }
}
