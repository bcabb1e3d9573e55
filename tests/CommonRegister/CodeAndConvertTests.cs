/*
 * Checks code-format rules, server-code mapping and registry storage by calling CommonRegister's
 * internal helpers through reflection with the `Internal` class. `Code` and `Convert` turn a short
 * type name and a method name into a static call. The two registry tests write under a fixed HKLM
 * key, read the raw value back, and check that the stored text is not plain. Each registry test
 * then removes what it wrote.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;

namespace CommonRegisterTests
{
    public class CodeAndConvertTests
    {
        /// <summary>
        /// `Internal.Type` adds the "CommonRegister." prefix. The cast to bool throws if the rule
        /// method returns anything else.
        /// </summary>
        static bool Code(string rule, string code) => (bool)Internal.Call("Helpers.CodeHelper", rule, code);
        static object Convert(string method, params object[] args) => Internal.Call("HelpersInternal.ConvertHelper", method, args);

        [Fact]
        public void CodeFormatRules()
        {
            // An old-style code has four six-character groups and one eight-character group. The
            // failing case has six characters in the last group.
            Assert.True(Code("IsOldVertifyCode", "AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEEEE"));
            Assert.False(Code("IsOldVertifyCode", "AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEE"));
            // A new-style code has five five-character groups. The failing case drops one
            // character from the last group.
            Assert.True(Code("IsNewVertifyCode", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXS"));
            Assert.False(Code("IsNewVertifyCode", "ABCDE-FGHIJ-KLMNO-PQRST-UVWX"));
            // the last letter is the checksum of the others; case does not matter
            Assert.True(Code("QuickCheckSN", "abcde-fghij-klmno-pqrst-uvwxs"));
            // Only the final letter differs from the passing case above, so the checksum alone
            // rejects it.
            Assert.False(Code("QuickCheckSN", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXT"));
        }

        [Fact]
        public void ServerCodesMapToTheResultCodesTheViewModelsCompare()
        {
            Assert.Equal((int)EnumResultType.Success, Convert("ConvertHttpCode", 200));
            Assert.Equal((int)EnumResultType.EmailError, Convert("ConvertHttpCode", 104));     // e-mail field flagged
            Assert.Equal((int)EnumResultType.VertifyCodeError, Convert("ConvertHttpCode", 401102));  // code field flagged
            Assert.Equal((int)EnumResultType.AccountBlackList, Convert("ConvertHttpCode", 401521));  // account wiped
            Assert.Equal((int)EnumResultType.DeviceLimited, Convert("ConvertHttpCode", 401525));  // device-limit dialog
            Assert.Equal(EnumResultType.UnkownException, Convert("ConvertHttpCodeToResultType", 999));
        }

        [Fact]
        public void LogonInfoWrittenForTheToolkitIsEncryptedReadsBackAndIsCleared()
        {
            const string keypath = @"SOFTWARE\CommonRegisterTests";
            // The registry value name comes from the helper's own static field, so the test reads
            // the same value the code writes.
            var name = (string)Internal.Get("HelpersInternal.RegEditHelper", "ReginfoKey");
            ToolKitSupport.WriteLogonInfoToRegedit(new LogonResponseData { email = "a@b.cn", access_token = "tok", Password = "code" }, keypath);
            var stored = (string)Registry.LocalMachine.OpenSubKey(keypath).GetValue(name);
            // The raw stored value must not contain the token in clear text.
            Assert.DoesNotContain("tok", stored);
            var back = JsonConvert.DeserializeObject<LogonResponseData>(TestHelper.GetDecryptString(stored));
            Assert.Equal("tok", back.access_token);
            Assert.Equal("code", back.Password);
            Assert.Equal("plain", TestHelper.GetDecryptString("plain"));   // an old plain record is taken as it is
            // Passing null clears the record. The key itself must remain, or `OpenSubKey` on the
            // next line would return null and throw.
            ToolKitSupport.WriteLogonInfoToRegedit(null, keypath);
            Assert.Null(Registry.LocalMachine.OpenSubKey(keypath).GetValue(name));
        }

        [Fact]
        public void DevicesAreKeptUnderEncryptedNamesAndReadBack()
        {
            const string path = @"SOFTWARE\CommonRegisterTests";
            // With `crypto` true the stored names come back decrypted. With false they come back
            // exactly as kept in the registry.
            object Devices(bool crypto) => Internal.Call("HelpersInternal.RegEditHelper", "GetRegistryDevices", path, "uid", crypto);
            Internal.Call("HelpersInternal.RegEditHelper", "AddRegisteryDevice", path, "uid", "device-1");
            Assert.Equal(new[] { "device-1" }, Devices(true));
            // The raw names must not show the device id in clear text.
            Assert.DoesNotContain("device-1", (string[])Devices(false));
            Internal.Call("HelpersInternal.RegEditHelper", "RemoveRegistryDevices", path, "uid", "device-1");
            // After removal the decrypted list is empty rather than null.
            Assert.Empty((string[])Devices(true));
        }
    }
}
