/*
 * Tests the MD5Encrypt library with xUnit. Each encoder must turn a fixed input into a fixed
 * output and back, and failed DES calls must give back the input or a blank string. Tenant lookups
 * read rows that the static constructor writes to tenants.db before any tenant test runs, and a
 * wrong dongle key must be refused.
 */
using System;
using System.IO;
using MD5Encrypt;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class EncryptTests
    {
        [Fact]
        public void EncryptsToUpperCaseHexAndBack()
        {
            Encrypt encrypt = new Encrypt();
            // Accented characters check that the text encoding survives the round trip.
            Assert.Equal("EA6355EFCA0DA6378D41C4F558E8AE7E", encrypt.MD5Encrypt("héllo wörld"));
            Assert.Equal("héllo wörld", encrypt.MD5Decrypt("EA6355EFCA0DA6378D41C4F558E8AE7E"));
        }
    }

    public class encry2Tests
    {
        [Fact]
        public void EncryptsWithTheKeyToBase64AndBack()
        {
            encry2 des = new encry2();
            Assert.Equal("q9eOqET/a6TlwZkow9f3yg==", des.EncryptDES("héllo wörld", "12345678"));
            Assert.Equal("héllo wörld", des.DecryptDES("q9eOqET/a6TlwZkow9f3yg==", "12345678"));
        }

        [Fact]
        public void FailuresGiveTheInputOrBlank()
        {
            encry2 des = new encry2();
            // A seven-character key makes EncryptDES hand back the plaintext unchanged instead of
            // throwing.
            Assert.Equal("héllo wörld", des.EncryptDES("héllo wörld", "1234567"));
            // A different eight-character key gives a blank string, as does input that is not
            // Base64.
            Assert.Equal("", des.DecryptDES("q9eOqET/a6TlwZkow9f3yg==", "87654321"));
            Assert.Equal("", des.DecryptDES("not base64!", "12345678"));
        }
    }

    public class tenantInfoTests
    {
        /// <summary>
        /// Runs once, before the first tenant test, so every run starts from a fresh database.
        /// </summary>
        static tenantInfoTests()
        {
            // The test host reads its own config file; point it at this assembly's App.config.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", typeof(tenantInfoTests).Assembly.Location + ".config");
            // Deleting first keeps reruns from inserting duplicate rows; File.Delete does not
            // throw when the file is absent.
            File.Delete("tenants.db");
            using (SqliteConnection conn = new SqliteConnection("Data Source=tenants.db"))
            {
                conn.Open();
                SqliteCommand comm = new SqliteCommand(File.ReadAllText("dwjgb.sql"), conn);
                comm.ExecuteNonQuery();
                // One command is reused: only the parameter values change between inserts, giving
                // T001 with zt "1" and T002 with zt "0".
                comm.CommandText = "insert into dwjgb values (:saasdm, 'HY01', 'LC01', '2027-06-30', :zt)";
                comm.Parameters.AddWithValue("saasdm", "T001");
                comm.Parameters.AddWithValue("zt", "1");
                comm.ExecuteNonQuery();
                comm.Parameters["saasdm"].Value = "T002";
                comm.Parameters["zt"].Value = "0";
                comm.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ReadsAnActiveTenant()
        {
            tenantInfos info = new tenantInfo().getMultiInfo("T001");
            Assert.Equal("T001", info.SAASDM);
            Assert.Equal("HY01", info.HYDM);
            Assert.Equal("LC01", info.SHLC);
            Assert.Equal(new DateTime(2027, 6, 30), info.SYQX);
            // An active tenant reports YHBZ as "00".
            Assert.Equal("00", info.YHBZ);
        }

        [Fact]
        public void InactiveOrUnknownTenantsAreBlank()
        {
            // T002 has zt "0" and T003 has no row; both give blank strings and a SYQX of
            // 1900-01-01.
            foreach (string saasdm in new string[] { "T002", "T003" })
            {
                tenantInfos info = new tenantInfo().getMultiInfo(saasdm);
                Assert.Equal("", info.SAASDM);
                Assert.Equal("", info.HYDM);
                Assert.Equal("", info.SHLC);
                Assert.Equal(new DateTime(1900, 1, 1), info.SYQX);
            }
        }
    }

    public class dogTestTests
    {
        [Fact]
        public void RefusesAWrongKey()
        {
            Assert.False(new dogTest().getDogKey("not-a-dongle-key"));
        }
    }
}
