/*
 * Settings for reaching the license server: server type, address, key, optional port, and optional
 * SQL login and password. Unlike the other models, every property has a public setter, so the
 * values can change after construction.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class LicenseInfo
    {
        public LicenseInfo(
            LicenseServerType type,
            string server,
            string key,
            int? port = null,
            string sqlLogin = null,
            string sqlPassword = null)
        {
            Type = type;
            Server = server;
            Key = key;
            Port = port;
            SqlLogin = sqlLogin;
            SqlPassword = sqlPassword;
        }

        /// <summary>
        /// Shortcut for a Sql-type license server; Port stays null.
        /// </summary>
        public LicenseInfo(string server,
            string key,
            string sqlLogin,
            string sqlPassword) : this(LicenseServerType.Sql, server, key, sqlLogin: sqlLogin, sqlPassword: sqlPassword)
        {
        }

        public LicenseServerType Type { get; set; }
        public string Server { get; set; }
        public string Key { get; set; }
        public int? Port { get; set; }
        public string SqlLogin { get; set; }
        public string SqlPassword { get; set; }
    }
}
