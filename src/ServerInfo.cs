/*
 * Holds one server's location, city, hostname, ping and a final flag as mutable properties with no
 * checks on the values.
 */
namespace App.Controls
{
    public class ServerInfo
    {
        private string location;
        private string city;
        private string hostname;
        /// <summary>
        /// Stays false until IsFinal is set.
        /// </summary>
        private bool isFinal;
        /// <summary>
        /// Each new instance gets its starting ping from this lookup call, and setting Ping
        /// replaces it.
        /// </summary>
        private int ping = AutomationValueLookup.GetInt(17781);

        public ServerInfo()
        {
        }

        /// <summary>
        /// Locatoin reads and writes the location field.
        /// </summary>
        public string Locatoin
        {
            get { return location; }
            set { location = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public int Ping
        {
            get { return ping; }
            set { ping = value; }
        }

        public string Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }

        public bool IsFinal
        {
            get { return isFinal; }
            set { isFinal = value; }
        }
    }
}
