/*
 * Holds one record of values (an address with its ping, a country, a city, optional coordinates
 * and an executable name) as plain read-write properties with no checks or logic of their own.
 */
namespace App.Controls
{
    public class GeoInfo
    {
        private string ipAddress;
        private long ping;
        private string _country;
        private string city;
        /// <summary>
        /// Nullable, so a missing coordinate stays null instead of reading as zero.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        private string exeName;

        /// <summary>
        /// Leaves every string and both coordinates null and the ping at zero until the properties
        /// are assigned.
        /// </summary>
        public GeoInfo()
        {
        }

        public string IpAddress { get => ipAddress; set => ipAddress = value; }

        public long Ping { get => ping; set => ping = value; }

        /// <summary>
        /// quoc gia
        /// </summary>
        public string country { get => this._country; set => this._country = value; }

        /// <summary>
        /// thanh pho
        /// </summary>
        public string City { get => city; set => city = value; }

        /// <summary>
        /// Vi do
        /// </summary>
        public double? latitude { get => this._latitude; set => this._latitude = value; }

        /// <summary>
        /// kinh do
        /// </summary>
        public double? longitude { get => this._longitude; set => this._longitude = value; }

        public string exe_name { get => exeName; set => exeName = value; }
    }
}
