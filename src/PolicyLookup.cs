using BririNor;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public static class PolicyLookup
    {
        /// <summary>
        /// The group a profile puts first, whose policy the user may choose: each "first" profile has
        /// its own level; the adaptive profile chooses by itself.
        /// </summary>
        public static GQosGroupType? FirstGroup(ProfileType profile)
        {
            switch (profile)
            {
                case ProfileType.GAME_FIRST: return GQosGroupType.Group1;
                case ProfileType.LIVESTREAM_FIRST: return GQosGroupType.Group2;
                case ProfileType.STREAM_FIRST: return GQosGroupType.Group3;
                default: return null;
            }
        }
    }
}
