/*
 * Runs when the main window loads. It fills the status captions, decides the point-of-sale type
 * and styles the window to match, then checks the license and the acceptance of terms before
 * anything else starts. The method is an async void event handler, so each await resumes on the UI
 * thread, and every Application.Exit is followed by a return so the rest of the load stops. Only
 * when both checks pass does it start five worker threads and apply the caption, icon and menu
 * changes for the chosen type. It ends by applying the contingency restrictions and calling the
 * configuration and notification setup.
 */
using DevExpress.XtraBars;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace SELRAZO
{
    public partial class drarolorPrincipal
    {
        private async void drarolorPrincipal_Load_1(object sender, EventArgs e)
        {
            string nombreConexion = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"].ToString();
            btUsuario.Caption = "Usuario actual : " + drarolorLogin.IdUsuario;
            btmodulo.Caption = "Módulo Administrativo";
            this.WindowState = FormWindowState.Maximized;

            // This welcome text is overwritten by the progress messages further down, and is set
            // again once validation succeeds.
            lblBienvenido.Text = "Bienvenido " + SELRAZO.ReglasNegocio.clsUsuario.descripcionusuario(drarolorLogin.IdUsuario);
            lblFecha.Text = DateTime.Now.ToString("dddd, dd MMMM yyyy");
            lblHora.Text = DateTime.Now.ToString("h:mm tt");
            btnit.Caption = "Nit: " + SELRAZO.ReglasNegocio.clsEmpresas.nit();
            btrazonsocial.Caption = "Empresa : " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();

            // If no type is detected, the type falls back to "REST". Both switches below read
            // drarolorLogin.Tipo_TPV, so it must be set before they run.
            string tipoAuto = ObtenerTipoTPVConPrioridad();
            if (string.IsNullOrEmpty(tipoAuto)) drarolorLogin.Tipo_TPV = "REST";
            else drarolorLogin.Tipo_TPV = tipoAuto;

            // Holds the application's base directory, which ends with a separator, so the file
            // names below are joined to it directly, e.g. the base directory plus
            // "FondoRestaurante.jpg".
            string _correoPrueba = AppDomain.CurrentDomain.BaseDirectory;

            // The navigation tile is shown only when the configuration value is exactly "1". Any
            // other value leaves it at its designer setting.
            if (SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("rappihabilitado") == "1")
            {
                tnvcRappi.Visible = true;
            }

            // Chooses the logo panel background by type, checking that the file exists first so a
            // missing image never throws. Types with no case here, such as "TEXT" or "INMO", keep
            // the designer background.
            switch (drarolorLogin.Tipo_TPV)
            {
                case "REST":
                case "DOMI":
                    if (File.Exists(_correoPrueba + "FondoRestaurante.jpg"))
                        this.panelLogo.BackgroundImage = Image.FromFile(_correoPrueba + "FondoRestaurante.jpg");
                    break;
                case "ALMA":
                case "FPOS":
                    if (File.Exists(_correoPrueba + "FondoRemate.jpg"))
                        this.panelLogo.BackgroundImage = Image.FromFile(_correoPrueba + "FondoRemate.jpg");
                    break;
                case "PELQ":
                    if (File.Exists(_correoPrueba + "FondoPeluqueria.jpg"))
                        this.panelLogo.BackgroundImage = Image.FromFile(_correoPrueba + "FondoPeluqueria.jpg");
                    break;
            }

            // VALIDACION VPS Y TÉRMINOS Y CONDICIONES
            try
            {
                lblBienvenido.Text = "Validando licencia...";
                // DoEvents lets the label repaint before the awaited call, so the user sees the
                // progress text.
                Application.DoEvents();

                validadorVPS = new ReglasNegocio.clsValidacionEmpresaVPS();
                gestorTerminos = new SELRAZO.ReglasNegocio.clsTerminosYCondicionesSelrazo();

                // A false result means the company failed the license check. The application then
                // exits without checking terms or starting any worker thread.
                bool empresaValidaSinIVA = await validadorVPS.ValidarEmpresaAlIniciar();

                bool aceptarLicenciaSinIVA = empresaValidaSinIVA;

                if (!aceptarLicenciaSinIVA)
                {
                    // Application.Exit only asks the message loop to close and then returns, so
                    // the return on the next line is what stops the rest of the load.
                    Application.Exit();
                    return;
                }

                lblBienvenido.Text = "Verificando términos y condiciones...";
                Application.DoEvents();

                bool terminosAceptados = await gestorTerminos.VerificarAceptacionTerminosAsync();

                if (!terminosAceptados)
                {
                    string nit = SELRAZO.ReglasNegocio.clsEmpresas.nit();
                    string nombreComercial = SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();

                    LogToFile($"ACCESO DENEGADO - Términos no aceptados para NIT: {nit}, Nombre Comercial: {nombreComercial}");
                    // The system is locked before the dialogs appear, and DesbloquearSistema runs
                    // only after a confirmed acceptance.
                    BloquearSistemaCompletamente();

                    MessageBox.Show(
                        "ACCESO RESTRINGIDO\n\n" +
                        $"El establecimiento '{nombreComercial}' con NIT {nit} debe aceptar " +
                        "los términos y condiciones de SELRAZO Sistemas para poder utilizar el software.\n\n" +
                        "ACCION REQUERIDA:\n" +
                        "• Debe leer y aceptar los términos y condiciones\n" +
                        "• Cada establecimiento debe aceptar de forma individual\n" +
                        "• Este proceso es obligatorio y no puede omitirse\n\n" +
                        "El sistema iniciará el proceso de aceptación automáticamente.",
                        "Términos y Condiciones Requeridos",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    // MÁXIMO 3 INTENTOS
                    bool aceptacionExitosa = false;
                    // Up to three attempts are made. A result of OK ends the loop with acceptance.
                    // Any other dialog result exits at once. Only an exception moves on to the
                    // next attempt, and only if the user answers Yes to the retry question.
                    for (int intento = 1; intento <= 3 && !aceptacionExitosa; intento++)
                    {
                        try
                        {
                            LogToFile($"Intento #{intento} de aceptación de términos");

                            // The awaited result decides the outcome. The modal has to return
                            // DialogResult.OK for the terms to count as accepted.
                            var resultadoModal = await MostrarTerminosObligatoriosAsync();

                            if (resultadoModal == DialogResult.OK)
                            {
                                LogToFile("Términos aceptados y verificados - Sistema desbloqueado");
                                aceptacionExitosa = true;
                            }
                            else
                            {
                                LogToFile("Proceso de términos cancelado o con error");
                                Application.Exit();
                                return;
                            }

                            if (!aceptacionExitosa)
                            {
                                LogToFile($"Intento {intento} no exitoso - Aceptación no verificada");
                                if (intento < 3)
                                {
                                    MessageBox.Show(
                                        "ACEPTACION NO DETECTADA\n\n" +
                                        "El sistema no ha detectado la aceptación de términos y condiciones.\n\n" +
                                        "Esto puede deberse a:\n" +
                                        "• Problemas de conexión al servidor\n" +
                                        "• El proceso no se completó correctamente\n\n" +
                                        $"Intento {intento} de 3\n\n" +
                                        "Se intentará nuevamente...",
                                        "Verificación de Aceptación",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogToFile($"Error en intento #{intento} de términos: {ex.Message}");
                            // Example: an exception on attempt 2 shows "Intento 2/3". Yes loops to
                            // attempt 3, and No closes the application.
                            var reintentarModal = MessageBox.Show(
                                $"Error durante el proceso de aceptación (Intento {intento}/3):\n{ex.Message}\n\n" +
                                "¿Desea intentar nuevamente?",
                                "Error en Proceso de Aceptación",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Error);

                            if (reintentarModal == DialogResult.No)
                            {
                                Application.Exit();
                                return;
                            }
                        }
                    }

                    // VALIDACIÓN FINAL TRAS 3 INTENTOS
                    if (!aceptacionExitosa)
                    {
                        // This is reached after three attempts that each ended in an exception and
                        // were each followed by Yes. The application then shows the final error
                        // and exits.
                        LogToFile($"FALLO FINAL: No se pudo completar aceptación después de {3} intentos");
                        MessageBox.Show(
                            "NO SE PUDO COMPLETAR LA ACEPTACION\n\n" +
                            $"Después de {3} intentos, no se ha podido verificar " +
                            "la aceptación de los términos y condiciones.\n\n" +
                            "Posibles causas:\n" +
                            "• Problemas de conectividad al servidor\n" +
                            "• Problemas técnicos temporales\n\n" +
                            "Por favor:\n" +
                            "• Verifique su conexión a internet\n" +
                            "• Intente nuevamente en unos minutos\n" +
                            "• Contacte soporte técnico si persiste\n\n" +
                            "La aplicación se cerrará.",
                            "Error Crítico - Aceptación No Verificada",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        Application.Exit();
                        return;
                    }

                    // Unlocking happens here, only after the loop has confirmed acceptance.
                    DesbloquearSistema();
                    LogToFile($"Términos aceptados exitosamente - Sistema desbloqueado para {nit} - {nombreComercial}");
                }
                else
                {
                    // Terms were already accepted, so the access is only logged and no dialog is
                    // shown.
                    string nit = SELRAZO.ReglasNegocio.clsEmpresas.nit();
                    string nombreComercial = SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();
                    LogToFile($"Términos ya aceptados - Acceso autorizado para {nit} - {nombreComercial}");
                }

                // Restores the welcome text that the progress messages replaced.
                lblBienvenido.Text = "Bienvenido " + SELRAZO.ReglasNegocio.clsUsuario.descripcionusuario(drarolorLogin.IdUsuario);
                LogToFile("Validación VPS y términos completada - Sistema listo");
            }
            catch (Exception ex)
            {
                // Catches any exception from the license check, the terms check, or the code
                // outside the retry loop. Any such failure closes the application.
                LogToFile($"Error en validación VPS o términos: {ex.Message}");
                MessageBox.Show("Error al validar la licencia o términos y condiciones.\n\nVerifique su conexión a internet y contacte soporte si el problema persiste.\n\ninfo@soporte.example\n(+57) 555 010 0001\n(+57) 555 010 0002\n\n", "Error de Validación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // SERVICIOS EN SEGUNDO PLANO
            System.Threading.ThreadStart ribiProc = new System.Threading.ThreadStart(wsribi);
            // The worker threads start only after validation has passed. Each runs its method at
            // the same time as the UI thread, and none is joined or waited on.
            System.Threading.Thread miRibi = new System.Threading.Thread(ribiProc);
            miRibi.Start();

            System.Threading.ThreadStart campos = new System.Threading.ThreadStart(CrearCamposBD);
            System.Threading.Thread miCampos = new System.Threading.Thread(campos);
            miCampos.Start();

            System.Threading.ThreadStart EjecutarQueryPrincipal = new System.Threading.ThreadStart(EjecutarQuery);
            System.Threading.Thread miEjecutarQueryPrincipal = new System.Threading.Thread(EjecutarQueryPrincipal);
            miEjecutarQueryPrincipal.Start();

            System.Threading.ThreadStart EjecutarQueryTablaPrincipal = new System.Threading.ThreadStart(EjecutarQueryTabla);
            System.Threading.Thread miEjecutarQueryTablaPrincipal = new System.Threading.Thread(EjecutarQueryTablaPrincipal);
            miEjecutarQueryTablaPrincipal.Start();

            System.Threading.ThreadStart tReporteMensual = new System.Threading.ThreadStart(GenerarReporteMensual);
            System.Threading.Thread tImportarProductosComanda = new System.Threading.Thread(tReporteMensual);
            tImportarProductosComanda.Start();


            // Sets the tables button caption and icon and the type description for each type.
            // "CARN" sets only the description. "REST" has no case, so the button keeps its
            // designer caption and the description is not set here.
            switch (drarolorLogin.Tipo_TPV)
            {
                case "PELQ":
                    bbMesas.Caption = "Puestos";
                    bbMesas.Glyph = SELRAZO.Properties.Resources.SillaPeluquero;
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "PELUQUERIA";
                    break;
                case "DOMI":
                    bbMesas.Caption = "Facturar";
                    bbMesas.Glyph = SELRAZO.Properties.Resources.EditDataSource_32x32;
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "DOMICILIO";
                    break;
                case "ALMA":
                case "TEXT":
                    bbMesas.Caption = "Facturar";
                    bbMesas.Glyph = SELRAZO.Properties.Resources.EditDataSource_32x32;
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "ALMACEN, TEXTIL";
                    break;
                case "FPOS":
                    bbMesas.Caption = "Facturar";
                    bbMesas.Glyph = SELRAZO.Properties.Resources.EditDataSource_32x32;
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "FACTURACIÓN POS";
                    break;
                case "CARN":
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "CARNICERIA";
                    break;
                case "INMO":
                    bbMesas.Caption = "Facturar";
                    bbMesas.Glyph = SELRAZO.Properties.Resources.EditDataSource_32x32;
                    drarolorLogin.Tipo_TPV_DESCRIPCION = "INMOBILIARIA";
                    // Real-estate mode hides the unlock-tables button and the inventory tile,
                    // since there are no tables to manage.
                    bbDesbloquearMesas.Visibility = BarItemVisibility.Never;
                    tnvcInventario.Visible = false;
                    break;
            }

            // The window title uses the description set in the switch above.
            this.Text = "SELRAZO-" + drarolorLogin.Tipo_TPV_DESCRIPCION;

            // AppSettings returns null for a missing key. The emptiness check keeps ToString from
            // running on null.
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["contingenciaactiva"]))
            {
                if (System.Configuration.ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                {
                    // In contingency mode the inventory, cubes and administrative tiles are
                    // disabled and greyed out. Other tiles stay usable.
                    this.tnvcInventario.Enabled = false;
                    this.tnvcInventario.Appearance.ForeColor = System.Drawing.Color.Gray;

                    this.tnvcCubos.Enabled = false;
                    this.tnvcCubos.Appearance.ForeColor = System.Drawing.Color.Gray;

                    this.tnvcAdministrativo.Enabled = false;
                    this.tnvcAdministrativo.Appearance.ForeColor = System.Drawing.Color.Gray;
                }
            }

            // These calls run last, after validation and type setup have finished, and only when
            // the load was not ended by an earlier exit.
            ValidarConfiguracion();
            IniciarNotificacionesRappi();
        }
    }
}
