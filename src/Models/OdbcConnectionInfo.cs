/*
 * ODBC connection description tagged ConnectionType.Odbc. The constructor's connectionString
 * argument is stored in the Dsn property, alongside the login and password.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class OdbcConnectionInfo : BaseConnectionInfo
    {
        public OdbcConnectionInfo(string connectionString, string login, string password)
            : base(ConnectionType.Odbc)
        {
            Dsn = connectionString;
            Login = login;
            Password = password;
        }

        public string Dsn { get; }
        public string Login { get; }
        public string Password { get; }
    }
}
