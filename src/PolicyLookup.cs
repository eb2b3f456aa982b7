using System;
using BririNor;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public static class PolicyLookup
    {
        public static GQosGroupType? bml(ProfileType profile)
        {
            throw new NotImplementedException();
        }
    }
}
