/*
 * Builds read-only dialogs that list labelled values, one row each, sized to fit their rows: a
 * base window that adds the rows, and two windows that fill them from a router's details, one from
 * the QoS fields of its login reply and one from its address and GeForce NOW readiness.
 */
using System.Windows;
using System.Windows.Controls;
using BririNor.Helpers;

namespace App.Controls
{
    /// <summary>
    /// A dialog showing one "name: value" row (KeyValuePanel) per value.
    /// </summary>
    public class PropertyRowsWindow : Window
    {
        private readonly StackPanel rows = new StackPanel { Margin = new Thickness(12) };

        public PropertyRowsWindow()
        {
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.Content = rows;
        }

        protected void AddRow(string name, object value)
        {
            // The label is the name with a colon appended, and a null value leaves the row's value
            // null rather than failing.
            rows.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(name, ":"), Val = value?.ToString() });
        }
    }

    /// <summary>
    /// The router's game boost: the QoS fields of its login reply.
    /// </summary>
    public class GameboostWindow : PropertyRowsWindow
    {
        public GameboostWindow(GatewayInfo routerInfo)
        {
            // routerInfo itself must not be null; only its Authorization may be missing, and then
            // every row below shows no value.
            this.Title = routerInfo.Name;
            BriveriaRouterAuthorization qos = routerInfo.Authorization;
            AddRow(nameof(qos.QoSEnable), qos?.QoSEnable);
            AddRow(nameof(qos.QoSType), qos?.QoSType);
            AddRow("Adaptive.Type", qos?.Adaptive?.Type);
            AddRow("Adaptive.Upload", qos?.Adaptive?.Upload);
            AddRow("Adaptive.Download", qos?.Adaptive?.Download);
            // The Customize entries are joined with ", " into one row; with no list the row stays
            // empty.
            AddRow("Adaptive.Customize", qos?.Adaptive?.Customize == null ? null : string.Join(", ", qos.Adaptive.Customize));
            AddRow("Traditional.Upload", qos?.Traditional?.Upload);
            AddRow("Traditional.Download", qos?.Traditional?.Download);
        }
    }

    /// <summary>
    /// Whether the router is ready for GeForce NOW.
    /// </summary>
    public class GeforceNowWindow : PropertyRowsWindow
    {
        public GeforceNowWindow(GatewayInfo routerInfo)
        {
            this.Title = routerInfo.Name;
            AddRow(nameof(routerInfo.ip), routerInfo.ip);
            AddRow(nameof(routerInfo.IsGeforceNowReady), routerInfo.IsGeforceNowReady);
        }
    }
}
