/*
 * Declares Excel's Range as an embedded COM type. TypeIdentifier and the interface GUID let the
 * runtime treat it as the same type as Excel's own Range, so code can drive a workbook without
 * deploying the Office interop assembly. Calls are late-bound through IDispatch using each
 * member's DispId, so those ids must match the ones Excel publishes. Cells, Rows and Columns each
 * return another Range, so callers can chain them, read Count, index cells through the dynamic
 * default member, or enumerate them with foreach.
 */
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Stub para la interfaz Range de Excel.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("00020846-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.TypeIdentifier]
    public interface Range : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// Default member, DispId 0. Both indexes are optional VARIANTs, so a call may pass just a
        /// row or a row and a column. The VARIANT result is dynamic, as the compiler types it for
        /// embedded interop types, so members of the cell are reached at run time.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("_Default")]
        [global::System.Runtime.InteropServices.DispId(0)]
        dynamic this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object RowIndex, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.Optional][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ColumnIndex]
        {
            // No body: InternalCall hands the read to the runtime's COM call path, which invokes
            // DispId 0.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // Assigning through the indexer sends a property put to the same default member, so
            // range[row, col] = value writes through Excel's default member rather than a named
            // property.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(0)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.Optional]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// DispId -4 is the standard COM id for the enumerator member. The custom marshaler wraps
        /// the IEnumVARIANT that Excel returns as an IEnumerator. The new modifier hides the
        /// inherited IEnumerable method, so foreach over a Range goes through this member and
        /// yields each cell as object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Returns this range's cells as a Range, which callers then index by row and column
        /// through the default member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(238)]
        Range Cells
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(238)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns this range grouped by column. Its Count is the number of columns, not cells.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(241)]
        Range Columns
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(241)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Number of items in this range: cells on a plain range, rows on the result of Rows,
        /// columns on the result of Columns. For example, a 3-row by 4-column range has Count 12,
        /// Rows.Count 3 and Columns.Count 4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(118)]
        int Count
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(118)]
            get;
        }

        /// <summary>
        /// Returns this range grouped by row. Rows.Count is the usual upper bound for a row-by-row
        /// loop over the cells.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(258)]
        Range Rows
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(258)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
