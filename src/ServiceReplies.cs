namespace App.Controls
{
    public class ApiResponse
    {
    }

    public class QosGroupResponse
    {
        public int T { get; set; }
    }

    public class ConfigResponse
    {
    }

    public class ErrorInfo
    {
    }

    public static class EmptyProfile
    {
        public static ErrorInfo fyw => new ErrorInfo();
    }

    public class AccountSource
    {
        public string __nca358758f6d27e6cf4527293()
        {
            throw new System.NotImplementedException();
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

    public class ProductInfo
    {
        public string prod_name { get; set; }
        public string prod_model { get; set; }
        public string prod_desc { get; set; }
        public string lic_ac { get; set; }
        public long lic_reg_date { get; set; }
        public long lic_exp_date { get; set; }
    }
}
