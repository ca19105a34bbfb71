namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Interfaz Application de Excel. "new Application()" creates its coclass; Excel cannot run
    /// here, so the coclass is ApplicationClass, the stand-in that reads workbooks itself.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("000208D5-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        [global::System.Runtime.InteropServices.DispId(572)]
        Workbooks Workbooks
        {
            [global::System.Runtime.InteropServices.DispId(572)]
            get;
        }
    }
}
