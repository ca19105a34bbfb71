namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Stub para la interfaz _Workbook de Excel.
    /// Proporciona acceso a las propiedades y métodos de Workbook sin necesidad de referencia COM.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("000208DA-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// LCIDConversion(3) passes the locale id as the fourth native argument after the three
        /// declared parameters. Removing it shifts the arguments Excel receives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.LCIDConversion(3)]
        [global::System.Runtime.InteropServices.DispId(277)]
        void Close([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object SaveChanges, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object RouteWorkbook);

        /// <summary>
        /// DispId 494 must match Excel's Worksheets property. The result supports the Sheets
        /// indexer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(494)]
        Sheets Worksheets
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(494)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// The Workbook interface that Workbooks.Open and the Workbooks indexer hand out. Here it is
    /// served by WorkbookClass, the stand-in that reads the workbook without Excel.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("00020819-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }
}
