using System;
using System.IO;
using WATU_TIN;
using Xunit;

namespace WATU.Tests
{
    /// <summary>
    /// The licence checks as WATU_TIN's start and its licensed commands run them. No licence exists
    /// here: every path must refuse.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "watu_lic_" + Guid.NewGuid().ToString("N"));

        public LicenceTests()
        {
            Directory.CreateDirectory(dir);
            GlobalObjects.gSysPath = dir;
            // ProtectValues is static, so each test starts from a new licence object and venvtype
            // 0.
            ProtectValues.g_WebLicense = new AECLicense2.Class1();
            ProtectValues.venvtype = 0;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private void KeyFile(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(dir, "AECPRO.KEY"), lines);
        }

        [Fact]
        public void CheckStart_WithoutKeyFile_Refuses()
        {
            Assert.Equal(-1, ProtectCPP.check_start());
            Assert.Equal(0, ProtectValues.venvtype);
        }

        [Fact]
        public void CheckStart_OnlineKey_IsRefusedByTheService_AndStaysReadOnly()
        {
            KeyFile("ABCDEFGHJK12", "2");
            Assert.Equal(-1, ProtectCPP.check_start());
            // The serial and type are kept even though the service refuses the licence.
            Assert.Equal(2, ProtectValues.ProtectType);
            Assert.Equal(12, ProtectValues.SerialNum.Length);
            Assert.Equal(0, ProtectValues.venvtype);

            // 上書き保存・帳票印刷・沈下計算 ask again before they run.
            Assert.Equal(-1, ProtectCPP.check_key(2));
            Assert.Equal(0, ProtectValues.venvtype);
        }

        [Fact]
        public void CheckStart_KeyTypesZeroAndOne_CannotStart()
        {
            KeyFile("ABCDEFGHJK12", "1");
            Assert.Equal(-1, ProtectCPP.check_start());
            // Types 0 and 1 are turned into -1 before any service is asked.
            Assert.Equal(-1, ProtectValues.ProtectType);
        }

        [Fact]
        public void SerialRules_LengthTypeLineAndPrefix()
        {
            using (var closer = new ModalCloser())
            {
                Assert.False(ProtectValues.GetSerialNum());
                KeyFile("ABC", "2");
                Assert.False(ProtectValues.GetSerialNum());
                Assert.False(ProtectValues.GetProtectType());
                Assert.Equal(2, ProtectValues.ProtectType);
                KeyFile("ABCDEFGHJK12");
                Assert.False(ProtectValues.GetProtectType());
                // Four refusals produce only these two length notices.
                Assert.Equal(new[] { "シリアルナンバーは12桁です。", "シリアルナンバーは12桁です。" }, closer.Texts);

                // Eleven characters fail whatever the type. Under type 0 the prefix decides; under
                // type 2 it does not.
                Assert.False(ProtectValues.ChkSrial("WATU1234567"));
                ProtectValues.ProtectType = 0;
                Assert.False(ProtectValues.ChkSrial("ABCDE1234567"));
                Assert.True(ProtectValues.ChkSrial("WATU11234567"));
                ProtectValues.ProtectType = 2;
                Assert.True(ProtectValues.ChkSrial("ABCDE1234567"));
                // The fourth notice comes from one of the ChkSrial refusals.
                Assert.Equal("シリアルナンバーが正しくありません。", closer.Texts[3]);
            }
        }

        [Fact]
        public void NetworkBypass_MissingOrUnusableNetKey_Refuses()
        {
            // Type 99 takes the NetKey.DAT path of get_key.
            ProtectValues.ProtectType = 99;
            using (var closer = new ModalCloser())
            {
                Assert.Equal(-1, ProtectCPP.get_key(2));
                Assert.Equal(new[] { "認証を回避する情報がありません。" }, closer.Texts);
            }
            string netKey = Path.Combine(dir, "NetKey.DAT");
            File.WriteAllText(netKey, "not a protected record\r\n");
            // An unreadable NetKey.DAT is deleted and the request refused.
            Assert.Equal(-1, ProtectCPP.get_key(2));
            Assert.False(File.Exists(netKey));
            Assert.Equal(0, ProtectValues.venvtype);
        }

        [Fact]
        public void ExpiryMsg_ReturnsEarlyUnlessTheLicenceHasALimit()
        {
            string flag = Path.Combine(dir, YMSChk.ExpiryF);
            File.WriteAllText(flag, "1");
            ProtectValues.ProtectType = ProtectValues.ProtectTypes.AecLicense;
            YMSChk.LMDate = DateTime.Today.AddDays(100).ToString("yyyy/MM/dd");

            // Mode 0 returns before the flag is looked at.
            YMSChk.g_ModeFlag = 0;
            YMSChk.TDDate = DateTime.Today.ToString("yyyy/MM/dd");
            YMSChk.Expiry_Msg();
            Assert.True(File.Exists(flag));

            YMSChk.g_ModeFlag = 1;
            // An empty TDDate also returns early, even in mode 1.
            YMSChk.TDDate = "";
            YMSChk.Expiry_Msg();
            Assert.True(File.Exists(flag));

            // Outside the last 30 days the dismissed notice is forgotten.
            YMSChk.TDDate = DateTime.Today.ToString("yyyy/MM/dd");
            // The limit is 100 days away, outside the last 30, so the flag file is removed.
            YMSChk.Expiry_Msg();
            Assert.False(File.Exists(flag));
        }
    }
}
