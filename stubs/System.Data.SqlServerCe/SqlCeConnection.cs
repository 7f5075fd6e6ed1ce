// Stand-in for SQL Server Compact's ADO.NET provider, which is Windows-only and not served by the
// registry: NHibernate's SqlServerCeDriver loads this assembly by name, and every call hands on to
// SQLite through Microsoft.Data.Sqlite.
using System.Data;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : SqliteConnection
    {
        /// <summary>
        /// NHibernate reads the "DataTypes" collection while it builds a session factory; SQLite
        /// defines none, so it gets an empty one.
        /// </summary>
        public override DataTable GetSchema(string collectionName)
        {
            if (collectionName == "DataTypes")
            {
                var dataTypes = new DataTable(collectionName);
                dataTypes.Columns.Add("TypeName");
                return dataTypes;
            }
            return base.GetSchema(collectionName);
        }
    }
}
