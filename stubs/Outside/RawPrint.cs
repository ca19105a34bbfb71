// Stand-in for RawPrint (RawPrinterHelper), which sends text straight to a Windows printer
// queue. A receipt printer is a device that is not here, so each job is written as its own file
// to a spool folder: the appSettings key "carpetaimpresion" names it, and without it the folder
// is "spool" beside the program.
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Threading;

namespace RawPrint
{
    public class RawPrinterHelper
    {
        private static int trabajos;

        /// <summary>
        /// Writes the text, as the printer would receive it (one byte per character in the Windows
        /// code page), to a new file named after the printer and the time. Answers true when the job
        /// was written and false when it could not be, as the printer call did.
        /// </summary>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            try
            {
                string carpeta = CarpetaImpresion();
                Directory.CreateDirectory(carpeta);

                string impresora = string.IsNullOrEmpty(szPrinterName) ? "predeterminada" : szPrinterName;
                foreach (char c in Path.GetInvalidFileNameChars())
                    impresora = impresora.Replace(c, '_');

                string archivo = Path.Combine(carpeta, string.Format("{0:yyyyMMdd-HHmmss-fff}-{1:D4}-{2}.prn",
                    DateTime.Now, Interlocked.Increment(ref trabajos) % 10000, impresora));
                File.WriteAllBytes(archivo, CodigoPagina().GetBytes(szString ?? ""));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string CarpetaImpresion()
        {
            string carpeta = ConfigurationManager.AppSettings["carpetaimpresion"];
            if (string.IsNullOrEmpty(carpeta)) carpeta = "spool";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, carpeta);
        }

        private static Encoding CodigoPagina()
        {
            try
            {
                return Encoding.GetEncoding(1252);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding("iso-8859-1");
            }
        }
    }
}
