// Stands in for the PelmevelDataProvider library (DataSourceFactory), which is not shipped.
// Only the members that QuataRen and QuataRenDesigner call.
using System;

namespace PelmevelDataProvider
{
    public static class DataSourceFactory
    {
        /// <summary>
        /// A data source for the connection string. "sqlite" runs through Mono.Data.Sqlite,
        /// "mssql"/"SQLSERVER" through System.Data.SqlClient (any case); other types are not supported.
        /// </summary>
        public static PelmevelDataSource CreateInstance(string connectionString, string dataSourceType)
        {
            switch ((dataSourceType ?? "").ToLowerInvariant())
            {
                case "sqlite":
                    return new PelmevelDataSource(new Mono.Data.Sqlite.SqliteConnection(connectionString),
                        "table", "view", "ROUTINE_NAME");
                case "mssql":
                case "sqlserver":
                    return new PelmevelDataSource(new System.Data.SqlClient.SqlConnection(connectionString),
                        "BASE TABLE", "VIEW", "ROUTINE_NAME");
                default:
                    throw new NotSupportedException("Data source type not supported: " + dataSourceType);
            }
        }
    }
}
