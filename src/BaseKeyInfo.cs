/*
 * Plain key holders passed from a factory to the encryption types, which tell them apart by exact
 * runtime type; the non-public parameterless constructors leave the argument constructors as the
 * only way to build them.
 */
namespace JalroVan
{
    public class BaseKeyInfo
    {
        protected BaseKeyInfo() { }
    }

    public class SymmetricKeyInfo : BaseKeyInfo
    {

        public string Key = string.Empty;

        private SymmetricKeyInfo() { }


        public SymmetricKeyInfo(string key)
        {
            this.Key = key;
        }
    }

    public class AsymmetricKeyInfo : BaseKeyInfo
    {
        public int KeySize;
        public string XmlKeyInfo = string.Empty;

        private AsymmetricKeyInfo() { }
        public AsymmetricKeyInfo(string xmlKeyInfo, int keySize)
        {
            this.XmlKeyInfo = xmlKeyInfo;
            this.KeySize = keySize;
        }
    }
}
