/*
 * Plain data classes hold router replies: channel specs per band and bandwidth, QoS settings and
 * discovered device info. Three of them extend a shared base that adds an integer result and a
 * message, and nothing here fills or checks any field.
 */
using System;
using System.Collections.Generic;

namespace BririNor.Helpers
{
    public class BriveriaRouterChanSpec
    {
        public IList<int> chanlist;

        public IList<String> chanspec;
    }

    /// <summary>
    /// An auto entry sits beside one spec per channel width, and any of the four may stay null.
    /// </summary>
    public class BriveriaRouterChanSpecs
    {
        public BriveriaRouterChanSpec auto;

        public BriveriaRouterChanSpec chan_20m;

        public BriveriaRouterChanSpec chan_40m;

        public BriveriaRouterChanSpec chan_80m;
    }

    public class BriveriaRouterChannelList
    {
        public BriveriaRouterChanSpecs get_wl_channel_list_2g;

        public BriveriaRouterChanSpecs get_wl_channel_list_5g;

        public BriveriaRouterChanSpecs get_wl_channel_list_5g_2;
    }

    /// <summary>
    /// Spec replies carry Result and ResultMsg from the base beside three maps whose values are
    /// plain objects, so readers must cast them.
    /// </summary>
    public class BriveriaRouterSpec : BriveriaRouterResult
    {
        public IDictionary<string, object> config;

        public BriveriaRouterChannelList spec;

        public IDictionary<string, object> channel;

        public IDictionary<string, object> txpower;
    }

    public class BriveriaRouterAdaptive
    {
        public int Type { get; set; }

        public int Upload { get; set; }

        public int Download { get; set; }

        public IList<int> Customize { get; set; }
    }

    public class BriveriaRouterTraditional
    {
        public int Upload { get; set; }

        public int Download { get; set; }
    }

    /// <summary>
    /// QoSType is a bare int, and nothing here links it to whether Adaptive or Traditional is set.
    /// </summary>
    public class BriveriaRouterAuthorization : BriveriaRouterResult
    {
        public bool QoSEnable { get; set; }

        public int QoSType { get; set; }

        public BriveriaRouterAdaptive Adaptive { get; set; }

        public BriveriaRouterTraditional Traditional { get; set; }
    }

    public class BriveriaRouterDiscover : BriveriaRouterResult
    {
        public IList<BriveriaRouterInfo> DUT_PKT_GET_INFO;
    }

    /// <summary>
    /// Base for replies that report a code and a message.
    /// </summary>
    public class BriveriaRouterResult
    {
        public int Result;

        public string ResultMsg;
    }
}
