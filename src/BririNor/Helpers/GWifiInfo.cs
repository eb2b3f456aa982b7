namespace BririNor.Helpers
{
    /// <summary>
    /// One access point of a Wi-Fi scan.
    /// </summary>
    public class GWifiInfo
    {
        public double Band { get; set; }
        public string BSSID { get; set; }
        public int Channel { get; set; }
        public int Signal { get; set; }
        public bool Current { get; set; }
        public string SSID { get; set; }
        public string Gateway { get; set; }
    }
}
