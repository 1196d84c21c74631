// Stand-in for AutoVerUp.exe, the maker's online updater, which WATU_TIN starts from its system
// folder (最新バージョンの確認, and at start when 起動時に最新バージョンをチェック is on) and waits
// for. There is no update server here: it reports that no newer version exists and exits 0, so
// WATU_TIN keeps running (exit code 3 would make it close for an update).
using System;

namespace AutoVerUp
{
    internal static class Program
    {
        private static int Main()
        {
            Console.WriteLine("新しいバージョンはありません。");
            return 0;
        }
    }
}
