/*
 * Sends a credit note to the DIAN service on a thread-pool task so the form stays responsive. It
 * then reports back on the UI thread: a refresh when the answer is "OK" or "CONTINGENCIA", and an
 * error dialog otherwise. The shared _dianService field is built here if empty, then replaced
 * inside the task.
 */
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Transmite la nota de crédito a la DIAN
        /// </summary>
        public void TransmitirNotaCredito(string numeroNotaCredito)
        {
            // This catch only sees failures while setting up the service, because the task below
            // is not awaited and handles its own errors.
            try
            {
                // Inicializar servicio DIAN si no existe
                if (_dianService == null)
                {
                    _dianService = new DIANCore.DIANService(null);
                    string rutaPDFs = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "PDFs");
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // Transmitir en background
                System.Threading.Tasks.Task.Run(async () =>
                {
                    // Any exception in the task ends in the error dialog below, including the one
                    // thrown for a rejected answer.
                    try
                    {
                        // Re-inicializar el servicio en el contexto asíncrono
                        _dianService = new DIANCore.DIANService(null);
                        string rutaPDFs = System.IO.Path.Combine(Application.StartupPath, "PDFs");
                        _dianService.ConfigurarRutaPDF(rutaPDFs);
                        var respuesta = await _dianService.TransmitirNotaCredito(numeroNotaCredito);

                        // Only these two answers count as success; any other string goes to the
                        // else branch.
                        if (respuesta == "OK" || respuesta == "CONTINGENCIA")
                        {
                            // The PDF folder comes from the RutaPDFs app setting, or from the
                            // startup "PDFs" folder when the setting is absent. A failure here is
                            // only written to the console and does not stop the refresh.
                            try
                            {
                                // Asegurar ruta de PDFs
                                string rutaPdfs = (System.Configuration.ConfigurationManager.AppSettings["RutaPDFs"]
                                                 ?? System.IO.Path.Combine(Application.StartupPath, "PDFs"));
                                _dianService.ConfigurarRutaPDF(rutaPdfs);
                            }
                            catch (Exception pdfEx)
                            {
                                System.Console.WriteLine($"Error generando PDF para nota de crédito: {pdfEx.Message}");
                            }

                            // Actualizar UI en el hilo principal
                            this.BeginInvoke(new Action(() =>
                            {
                                // BeginInvoke is used because this code runs on a pool thread, and
                                // WinForms controls must be touched on the UI thread.
                                this.Refresh();
                            }));
                        }
                        else
                        {
                            throw new Exception($"Error en la transmisión de la nota de crédito {numeroNotaCredito}: {respuesta}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Mostrar error en UI
                        this.BeginInvoke(new Action(() =>
                        {
                            // The error form is shown modally on the UI thread and disposed once
                            // it is closed.
                            using (var frm = new frmErrores(ex))
                            {
                                frm.BringToFront();
                                frm.ShowDialog();
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                using (var frm = new frmErrores(ex))
                {
                    frm.BringToFront();
                    frm.ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
