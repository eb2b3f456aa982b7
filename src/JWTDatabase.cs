using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace App.Controls
{
    /// <summary>
    /// The program's SQLite database; rows come back as column name to value.
    /// </summary>
    public class JWTDatabase
    {
        public static JWTDatabase Default { get; } = new JWTDatabase();

        /// <summary>
        /// The tables the history pages read: monitoring sessions and their named ranges, the
        /// samples (SEQ = SystemStatusType), and the recorded games ("Select", whose untyped Time
        /// is a game's GUID text on its game row; each game session's own samples are in a table
        /// named by that GUID).
        /// </summary>
        private const string Schema =
            "CREATE TABLE IF NOT EXISTS SESSIONTIME (SESSION INTEGER, NAME TEXT, STARTTIME INTEGER, TIME INTEGER, ENDTIME INTEGER, UNIXTIMESTAMP INTEGER);" +
            "CREATE TABLE IF NOT EXISTS LAST (SESSION INTEGER, TIME INTEGER, SEQ INTEGER, VALUE REAL, UNIQUE (SESSION, TIME, SEQ));" +
            "CREATE TABLE IF NOT EXISTS \"Select\" (GameName TEXT, GUID TEXT, Time, Start INTEGER, \"End\" INTEGER, TimeTemp INTEGER, TimeStart INTEGER, TimeRange INTEGER, Type INTEGER, Usage REAL, Systime INTEGER);";

        private static readonly Lazy<SQLiteConnection> connection = new Lazy<SQLiteConnection>(Open);

        private static SQLiteConnection Connection => connection.Value;

        private static SQLiteConnection Open()
        {
            string folder = Path.Combine(AppPaths.AppDataPath, "BririNor");
            Directory.CreateDirectory(folder);
            var database = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = Path.Combine(folder, "BririNor.db") }.ToString());
            database.Open();
            using (var command = new SQLiteCommand(Schema, database))
                command.ExecuteNonQuery();
            return DatabaseConnectionHolder.Database = database;
        }

        /// <summary>
        /// columns and orderBy take SQL text; either may instead be "OrderByAsc:Column" or
        /// "OrderByDesc:Column", which orders by that column (the columns are then all, "*").
        /// </summary>
        public List<Dictionary<string, dynamic>> Select(string table, string where, string columns, string orderBy)
        {
            return Query(table, where, columns, orderBy, "");
        }

        /// <summary>
        /// The first row of Select, or null when there is none.
        /// </summary>
        public Dictionary<string, dynamic> First(string table, string where, string columns, string orderBy)
        {
            return Query(table, where, columns, orderBy, " LIMIT 1").FirstOrDefault();
        }

        /// <summary>
        /// Runs sql once per row of values (@p0, @p1, ... in the sql), all in one transaction.
        /// </summary>
        public void Execute(string sql, params object[][] rows)
        {
            var database = Connection;
            lock (database)
            using (var transaction = database.BeginTransaction())
            using (var command = new SQLiteCommand(sql, database, transaction))
            {
                foreach (var row in rows)
                {
                    command.Parameters.Clear();
                    for (int i = 0; i < row.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, row[i]);
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        private List<Dictionary<string, dynamic>> Query(string table, string where, string columns, string orderBy, string limit)
        {
            string order = string.Join(", ", new[] { OrderTerm(columns), OrderTerm(orderBy) ?? orderBy }.Where(s => !string.IsNullOrEmpty(s)));
            string sql = "SELECT " + (columns == null || OrderTerm(columns) != null ? "*" : columns)
                + " FROM \"" + table.Replace("\"", "\"\"") + "\""
                + (where == null ? "" : " WHERE " + where)
                + (order.Length == 0 ? "" : " ORDER BY " + order) + limit;
            var rows = new List<Dictionary<string, dynamic>>();
            var database = Connection;
            lock (database)
            using (var command = new SQLiteCommand(sql, database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new Dictionary<string, dynamic>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static string OrderTerm(string text)
        {
            if (text == null)
                return null;
            if (text.StartsWith("OrderByAsc:"))
                return text.Substring("OrderByAsc:".Length) + " ASC";
            if (text.StartsWith("OrderByDesc:"))
                return text.Substring("OrderByDesc:".Length) + " DESC";
            return null;
        }
    }

    public static class DB
    {
        public static JWTDatabase Sqlite => JWTDatabase.Default;

        public static JWTDatabase Orm => JWTDatabase.Default;
    }
}
