using System;
using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// Re-applies a program's stored QoS group.
    /// </summary>
    public class cv
    {
        public void bix(GQosExe exe)
        {
            throw new NotImplementedException();
        }
    }
}
