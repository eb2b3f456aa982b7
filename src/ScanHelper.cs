using GTBStudio.Lib;

namespace App.Controls
{
    /// <summary>
    /// 网络医生相关辅助类
    /// </summary>
    internal class ScanHelper : GHelper<ScanHelper>
    {

    }
}
