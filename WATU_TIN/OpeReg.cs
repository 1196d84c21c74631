/// <summary>
/// Saves and reads string and DWORD values in a subkey of the current user's registry hive. Writes
/// open or create the subkey. Every exception is caught and turned into false, "" or 0.
/// </summary>
public static class OpeReg
{
    //------------------------------------------------------------------
    // 一般性字符での値の保存
    public static bool SetRegValue( string strSubKey, string strName, string strValue )
    {
        try
        {
            Microsoft.Win32.RegistryKey rKey;
            // CreateSubKey opens an existing subkey or creates it, so the first write needs no
            // setup.
            rKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( strSubKey );

            rKey.SetValue( strName, strValue );
            rKey.Close();
            return true;
        }
        catch
        {
            return false;
        }
    }

    //------------------------------------------------------------------
    // 整数値（REG_DWORD型）で値の保存
    public static bool SetRegWORD( string strSubKey, string strName, int srcData )
    {
        try
        {
            Microsoft.Win32.RegistryKey rKey;
            rKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( strSubKey );

            rKey.SetValue( strName, srcData, Microsoft.Win32.RegistryValueKind.DWord  );

            rKey.Close();
            return true;
        }
        catch
        {
            return false;
        }
    }


    //------------------------------------------------------------------
    //一般性字符列データの出力
    public static string GetRegValue( string strSubKey,  string strName )
    {
        try
        {
            Microsoft.Win32.RegistryKey rKey;
            rKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( strSubKey );
            // A missing subkey leaves rKey null and throws, which gives ""; a missing value
            // returns null instead.
            string retVal = (string)rKey.GetValue( strName );

            rKey.Close();

            return retVal;
        }
        catch
        {
            return "";
        }
    }


    //------------------------------------------------------------------
    //整数値データの出力
    public static int GetRegWORD( string strSubKey, string strName )
    {
        try
        {
            Microsoft.Win32.RegistryKey rKey;
            rKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( strSubKey );
            // A missing value or a non-DWORD value fails here and yields 0, the same as a stored
            // 0.
            int retVal = (int)rKey.GetValue( strName );

            rKey.Close();

            return retVal;
        }
        catch
        {
            return 0;
        }
    }

}
