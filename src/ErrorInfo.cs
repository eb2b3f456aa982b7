/*
 * Holds an integer code and a text detail as a plain mutable pair, and neither setter checks or
 * changes what it stores.
 */
namespace App.Controls
{
    /// <summary>
    /// 설정 변경시 발생 이벤트 중 내용
    /// </summary>
    public class ErrorInfo
    {

        private int _code;

        public int Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        private string _detail;

        public string detail
        {
            get { return this._detail; }
            set { this._detail = value; }
        }
    }
}
