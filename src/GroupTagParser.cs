using System;
using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// Reads a control's Tag as a QoS group: a group name or number as text (XAML attributes),
    /// or a boxed group or int. No Tag gives Default.
    /// </summary>
    public static class GroupTagParser
    {
        public static GQosGroupType Parse(object tag)
        {
            if (tag is string text)
            {
                return (GQosGroupType)Enum.Parse(typeof(GQosGroupType), text);
            }
            return (GQosGroupType)Convert.ToInt32(tag);
        }
    }
}
