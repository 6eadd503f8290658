using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace NEO2G_programmer.Utilities
{
    // Settings (Persistent) tag "PASSWORD_LEVEL_<n>", n = (int)AccessRightType (2 = SUPERADMIN); value = lower-case hex SHA-256 of the UTF-8 password.
    public static class PassWord
    {
        public enum AccessRightType { NONE = 0, LOW = 1, SUPERADMIN = 2 }

        static AccessRightType current = AccessRightType.NONE;

        public static AccessRightType GetAccessRight()
        {
            return current;
        }

        // Parameter files use 0 (also a left-out or unreadable field) for all, 1 and 2; anything
        // outside is clamped to NONE or SUPERADMIN.
        public static AccessRightType TranslateAccessLevel(int level)
        {
            return (AccessRightType)Math.Max(0, Math.Min(level, (int)AccessRightType.SUPERADMIN));
        }

        public static bool CanAccess(AccessRightType required)
        {
            return current >= required;
        }

        // False on Cancel; the access right then stays as it was.
        public static bool ChooseAccessRight(Control owner)
        {
            using (Dialog.PasswordForm form = new Dialog.PasswordForm())
            {
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }

        // Empty gives LOW, a stored password gives its level; false (right unchanged) otherwise.
        internal static bool TryPassword(string password)
        {
            AccessRightType level = password.Length == 0 ? AccessRightType.LOW : AccessRightType.NONE;
            for (int l = (int)AccessRightType.SUPERADMIN; l > (int)AccessRightType.LOW && level == AccessRightType.NONE; l--)
            {
                if (Persistent.GetValue(Tag(l)) == Digest(password))
                {
                    level = (AccessRightType)l;
                }
            }
            if (level != AccessRightType.NONE)
            {
                current = level;
            }
            return level != AccessRightType.NONE;
        }

        // The only caller (ChangePasswordForm) passes true, true, true, null, true as the last five
        // arguments; nothing there tells what they mean, so they are ignored.
        public static bool SetPassword(string password, int level, bool flag1, bool flag2, bool flag3, object unused, bool flag4)
        {
            if (password.Length == 0 || level <= (int)AccessRightType.LOW || level > (int)current)
            {
                return false;
            }
            Persistent.SetValue(Tag(level), Digest(password));
            return Persistent.GetValue(Tag(level)) == Digest(password);
        }

        static string Tag(int level)
        {
            return "PASSWORD_LEVEL_" + level;
        }

        static string Digest(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
