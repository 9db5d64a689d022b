/*
 * Runs each library call once on the command-line arguments and prints what it returns. The text
 * is MD5-encoded and decoded, DES-encrypted with key and decrypted, the tenant's fields are looked
 * up, and dongleKey goes through getDogKey.
 */
using System;
using MD5Encrypt;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // Needs at least four arguments; fewer throws IndexOutOfRangeException before anything
            // prints.
            string text = args[0], key = args[1], tenant = args[2], dongleKey = args[3];

            Encrypt encrypt = new Encrypt();
            string hex = encrypt.MD5Encrypt(text);
            Console.WriteLine("MD5Encrypt: " + hex);
            // Decoding the printed hex shows whether the round trip gives back the original text.
            Console.WriteLine("MD5Decrypt: " + encrypt.MD5Decrypt(hex));

            encry2 des = new encry2();
            string base64 = des.EncryptDES(text, key);
            Console.WriteLine("EncryptDES: " + base64);
            Console.WriteLine("DecryptDES: " + des.DecryptDES(base64, key));

            tenantInfos info = new tenantInfo().getMultiInfo(tenant);
            Console.WriteLine("SAASDM: " + info.SAASDM);
            Console.WriteLine("HYDM: " + info.HYDM);
            Console.WriteLine("SHLC: " + info.SHLC);
            // SYQX is a DateTime, printed as the date alone.
            Console.WriteLine("SYQX: " + info.SYQX.ToString("yyyy-MM-dd"));
            Console.WriteLine("YHBZ: " + info.YHBZ);

            Console.WriteLine("getDogKey: " + new dogTest().getDogKey(dongleKey));
        }
    }
}
