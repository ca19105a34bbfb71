// Stand-in for BXLAPI, the Bixolon receipt-printer SDK wrapper (ConnectPrinter, Start_Doc,
// Start_Page, PrintDeviceFont, End_Page, End_Doc, DisconnectPrinter). The printer is a device that
// is not here: the text of each document is gathered and, at End_Doc, written as one job to the
// receipt spool folder through the RawPrint stand-in. Control sequences (hex strings such as
// "1B40") are sent as their bytes.
using System;
using System.Globalization;
using System.Text;

public static class BXLAPI
{
    private const int AltoLinea = 24;
    private static string impresora;
    private static StringBuilder documento;

    public static bool ConnectPrinter(string nombreImpresora)
    {
        impresora = nombreImpresora;
        return !string.IsNullOrEmpty(nombreImpresora);
    }

    public static bool Start_Doc(string nombreDocumento)
    {
        if (impresora == null) return false;
        documento = new StringBuilder();
        return true;
    }

    public static void Start_Page() { }

    public static void End_Page() { }

    /// <summary>
    /// Prints text in a device font, or sends a control sequence when the font name is a hex string;
    /// answers the height, in dots, of what was printed.
    /// </summary>
    public static int PrintDeviceFont(int x, int y, string fuente, int rotacion, string texto)
    {
        if (documento == null) return 0;
        if (EsSecuencia(fuente))
        {
            for (int i = 0; i < fuente.Length; i += 2)
                documento.Append((char)byte.Parse(fuente.Substring(i, 2), NumberStyles.HexNumber));
            return 0;
        }
        if (fuente == "FontControl") return AltoLinea;
        documento.Append(texto);
        return AltoLinea * Math.Max(1, (texto ?? "").Split('\n').Length);
    }

    public static void End_Doc()
    {
        if (documento == null) return;
        RawPrint.RawPrinterHelper.SendStringToPrinter(impresora, documento.ToString());
        documento = null;
    }

    public static void DisconnectPrinter()
    {
        impresora = null;
        documento = null;
    }

    private static bool EsSecuencia(string fuente)
    {
        if (string.IsNullOrEmpty(fuente) || fuente.Length % 2 != 0) return false;
        foreach (char c in fuente)
            if (!Uri.IsHexDigit(c)) return false;
        return true;
    }
}
