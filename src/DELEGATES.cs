/*
 * Handler signatures; the error handler receives a TypeSelection as its arguments.
 */
using System.Windows;

namespace App.Controls
{
    public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
    public delegate void ErrorEventHandler(object sender, TypeSelection e);
}
