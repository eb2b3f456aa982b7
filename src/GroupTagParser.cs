using System;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public static class GroupTagParser
    {
        public static GQosGroupType gaz(object tag)
        {
            throw new NotImplementedException();
        }
    }
}
