namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Enum XlPlatform - Indica el sistema operativo del archivo.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
    public enum XlPlatform
    {
        /// <summary>
        /// The numeric values must match Excel's own constants. They are not in sequence, so they
        /// must not be renumbered.
        /// </summary>
        xlMacintosh = 1,
        xlMSDOS = 3,
        xlWindows = 2
    }
}
