/*
 * Checks how PassWord turns a typed password into an access right, tested against a SHA-256 hash
 * planted in the settings. Each test's constructor saves the stored value, then replaces it with
 * the hash of a known phrase, and Dispose writes the saved value back. The access right lives in
 * PassWord and is not reset between tests, so each test first sets the level it needs with
 * TryPassword.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NEO2G_programmer.Utilities;
using Xunit;

namespace NEO2G_programmer.Tests
{
    // PassWord's access right and the settings file are shared state: keep such tests in one collection.
    [Collection("Settings")]
    public class PassWordTests : IDisposable
    {
        const string Tag = "PASSWORD_LEVEL_2";
        /// <summary>
        /// Whatever the setting held before this test, restored unchanged by Dispose.
        /// </summary>
        readonly string saved;

        public PassWordTests()
        {
            Directory.CreateDirectory(Persistent.GetAppDataPath());
            saved = Persistent.GetValue(Tag);
            // Stored the way the installer stand-in does.
            Persistent.SetValue(Tag, Sha256Hex("installer secret"));
        }

        // Puts back the machine's own password ("" matches none, as if none were stored).
        public void Dispose()
        {
            Persistent.SetValue(Tag, saved);
        }

        /// <summary>
        /// Lowercase hex of the SHA-256 of the UTF-8 bytes: BitConverter gives "AB-CD-...", and
        /// stripping dashes and lowering gives 64 characters such as "abcd...".
        /// </summary>
        static string Sha256Hex(string s)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();
            }
        }

        [Fact]
        public void PasswordChoosesLevel()
        {
            Assert.True(PassWord.TryPassword(""));
            Assert.Equal(PassWord.AccessRightType.LOW, PassWord.GetAccessRight());
            Assert.False(PassWord.TryPassword("wrong"));
            Assert.Equal(PassWord.AccessRightType.LOW, PassWord.GetAccessRight());

            Assert.True(PassWord.TryPassword("installer secret"));
            Assert.Equal(PassWord.AccessRightType.SUPERADMIN, PassWord.GetAccessRight());
            // Comparison is case-sensitive, and a failed try leaves the SUPERADMIN right from the
            // line above in place.
            Assert.False(PassWord.TryPassword("Installer secret"));
            Assert.Equal(PassWord.AccessRightType.SUPERADMIN, PassWord.GetAccessRight());
        }

        [Fact]
        public void SetPasswordReplacesStoredPassword()
        {
            PassWord.TryPassword("");
            // At LOW, SetPassword refuses and leaves the stored hash alone.
            Assert.False(PassWord.SetPassword("new secret", 2, true, true, true, null, true));

            PassWord.TryPassword("installer secret");
            Assert.True(PassWord.SetPassword("new secret", 2, true, true, true, null, true));
            Assert.Equal(Sha256Hex("new secret"), Persistent.GetValue(Tag));
            Assert.False(PassWord.TryPassword("installer secret"));
            PassWord.TryPassword("");
            Assert.True(PassWord.TryPassword("new secret"));
            Assert.Equal(PassWord.AccessRightType.SUPERADMIN, PassWord.GetAccessRight());
        }

        [Fact]
        public void FileLevelsAndAccess()
        {
            Assert.Equal(PassWord.AccessRightType.NONE, PassWord.TranslateAccessLevel(0));
            Assert.Equal(PassWord.AccessRightType.LOW, PassWord.TranslateAccessLevel(1));
            Assert.Equal(PassWord.AccessRightType.SUPERADMIN, PassWord.TranslateAccessLevel(2));

            PassWord.TryPassword("");
            Assert.True(PassWord.CanAccess(PassWord.TranslateAccessLevel(0)));
            Assert.True(PassWord.CanAccess(PassWord.TranslateAccessLevel(1)));
            // LOW reaches levels 0 and 1 but not 2.
            Assert.False(PassWord.CanAccess(PassWord.TranslateAccessLevel(2)));

            PassWord.TryPassword("installer secret");
            Assert.True(PassWord.CanAccess(PassWord.TranslateAccessLevel(2)));
        }
    }
}
