/*
 * Builds the cash closing text for the given closing number, picks a printer, pads the text with
 * trailing filler lines and prints it in 9-point Consolas with margins of 1. Any exception is
 * shown in an error dialog instead of reaching the caller.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using SELRAZO.Formularios;
using SELRAZO;
using PdfiumViewer;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        public static void ImprimirCierreCajaTexto(string strNumero, string strNombreImpresora, Boolean incluirproductosvendidos)
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            PC.PCPrint printdocument = new PC.PCPrint();


            try
            {
                DevExpress.XtraEditors.MemoEdit memTextoCierreCaja = new DevExpress.XtraEditors.MemoEdit();

                // The stored setting is passed on together with the caller's flag, and the text
                // generator decides how the two combine.
                string ocultarproductosvendidos = clsConfiguracion.SeleccionarValor("ocultarproductosvendidosencierre");
                memTextoCierreCaja.Text = GenerarTextoCierreCaja(strNumero, incluirproductosvendidos, ocultarproductosvendidos);

                //seleccion de impresora
                if (strNombreImpresora != "")
                    printdocument.PrinterSettings.PrinterName = strNombreImpresora;
                else
                {   //imnpresora de facturacion
                    // An empty printer name from the caller falls back to the logged-in user's
                    // printer; if that is also empty, the print document keeps the printer it
                    // already had.
                    string strImpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                    if (strImpresora != "")
                    {
                        printdocument.PrinterSettings.PrinterName = strImpresora;
                    }
                }

                // One filler line, made of spaces around control character 29, is appended per
                // count returned for the chosen printer. A count of 3 adds three lines, and zero
                // or a negative count adds none.
                int cantlineas = clsImpresoras.cantidadlineas(printdocument.PrinterSettings.PrinterName);
                for (int f = 1; f <= cantlineas; f++)
                {
                    memTextoCierreCaja.Text += "  " + Convert.ToChar(29).ToString() + " " + Environment.NewLine;
                }

                printdocument.PrinterFont = new System.Drawing.Font("Consolas",9);
                printdocument.TextToPrint = memTextoCierreCaja.Text;
                printdocument.OriginAtMargins = false;
                printdocument.DefaultPageSettings.Margins.Left = 1;
                printdocument.DefaultPageSettings.Margins.Right = 1;
                printdocument.DefaultPageSettings.Margins.Top = 1;
                printdocument.DefaultPageSettings.Margins.Bottom = 1;
                printdocument.Print();
                printdocument.Dispose();
                memTextoCierreCaja.Dispose();

            }
            catch (Exception ex)
            {
                // The dialog is modal, so the method returns normally only after the user closes
                // it.
                SELRAZO.Formularios.frmErrores frmshowerror = new SELRAZO.Formularios.frmErrores(ex);
                frmshowerror.BringToFront();
                frmshowerror.ShowDialog();
                frmshowerror.Dispose();
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open) sqlConn.Close();
                da.Dispose();
                sqlConn.Dispose();
            }
        }
    }
}
