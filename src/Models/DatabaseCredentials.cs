/*
 * Login and password pair for DatabaseConnectionInfo; both are stored as given, null included.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class DatabaseCredentials
    {
        public DatabaseCredentials(string login, string password)
        {
            Login = login;
            Password = password;
        }

        public string Login { get; }
        public string Password { get; }
    }
}
