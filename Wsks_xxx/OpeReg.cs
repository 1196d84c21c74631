/*
 * Reads and writes string and DWORD values under HKEY_CURRENT_USER. Every exception is turned into
 * a default return value, so callers never see registry errors.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace Wsks_xxx
{
  //レジストリ操作用のクラス
  public static class OpeReg
  {
    /// レジストリに文字列を保存する
    /// <returns>保存できたらTrue</returns>
    public static bool SetRegValue(string strSubKey,			//サブキー
                                    string strName,				//エントリ名
                                    string strValue)				//設定内容
    {
      // CreateSubKey opens the key or creates the whole path. If SetValue throws, Close is skipped
      // and false is returned.
      try
      {
	      // レジストリキーを開く
	      RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strSubKey);

	      // レジストリキーに値を設定する
	      regKey.SetValue(strName, strValue);

	      // レジストリキーを閉じる（必須）
	      regKey.Close();
	      return true;
      }
      catch
      {
	      return false;
      }
    }

    /// レジストリに数値を保存する
    /// <returns>保存できたらTrue</returns>
    public static bool SetRegWORD(string strSubKey,			//サブキー
                                  string strName,			//エントリ名
                                  int srcData)				//設定内容
    {
      // The value is stored as REG_DWORD, so GetRegWORD can unbox it back to int.
      try
      {
	      // レジストリキーを開く
	      RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strSubKey);

	      // レジストリキーに値を設定する
	      regKey.SetValue(strName, srcData,RegistryValueKind.DWord);

	      // レジストリキーを閉じる（必須）
	      regKey.Close();
	      return true;
      }
      catch
      {
	      return false;
      }
    }
    /// レジストリから文字列を読み込む
    /// <returns>文字列の値</returns>
    public static string GetRegValue(string strSubKey,			//サブキー
                                      string strName)			//エントリ名
    {
      // A missing key makes OpenSubKey return null, so the next call throws and "" is returned. A
      // missing value under an existing key returns null rather than "". A non-string value throws
      // on the cast and gives "".
      try
      {

	      // レジストリキーを開く
	      RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubKey);

	      // レジストリキーの値を取得する
	      string regValue = (string)regKey.GetValue(strName);

	      // レジストリキーを閉じる（必須）
	      regKey.Close();

	      // 値を戻す
	      return regValue;
      }
      catch
      {
	      return "";
      }

    }
    /// レジストリから数値を読み込む
    /// <returns>数値の値</returns>
    public static int GetRegWORD(string strSubKey,		//サブキー
                                  string strName)		//エントリ名
    {
      // A missing key or value, or a value that is not a DWORD, makes the unboxing cast throw. In
      // those cases 0 is returned, which cannot be told apart from a stored 0.
      try
      {

	      // レジストリキーを開く
	      RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubKey);

	      // レジストリキーの値を取得する
	      int regValue = (int)regKey.GetValue(strName);

	      // レジストリキーを閉じる（必須）
	      regKey.Close();

	      // 値を戻す
	      return regValue;
      }
      catch
      {
	      return 0;
      }

    }
  }
}
