/*
 * Command-line demo that loads a cryptography factory chosen by the first argument and runs the
 * second argument through one Client to encrypt it. It then runs the printed result through a
 * second Client to decrypt it, printing both.
 */
using System;

namespace JalroVan.Example
{
    public class Program
    {
        /// <summary>
        /// Encrypts the text with ConcreteFactory&lt;Name&gt; through Client, then decrypts it again
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: dotnet run --project example -- <Aes|DES|RCDES|Rijndael|TripleDES|RSA|DSA|ECDiffieHellman|ECDsa> <text>");
                return;
            }

            // With true as the last argument, GetType throws if no type of that name is found in
            // AbstractFactory's assembly, so an unknown name such as Foo fails here instead of
            // yielding null.
            Type factoryType = typeof(AbstractFactory).Assembly.GetType("JalroVan.ConcreteFactory" + args[0], true);
            AbstractFactory factory = (AbstractFactory)Activator.CreateInstance(factoryType);

            string cipherText = new Client(factory, true).Encrypt(args[1]);
            Console.WriteLine(cipherText);
            Console.WriteLine(new Client(factory, false).Decrypt(cipherText));
        }
    }
}
