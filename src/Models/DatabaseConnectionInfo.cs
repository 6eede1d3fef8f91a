/*
 * Immutable description of a SQL connection; the base class tags it ConnectionType.Sql. It carries
 * two type properties: BaseConnectionType from the base, and ConnectionType, which picks the
 * database flavour. Port is nullable and the two timeouts are stored without range checks.
 */
namespace Dalnerix.BI.sPrint.Integration.Models
{
    public class DatabaseConnectionInfo : BaseConnectionInfo
    {
        public DatabaseConnectionInfo(string server,
            int? port,
            int connectionTimeout,
            int commandTimeout,
            string serviceName,
            DatabaseConnectionType connectionType,
            DatabaseCredentials credentials,
            string databaseName)
            : base(Models.ConnectionType.Sql)
        {
            // MsSqlWindows is the only type that may go without credentials. Every other type
            // throws ArgumentException on null credentials before any property is set, so no
            // half-built object exists.
            if (credentials == null
                && connectionType != DatabaseConnectionType.MsSqlWindows)
            {
                throw new System.ArgumentException(
                    "Cannot have null credentials with database type that is not MsSqlWindows");
            }

            Server = server;
            Port = port;
            ConnectionTimeout = connectionTimeout;
            CommandTimeout = commandTimeout;
            ServiceName = serviceName;
            ConnectionType = connectionType;
            Credentials = credentials;
            DatabaseName = databaseName;
        }

        public string Server { get; }
        public int? Port { get; }
        public int ConnectionTimeout { get; }
        public int CommandTimeout { get; }
        public string ServiceName { get; }
        public DatabaseConnectionType ConnectionType { get; }
        public DatabaseCredentials Credentials { get; }
        public string DatabaseName { get; }
    }
}
