/*
 * Shares one SQLite connection through a static field, null until assigned.
 */
using System.Data.SQLite;


namespace App.Controls
{
    internal sealed class DatabaseConnectionHolder { internal static SQLiteConnection Database; }
}
