using System;
using System.Globalization;

namespace App.Controls
{
    public static class CultureCodes
    {
        public static CultureInfo gjb(object item)
        {
            throw new NotImplementedException();
        }
    }
}
