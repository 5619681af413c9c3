using System.Diagnostics.CodeAnalysis;

namespace BriviNex.BaseLib.ComInterop
{
    /// <summary>
    /// COM variant types (VARENUM): an elementary type, possibly combined with the <see cref="Vector"/>,
    /// <see cref="Array"/> or <see cref="ByRef"/> modifier.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
    public enum VarTypes
    {
        /// <summary>No value.</summary>
        Empty = 0,
        /// <summary>SQL-style null.</summary>
        Null = 1,
        /// <summary>2-byte signed integer.</summary>
        I2 = 2,
        /// <summary>4-byte signed integer.</summary>
        I4 = 3,
        /// <summary>4-byte real.</summary>
        R4 = 4,
        /// <summary>8-byte real.</summary>
        R8 = 5,
        /// <summary>Currency.</summary>
        CY = 6,
        /// <summary>Date.</summary>
        Date = 7,
        /// <summary>OLE Automation string.</summary>
        BStr = 8,
        /// <summary>IDispatch pointer.</summary>
        Dispatch = 9,
        /// <summary>SCODE.</summary>
        Error = 10,
        /// <summary>Boolean.</summary>
        Bool = 11,
        /// <summary>VARIANT.</summary>
        Variant = 12,
        /// <summary>IUnknown pointer.</summary>
        Unknown = 13,
        /// <summary>16-byte fixed point.</summary>
        Decimal = 14,
        /// <summary>Signed char.</summary>
        I1 = 16,
        /// <summary>Unsigned char.</summary>
        UI1 = 17,
        /// <summary>Unsigned short.</summary>
        UI2 = 18,
        /// <summary>Unsigned long.</summary>
        UI4 = 19,
        /// <summary>Signed 64-bit integer.</summary>
        I8 = 20,
        /// <summary>Unsigned 64-bit integer.</summary>
        UI8 = 21,
        /// <summary>Signed machine integer.</summary>
        Int = 22,
        /// <summary>Unsigned machine integer.</summary>
        UInt = 23,
        /// <summary>C-style void.</summary>
        Void = 24,
        /// <summary>HRESULT.</summary>
        HResult = 25,
        /// <summary>Pointer type.</summary>
        Ptr = 26,
        /// <summary>SAFEARRAY.</summary>
        SafeArray = 27,
        /// <summary>C-style array.</summary>
        CArray = 28,
        /// <summary>User-defined type.</summary>
        UserDefined = 29,
        /// <summary>Null-terminated string.</summary>
        LPStr = 30,
        /// <summary>Wide null-terminated string.</summary>
        LPWStr = 31,
        /// <summary>User-defined record.</summary>
        Record = 36,
        /// <summary>FILETIME.</summary>
        FileTime = 64,
        /// <summary>Length-prefixed bytes.</summary>
        Blob = 65,
        /// <summary>Name of the stream that follows.</summary>
        Stream = 66,
        /// <summary>Name of the storage that follows.</summary>
        Storage = 67,
        /// <summary>Stream that contains an object.</summary>
        StreamedObject = 68,
        /// <summary>Storage that contains an object.</summary>
        StoredObject = 69,
        /// <summary>Blob that contains an object.</summary>
        BlobObject = 70,
        /// <summary>Clipboard format.</summary>
        CF = 71,
        /// <summary>Class ID.</summary>
        Clsid = 72,
        /// <summary>Modifier: simple counted array.</summary>
        Vector = 0x1000,
        /// <summary>Modifier: SAFEARRAY of the elementary type.</summary>
        Array = 0x2000,
        /// <summary>Modifier: reference to a value.</summary>
        ByRef = 0x4000,
        /// <summary>Reserved.</summary>
        Reserved = 0x8000,
        /// <summary>Mask of the elementary type.</summary>
        TypeMask = 0x0FFF,
        /// <summary>Invalid type.</summary>
        Illegal = 0xFFFF,
    }
}
