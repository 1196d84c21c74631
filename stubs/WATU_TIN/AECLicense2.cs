// Stand-in for AECLicense2.Class1, the client of the maker's online licence service, which cannot
// be had here. It is a licence-server stand-in and always refuses: no login or check succeeds,
// nothing is locked, hms and ymd give nothing, and UnProtectedString unprotects nothing.
namespace AECLicense2
{
    public class Class1
    {
        /// <summary>
        /// 認証拒否
        /// </summary>
        private const int Refused = -1;

        public int login1(int prgnum, string pass, string serial, string uid, string upass, string uname, ref string pcno, int mode)
        {
            return Refused;
        }

        public int LCheck(int prgnum, string pass, string serial, string uid, string upass, string uname)
        {
            return Refused;
        }

        public int logout(int prgnum, string pass, string serial, string uid, string upass, string uname)
        {
            return Refused;
        }

        public bool @lock(int prgnum, string pass, string serial, string uid, string upass, string uname)
        {
            return false;
        }

        public bool hms(int prgnum, string pass, string serial, string uid, string upass, string uname, ref long hms, ref string prgname, ref int pid)
        {
            return false;
        }

        public void ymd(int prgnum, string pass, string serial, string uid, string upass, string uname, ref string lmdate, ref string tddate, ref int mode)
        {
        }

        public int Avoid(int prgnum, string pass, string serial, string uid, string upass, string uname)
        {
            return Refused;
        }

        public int Get_Nic(ref string name, ref string mac)
        {
            name = "";
            mac = "";
            return Refused;
        }

        public string ProtectedString(string data)
        {
            return "";
        }

        public string UnProtectedString(string data)
        {
            return "";
        }
    }
}
