/*
 * Holds the string constants the QoS controls look up by name: resource keys, icon kinds, a
 * message, a colour and a XAML view path.
 */
namespace App.Controls
{
    /// <summary>
    /// Names of the QoS controls' properties, resources and views.
    /// </summary>
    public static class MSG
    {
        public const string BririNor_19base = "ItemBackgroundNormal";
        public const string BririNor_menubase = "ItemBackgroundSelected";
        public const string BririNor_19wordnrm = "ItemForegroundNormal";
        public const string BririNor_menuword = "ItemForegroundSelected";
        /// <summary>
        /// Icon kinds, used as the suffix of GraphReset.GroupIcon's file name, e.g.
        /// Images/Qos/Group1_icon_select.png.
        /// </summary>
        public const string icon = "icon";
        public const string icon_select = "icon_select";
        public const string Item_is_already_registered = "Item is already registered";
        /// <summary>
        /// A const can only take a constant, so LevelTips must be a compile-time constant string.
        /// </summary>
        public const string Program_2 = BririNor.L.LevelTips;
        public const string qos_turbo_textcolor = "qos_turbo_textcolor";
        public const string nova_default = "nova_default";
        public const string g_lit = "g_lit";
        /// <summary>
        /// A #AARRGGBB colour text with alpha FF, so fully opaque.
        /// </summary>
        public const string QOS_EXTREME = "#FFFF4040";
        public const string BririNor_Dialog_Draggable = "dialogues/Draggable/QosGroupPanel.xaml";
    }
}
