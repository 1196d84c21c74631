/*
 * Holds static state shared across the program: the system folder path that every key-file routine
 * needs set first, a four-slot recent-file list with its count, the version string and a lenient
 * number parser.
 */
using System;
namespace Wsks_xxx
{
    internal class GlobalObjects
    {
        //システムのパス
        public static string gSysPath;
        //最近使ったファイル
        public static string[] recentfile = new string[4];
        public static Int16 recentcnt;
        /// <summary>
        /// Any conversion failure yields 0, so "abc" and "0" both return 0 and the caller cannot
        /// tell them apart.
        /// </summary>
        public static double conv_stod(string value)     //by10/09/24
        {
            double ret = 0;
            try
            {
                ret = System.Convert.ToDouble(value);
            }
            catch
            {
                ret = 0;
            }
            return ret;
        }
        //xxxの部分に対応したアプリケーションの
        //バージョン情報を入力してください
        //例：AppVer= "Version 2.30";
        public static string AppVer;

        public static int VERSION_NUMBER = 6;
    }
}
