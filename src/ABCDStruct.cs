/*
 * Groups four unsigned 32-bit words, A through D, as one value type.
 */
using System;

#region Structures

internal struct ABCDStruct {

    public UInt32 A;
    public UInt32 B;
    public UInt32 C;
    public UInt32 D;
}

#endregion
