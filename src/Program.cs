/*
 * Provides two DES string ciphers, a tenant lookup against an Oracle table and a check of a key
 * against a built-in list. Encrypt runs DES over Encoding.Default bytes, uses one field as both
 * key and IV, and emits uppercase hex, which MD5Decrypt reverses. encry2 uses DES with a caller
 * key and a fixed IV and exchanges Base64 text. tenantInfo reads one active row from dwjgb into a
 * tenantInfos property bag and falls back to empty values. dogTest re-maps each segment of its
 * stored key character by character and compares the result with the input.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OracleClient;
using System.Data;
using System.IO;
using System.Configuration;
using System.Security.Cryptography;


namespace MD5Encrypt
{
    public class Encrypt
    {
        /// <summary>
        /// Its ASCII bytes serve as both the DES key and the IV in both methods, so it must stay
        /// exactly 8 ASCII characters for the provider to accept it.
        /// </summary>
        private string sKey = "aaaaaaaa";
        /// <summary>
        /// Reversible DES with the provider defaults of CBC and PKCS7 padding, not a hash. The
        /// output is two uppercase hex digits per cipher byte: a 5-byte input pads to one 8-byte
        /// block and yields 16 characters, while an 8-byte input gains a full padding block and
        /// yields 32.
        /// </summary>
        public string MD5Encrypt(string pToEncrypt)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(pToEncrypt);
            provider.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            provider.IV = System.Text.Encoding.ASCII.GetBytes(sKey);
            MemoryStream stream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(stream, provider.CreateEncryptor(), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // Writes the final padded block; without it the last block stays buffered and the
            // output is cut short.
            cStream.FlushFinalBlock();
            StringBuilder builder = new StringBuilder();
            foreach (byte b in stream.ToArray())
            {
                builder.AppendFormat("{0:X2}", b);
            }
            return builder.ToString();
        }
        /// <summary>
        /// Inverts MD5Encrypt by reading the text as hex pairs. An odd trailing character is
        /// ignored and a non-hex pair throws FormatException. A wrong key or damaged text makes
        /// FlushFinalBlock throw on bad padding.
        /// </summary>
        public string MD5Decrypt(string pToDecrypt)
        {
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();

            byte[] buffer = new byte[pToDecrypt.Length / 2];
            for (int i = 0; i < (pToDecrypt.Length / 2); i++)
            {
                buffer[i] = (byte)Convert.ToInt32(pToDecrypt.Substring(i * 2, 2), 16);
            }
             
            provider.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            provider.IV = System.Text.Encoding.ASCII.GetBytes(sKey);
             MemoryStream stream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(stream, provider.CreateDecryptor(), CryptoStreamMode.Write);
            cStream.Write(buffer, 0, buffer.Length);
            cStream.FlushFinalBlock();
            // Decoding with Encoding.Default mirrors the encoder, so text round-trips only for
            // characters that encoding can represent.
            return Encoding.Default.GetString(stream.ToArray());
        }
    }
    public class tenantInfo
    {
        /// <summary>
        /// Returns a tenantInfos filled from the single matching active row in dwjgb, or else
        /// holding empty strings and a 1900-01-01 date. YHBZ stays "00" in both cases.
        /// </summary>
        public tenantInfos getMultiInfo(string saasdm)
        {
            tenantInfos info = new tenantInfos();
            info.SAASDM = "";
            info.HYDM = "";
            info.SHLC = "";
            // Overwritten in both branches below, so this date is never returned.
            info.SYQX = DateTime.Parse("1982-02-28");
            info.YHBZ = "00";
            string connString = ConfigurationSettings.AppSettings["ConnectionString"].ToString();
            OracleConnection oconn = new OracleConnection(connString);
            string strcomm = "select saasdm,hybz,shlc,syqx from dwjgb where saasdm=:saasdm and zt='1'";
            OracleDataAdapter oda = new OracleDataAdapter(strcomm, oconn);
            // A null code is bound as an empty string instead of passing null to the parameter.
            oda.SelectCommand.Parameters.AddWithValue("saasdm", saasdm ?? "");
            DataSet ds = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards.
            oda.Fill(ds);
            // Zero matches and several matches both take the fallback branch, so duplicate codes
            // are handled like a missing tenant.
            if (ds.Tables[0].Rows.Count == 1)
            {
                info.SAASDM = ds.Tables[0].Rows[0]["saasdm"].ToString();
                // The hybz column is what lands in HYDM.
                info.HYDM = ds.Tables[0].Rows[0]["hybz"].ToString();
                info.SHLC = ds.Tables[0].Rows[0]["shlc"].ToString();
                // Parsed from its string form using the current culture. A null syqx becomes an
                // empty string, which throws FormatException out of the method.
                info.SYQX = DateTime.Parse(ds.Tables[0].Rows[0]["syqx"].ToString());
            }
            else
            {
                info.SAASDM = "";
                info.HYDM = "";
                info.SHLC = "";
                info.SYQX = DateTime.Parse("1900-01-01");
            }
            return info;
        }
    }
    /// <summary>
    /// Plain mutable holder for one tenant's code, hybz value, shlc value, syqx date and YHBZ flag,
    /// with no validation.
    /// </summary>
    public class tenantInfos
    {

        private string _saasdm;
        private string _hydm;
        private string _shlc;
        private DateTime _syqx;
        private string _yhbz;
        public string SAASDM
        {
            set { _saasdm = value; }
            get { return _saasdm; }
        }
        public string HYDM
        {
            set { _hydm = value; }
            get { return _hydm; }
        }
        public string SHLC
        {
            set { _shlc = value; }
            get { return _shlc; }
        }
        public DateTime SYQX
        {
            set { _syqx = value; }
            get { return _syqx; }
        }
        public string YHBZ
        {
            set { _yhbz = value; }
            get { return _yhbz; }
        }
    }

    public class encry2
    {

        /// <summary>
        /// Uses the first 8 characters of encryptKey, UTF-8 encoded, as the DES key with a fixed IV
        /// and returns Base64. On any failure it returns the input unchanged, such as a key under 8
        /// characters or one whose UTF-8 form is not 8 bytes. Callers therefore cannot tell plain
        /// text from cipher text by the result alone.
        /// </summary>
        public string EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream,
                    dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }
        }

        /// <summary>
        /// Mirror of EncryptDES with the same key rule and IV. Invalid Base64, a short key or a
        /// wrong key returns an empty string instead of throwing.
        /// </summary>
        public string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream,
                    DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return "";
            }
        }
    }

    public class dogTest
    {
        /// <summary>
        /// Each stored entry must have at least four dash-separated segments. Every segment goes
        /// through pass, is rejoined with dashes and is compared, trimmed, with the trimmed dogKey.
        /// All entries are checked even after a match, and a null dogKey throws.
        /// </summary>
        public bool getDogKey(string dogKey)
        {
            bool flag = false;
            string[] strArray = new string[] { "6RPIUE-XW4MCJ-AYW2HF-DKVCSX" };
            for (int i = 0; i <= (strArray.Length - 1); i++)
            {
                string str5;
                string[] strArray2 = strArray[i].Split(new char[] { '-' });
                string str = this.pass(strArray2[0]);
                string str2 = this.pass(strArray2[1]);
                string str3 = this.pass(strArray2[2]);
                string str4 = this.pass(strArray2[3]);
                string[] strArray3 = new string[7];
                strArray3[0] = str;
                strArray3[1] = "-";
                strArray3[2] = str2;
                strArray3[3] = "-";
                strArray3[4] = str3;
                strArray3[5] = "-";
                strArray3[6] = str4;
                if (((str5 = string.Concat(strArray3)).Trim() == dogKey.Trim()))
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Maps each character through the table by its first Encoding.Default byte. Digits
        /// 0x30–0x39 take indexes 0–9, so '7' (0x37) gives 0x37-0x2f-1 = 7. Capitals 0x41–0x59 take
        /// indexes 10–34, so 'B' (0x42) gives 0x42-0x36-1 = 11.
        /// </summary>
        private string pass(string str)
        {
            string str3 = "";
            string[] strArray = new string[] { ",", "?", "a", "z", "8", "b", "=", "@", "!", "c", "#", "]", "5", "$", "+", "1", "J", "7", "4", "&", ">", "A", "^", "6", ";", "D", "-", "C", "f", "2", "9", "L", "p", "3", "%", "k" };
            for (int i = 0; i <= (str.Length - 1); i++)
            {
                byte[] buffer = Encoding.Default.GetBytes(str.Substring(i, 1));
                int num2 = buffer[0];
                if ((num2 < 0x3a) && (num2 > 0x2f))
                {
                    str3 = str3 + strArray[(num2 - 0x2f) - 1];
                }
                else if ((num2 > 0x40) && (num2 < 90))
                {
                    str3 = str3 + strArray[(num2 - 0x36) - 1];
                }
            }
            return str3;
        }
    }
}
