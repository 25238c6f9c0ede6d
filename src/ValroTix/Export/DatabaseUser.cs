/*
 * Carries one database user's log-on, names, role ID, status and permission flags as plain
 * settable values, with nothing checked or derived; the empty constructor leaves every string null
 * and every flag false until the properties are set.
 */
namespace ValroTix.Export
{
    public class DatabaseUser
    {
        public string UserLogOn { get; set; }
        public string DisplayName { get; set; }
        public string ContactName { get; set; }
        public string RoleID { get; set; }
        public string Status { get; set; }
        public bool AllowDelete { get; set; }
        public bool CanChangePassword { get; set; }
        public bool ManageSyncSubscriptionList { get; set; }
        public bool MustChangePassword { get; set; }
        public bool PasswordExpires { get; set; }
        public bool UseAccountingLink { get; set; }
        public bool UsePersonalFiles { get; set; }
        public bool AllowExport { get; set; }
        public bool AllowRemoteAdmin { get; set; }
        public bool AllowHandheldDeviceSync { get; set; }

        public DatabaseUser()
        {

        }
    }
}
