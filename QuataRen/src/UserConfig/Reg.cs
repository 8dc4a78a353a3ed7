/*
 * Holds process-wide registration state in public static fields: a success flag, a count and a
 * user name. The static constructor sets them to false, zero and empty before their first use.
 */
using System.Management;
using System.Security.Cryptography;

namespace QuataRen.UserConfig
{
    public static class Reg
    {
        public static bool IsRegSucess;

        public static int iBarCodeCount;

        public static string UserName;

        static Reg()
        {
            IsRegSucess = false;
            iBarCodeCount = 0;
            UserName = string.Empty;
        }
    }
}
