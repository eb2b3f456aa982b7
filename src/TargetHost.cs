/*
 * Holds the details of one target as plain settable properties: a destination string, a flag, an
 * address list, a GNetAdapter and a GeoInfo, with no checks or links between them.
 */
using System.Collections.Generic;
using GTBStudio.Network.Adapter;

namespace App.Controls
{
    public class TargetHost
    {
        private List<string> ipAddresses;

        private string dest;

        private bool isDomain;

        private GNetAdapter adapter;

        private GeoInfo ipInfo;

        /// <summary>
        /// Leaves every field at its default, so reference properties read null and IsDomain reads
        /// false until a caller assigns them.
        /// </summary>
        public TargetHost()
        {
        }

        public List<string> IPAddresses
        {
            get
            {
                return this.ipAddresses;
            }
            // Stores the caller's list reference itself, so later changes the caller makes to that
            // list show through this property.
            set
            {
                this.ipAddresses = value;
            }
        }

        public string Dest
        {
            get
            {
                return this.dest;
            }
            set
            {
                this.dest = value;
            }
        }

        public bool IsDomain
        {
            get
            {
                return this.isDomain;
            }
            // Nothing here compares this flag with Dest; it holds whatever value a caller assigns.
            set
            {
                this.isDomain = value;
            }
        }

        public GNetAdapter Adapter
        {
            get
            {
                return this.adapter;
            }
            set
            {
                this.adapter = value;
            }
        }

        public GeoInfo IpInfo
        {
            get
            {
                return this.ipInfo;
            }
            set
            {
                this.ipInfo = value;
            }
        }
    }
}
