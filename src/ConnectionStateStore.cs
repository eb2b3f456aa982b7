/*
 * One static ConnectionState shared across the app, holding its default until assigned.
 */
namespace App.Controls
{
    internal sealed class ConnectionStateStore { internal static ConnectionState CurrentConnectionState; }
}
