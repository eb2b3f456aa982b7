using System;
using System.Threading.Tasks;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public partial class ServiceProbe
    {
        public static Task<ProductInfo> cbx()
        {
            throw new NotImplementedException();
        }

        public static Task<GQosGroupType> cbx(GQosExe exe, GQosGroupType groupType) => ReportGroupTypeAsync(exe, groupType);

        public static long cbx(string version)
        {
            throw new NotImplementedException();
        }
    }
}
