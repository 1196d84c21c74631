/*
 * Wraps the native AECHSP32.DLL dongle login and logout entry points, passing the same fixed
 * constants on every call so callers supply no arguments. ProtectCPP calls Login when the
 * protection type is 1 and treats a result of 1 as success. Logout chooses its final mode argument
 * from ProtectValues.venvtype, which get_key and NetCheck set. A leading zero does not make a C#
 * literal octal, so ProgramNum equals 221, the value NetKey_Check compares field 0 of NetKey.DAT
 * against.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Wsks_xxx
{
    //ハスプ処理用のクラス
    public static class HaspCheck
    {
        //*************************************************
        ////　プロテクト処理
        public const int ProgramNum = 00221;
        public const int ProgramNum_old = 00221;
        public const int pass1 = 4497;
        public const int pass2 = 2795;
        public const int SeedCode = 16220;
        public const int RetValue1 = 33517;
        public const int RetValue2 = 47607;
        public const int RetValue3 = 51736;
        public const int RetValue4 = 4100;

        /// <summary>
        /// ハスプ用DLL
        /// </summary>
        [DllImport("AECHSP32.DLL")]
        public static extern int HaspLogIn(int SeedCode,
                                            int ProgramNum,
                                            int pass1,
                                            int pass2,
                                            int RetValue1,
                                            int RetValue2,
                                            int RetValue3,
                                            int RetValue4);
        /// <summary>
        /// ハスプ用DLL
        /// </summary>
        [DllImport("AECHSP32.DLL")]
        public static extern int HaspLogOut(int SeedCode,
                                             int ProgramNum,
                                             int pass1,
                                             int pass2,
                                             int RetValue1,
                                             int RetValue2,
                                             int RetValue3,
                                             int RetValue4,
                                             int LoginMode);

        /// <summary>
        /// Returns the DLL result unchanged. If it is anything other than 1, get_key clears
        /// venvtype, calls key_logout and fails.
        /// </summary>
        public static int Login()
        {
            return HaspLogIn(HaspCheck.SeedCode,
                                HaspCheck.ProgramNum,
                                HaspCheck.pass1,
                                HaspCheck.pass2,
                                HaspCheck.RetValue1,
                                HaspCheck.RetValue2,
                                HaspCheck.RetValue3,
                                HaspCheck.RetValue4);

        }

        public static int Logout()
        {
            // venvtype is 0 before any successful get_key and again after a failed dongle login,
            // and then the DLL gets mode -1. Any other value sends mode 1.
            if (global::ProtectValues.venvtype == 0)
                return HaspLogOut(HaspCheck.SeedCode,
                                    HaspCheck.ProgramNum,
                                    HaspCheck.pass1,
                                    HaspCheck.pass2,
                                    HaspCheck.RetValue1,
                                    HaspCheck.RetValue2,
                                    HaspCheck.RetValue3,
                                    HaspCheck.RetValue4,
                                    -1);
            else
                return HaspLogOut(HaspCheck.SeedCode,
                                    HaspCheck.ProgramNum,
                                    HaspCheck.pass1,
                                    HaspCheck.pass2,
                                    HaspCheck.RetValue1,
                                    HaspCheck.RetValue2,
                                    HaspCheck.RetValue3,
                                    HaspCheck.RetValue4,
                                    1);

        }
    }
}
