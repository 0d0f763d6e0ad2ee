/*
 * Declares the WIA common-dialog interface, used to pick a device, acquire an image and transfer
 * an item, together with the enums its parameters use. TypeIdentifier marks each type for type
 * equivalence, so these local declarations match the COM library's types by GUID and name rather
 * than by assembly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;

namespace WIA
{
    /// <summary>
    /// Calls go through the COM vtable in declaration order, so reordering these members changes
    /// which native method each call reaches. The optional parameter defaults are compiled into
    /// each caller's call site.
    /// </summary>
    [ComImport]
    [Guid("B4760F13-D9F3-4DF8-94B5-D225F86EE9A1")]
    [TypeIdentifier]
    public interface ICommonDialog
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        ImageFile ShowAcquireImage([In] WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, [In] WiaImageIntent Intent = WiaImageIntent.UnspecifiedIntent, [In] WiaImageBias Bias = WiaImageBias.MaximizeQuality, [In] [MarshalAs(UnmanagedType.BStr)] string FormatID = "{00000000-0000-0000-0000-000000000000}", [In] bool AlwaysSelectDevice = false, [In] bool UseCommonUI = true, [In] bool CancelError = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Device ShowSelectDevice([In] WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, [In] bool AlwaysSelectDevice = false, [In] bool CancelError = false);

        /// <summary>
        /// The result is marshalled as a VARIANT and returned as object, so callers must cast it to
        /// the type they expect.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ShowTransfer([In][MarshalAs(UnmanagedType.Interface)] Item Item, [In][MarshalAs(UnmanagedType.BStr)] string FormatID = "{00000000-0000-0000-0000-000000000000}", [In] bool CancelError = false);
    }

    [TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaDeviceType")]
    [Guid("E1FCB780-C848-4076-9637-7609156F47A2")]
    public enum WiaDeviceType
    {
        UnspecifiedDeviceType,
        ScannerDeviceType,
        CameraDeviceType,
        VideoDeviceType
    }

    [Guid("19E509B8-519E-48DE-90DC-D732144F7B9A")]
    [TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaImageBias")]
    public enum WiaImageBias
    {
        MinimizeSize = 65536,
        MaximizeQuality = 131072
    }

    [Guid("6165F914-C665-442C-B90B-D73DE216BE77")]
    [TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaImageIntent")]
    public enum WiaImageIntent
    {
        /// <summary>
        /// TextIntent is set to 4 explicitly, so no member has the value 3.
        /// </summary>
        UnspecifiedIntent,
        ColorIntent,
        GrayscaleIntent,
        TextIntent = 4
    }
    [TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaSubType")]
    [Guid("A5EDDA89-E79A-44A7-BBE1-42397D62FE79")]
    public enum WiaSubType
    {
        UnspecifiedSubType,
        RangeSubType,
        ListSubType,
        FlagSubType
    }
}
