/*
 * Sequential layout marshals fields in declared order, so reordering or adding fields changes the
 * native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace BririNor.Utils
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        public int length;
        public int flags;
        public int showCmd;
        public POINT minPosition;
        public POINT maxPosition;
        public RECT normalPosition;
    }
}
