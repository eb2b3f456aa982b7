using System;
using System.Collections.Generic;

namespace App.Controls
{
    /// <summary>
    /// The program's SQLite database; rows come back as column name to value.
    /// </summary>
    public class JWTDatabase
    {
        public static JWTDatabase Default { get; } = new JWTDatabase();

        public List<Dictionary<string, dynamic>> Select(string table, string where, string columns, string orderBy)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, dynamic> First(string table, string where, string columns, string orderBy)
        {
            throw new NotImplementedException();
        }
    }

    public static class DB
    {
        public static JWTDatabase Sqlite => JWTDatabase.Default;

        public static JWTDatabase Orm => JWTDatabase.Default;
    }
}
