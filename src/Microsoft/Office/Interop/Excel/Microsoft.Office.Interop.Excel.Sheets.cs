namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Stub para la interfaz Sheets de Excel.
    /// Usada con Workbook.Worksheets para acceso por índice (Item).
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("000208D7-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    public interface Sheets : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the sheet as a late-bound IDispatch object, typed dynamic as the compiler types
        /// it for embedded interop types. The index can be a position or a sheet name.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("_Default")]
        [global::System.Runtime.InteropServices.DispId(0)]
        dynamic this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
}
