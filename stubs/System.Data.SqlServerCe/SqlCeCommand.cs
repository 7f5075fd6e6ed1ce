// Stand-in for SQL Server Compact's command (see SqlCeConnection.cs): it rewrites the parts of SQL
// Server Compact's SQL that mean something else on SQLite, and SQLite runs the rest.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : SqliteCommand
    {
        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = Translate(value); }
        }

        private static string Translate(string sql)
        {
            if (sql == null)
            {
                return null;
            }
            // The dialect's identity select; only INTEGER on a primary key is auto-assigned by
            // SQLite; '+' next to a string literal joins strings, which SQLite writes as '||'.
            sql = Regex.Replace(sql, @"select\s+@@IDENTITY", "select last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"'\s*\+", "'||");
            return Regex.Replace(sql, @"\+\s*'", "||'");
        }
    }
}
