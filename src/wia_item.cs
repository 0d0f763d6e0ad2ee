/*
 * Embedded COM declaration of a WIA item that exposes only its Properties collection, read as an
 * interface pointer through dispatch ID 2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace WIA
{
    [ComImport]
    [TypeIdentifier]
    [Guid("68F2BF12-A755-4E2B-9BCD-37A22587D078")]
    public interface IItem
    {
        [DispId(2)]
        Properties Properties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }
    }
}
