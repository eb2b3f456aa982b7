namespace App.Controls
{
    public class ApiResponse
    {
    }

    public class QosGroupResponse
    {
        public int T { get; set; }
    }

    /// <summary>
    /// The product and licence information the web service sends (ServiceProbe.cbx).
    /// </summary>
    public class ConfigResponse
    {
        public string prod_name { get; set; }
        public string prod_model { get; set; }
        public string prod_desc { get; set; }
        public string lic_ac { get; set; }
        public long lic_reg_date { get; set; }
        public long lic_exp_date { get; set; }
    }

    public static class EmptyProfile
    {
        public static readonly ErrorInfo Instance = new ErrorInfo();
    }

    /// <summary>
    /// The account whose profile is loaded, and the endpoint it is loaded from.
    /// </summary>
    public class AccountSource
    {
        private readonly string endpoint;

        public AccountSource(string endpoint)
        {
            this.endpoint = endpoint;
        }

        public string GetEndpoint()
        {
            return this.endpoint;
        }
    }

    public class ProfileSource
    {
    }

    public class RouterProfile
    {
        public string ver { get; set; }
    }

    public class ConnectionState
    {
        public string pool { get; set; }
    }
}
