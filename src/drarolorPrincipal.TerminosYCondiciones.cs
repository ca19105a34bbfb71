/*
 * Part of the main ribbon form that handles the terms and conditions. It downloads the terms PDF
 * from a configured URL into a temp folder so it can be read, and it locks or unlocks the form's
 * controls while the terms are unsigned. It also shows the terms dialog on the UI thread and
 * disposes the designer components. The lock and unlock methods mirror each other over the same
 * controls. Unlocking rebuilds the window title and greeting from login data rather than restoring
 * saved values.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.Clases;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using System;
using System.Net.Http;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace SELRAZO {
    public partial class drarolorPrincipal : DevExpress.XtraBars.Ribbon.RibbonForm {
    
        /// <summary>
        /// Descarga el PDF solo para lectura sin marcarlo como aceptado
        /// </summary>
        private async System.Threading.Tasks.Task<string> DescargarTerminosParaLectura() {
            // Any failure here is logged and turned into a null return, including network errors,
            // timeouts and file write errors, so callers must treat null as "no PDF available".
            try {
                // A new HttpClient is created for each call and disposed when the using block
                // ends.
                using (var client = new HttpClient()) {
                    // When the 30-second limit is exceeded, GetAsync throws TaskCanceledException,
                    // which the outer catch turns into null.
                    client.Timeout = TimeSpan.FromSeconds(30);
                    // The address is the "urlterminos" appSettings value with
                    // "/api/obtener-terminos" appended, so the configured value should be a base
                    // address without a trailing slash.
                    string url = System.Configuration.ConfigurationManager.AppSettings["urlterminos"] + "/api/obtener-terminos";
                    var response = await client.GetAsync(url);
                    
                    // A non-2xx status skips the body entirely and falls through to logging the
                    // status code and returning null.
                    if (response.IsSuccessStatusCode) {
                        var bytes = await response.Content.ReadAsByteArrayAsync();
                        
                        // Guardar temporalmente
                        string carpetaTemp = Path.Combine(Path.GetTempPath(), "SELRAZO_Terminos_Lectura");
                        // CreateDirectory has no effect when the folder already exists, so it can
                        // run on every download.
                        Directory.CreateDirectory(carpetaTemp);
                        
                        // The 14-digit yyyyMMddHHmmss stamp only resolves to the second, so two
                        // downloads in the same second get the same name and the second write
                        // replaces the first.
                        string rutaPDF = Path.Combine(carpetaTemp, $"Terminos_Lectura_{DateTime.Now:yyyyMMddHHmmss}.pdf");
                        // This method does not delete the files; they stay in the temp folder.
                        File.WriteAllBytes(rutaPDF, bytes);
                        
                        LogToFile($"PDF descargado para lectura: {rutaPDF}");
                        return rutaPDF;
                    }
                    
                    LogToFile($"Error descargando PDF para lectura: HTTP {response.StatusCode}");
                    return null;
                }
            }
            catch (Exception ex) {
                LogToFile($"Excepción descargando PDF para lectura: {ex.Message}");
                return null;
            }
        }
        
        /// <summary>
        /// Bloquea los elementos del sistema mientras los términos no estén firmados
        /// </summary>
        private void BloquearSistemaCompletamente() {
            // The outer try only catches steps without their own guard; each control search has an
            // empty catch so that one failing search does not stop the rest.
            try {
                LogToFile("🔒 BLOQUEANDO SISTEMA - Términos y condiciones no firmados");
                
                // Deshabilitar ribbon control completo
                try {
                    // Only the form's top-level controls are searched, not nested ones, and the
                    // break disables just the first RibbonControl found.
                    foreach (Control control in this.Controls) {
                        if (control is DevExpress.XtraBars.Ribbon.RibbonControl) {
                            control.Enabled = false;
                            break;
                        }
                    }
                } catch { }
                
                // Deshabilitar navigation frame
                try {
                    foreach (Control control in this.Controls) {
                        // The "navigation" match is case-sensitive, unlike the logo search below,
                        // which lowercases the name first.
                        if (control.Name.Contains("navigation") || control is DevExpress.XtraBars.Navigation.NavigationFrame) {
                            control.Enabled = false;
                        }
                    }
                } catch { }
                
                // Deshabilitar todos los nav buttons
                tnvcTPV.Enabled = false;
                tnvcInformes.Enabled = false;
                tnvcCubos.Enabled = false;
                tnvcConfiguracion.Enabled = false;
                tnvcMaestros.Enabled = false;
                tnvcInventario.Enabled = false;
                tnvcAdministrativo.Enabled = false;
                tnvcLicencia.Enabled = false;
                tnvcRappi.Enabled = false;
                
                // Deshabilitar radiales si existen
                try {
                    foreach (Control control in this.Controls) {
                        // Matches top-level controls whose name contains lowercase "radial"; case
                        // matters here.
                        if (control.Name.Contains("radial")) {
                            control.Enabled = false;
                        }
                    }
                } catch { }
                
                // Cambiar título de ventana para indicar bloqueo
                this.Text = "🚫 SELRAZO SISTEMAS - ACCESO BLOQUEADO - TÉRMINOS Y CONDICIONES REQUERIDOS";
                
                // Cambiar color del logo a gris
                try {
                    foreach (Control control in this.Controls) {
                        // The name is compared in lowercase, so "PanelLogo" and "panellogo" both
                        // match; only the first match is greyed.
                        if (control.Name.ToLower().Contains("panel") && control.Name.ToLower().Contains("logo")) {
                            control.BackColor = System.Drawing.Color.LightGray;
                            break;
                        }
                    }
                } catch { }
                
                // Cambiar mensaje de bienvenida
                lblBienvenido.Text = "🚫 SISTEMA BLOQUEADO";
                lblBienvenido.ForeColor = System.Drawing.Color.Red;
                
                LogToFile("Sistema completamente bloqueado - Esperando firma de términos");
            }
            catch (Exception ex) {
                LogToFile($"Error bloqueando sistema: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Desbloquea todos los elementos del sistema una vez firmados los términos
        /// </summary>
        private void DesbloquearSistema() {
            // Each step must stay in line with its counterpart in BloquearSistemaCompletamente, or
            // something disabled there stays disabled.
            try {
                LogToFile("🔓 DESBLOQUEANDO SISTEMA - Términos firmados exitosamente");
                
                // Habilitar ribbon control completo
                try {
                    foreach (Control control in this.Controls) {
                        if (control is DevExpress.XtraBars.Ribbon.RibbonControl) {
                            control.Enabled = true;
                            break;
                        }
                    }
                } catch { }
                
                // Habilitar navigation frame
                try {
                    foreach (Control control in this.Controls) {
                        if (control.Name.Contains("navigation") || control is DevExpress.XtraBars.Navigation.NavigationFrame) {
                            control.Enabled = true;
                        }
                    }
                } catch { }
                
                // Habilitar todos los nav buttons
                tnvcTPV.Enabled = true;
                tnvcInformes.Enabled = true;
                tnvcCubos.Enabled = true;
                tnvcConfiguracion.Enabled = true;
                tnvcMaestros.Enabled = true;
                tnvcInventario.Enabled = true;
                tnvcAdministrativo.Enabled = true;
                tnvcLicencia.Enabled = true;
                tnvcRappi.Enabled = true;
                
                // Habilitar radiales si existen
                try {
                    foreach (Control control in this.Controls) {
                        if (control.Name.Contains("radial")) {
                            control.Enabled = true;
                        }
                    }
                } catch { }
                
                // Restaurar título de ventana
                this.Text = "SELRAZO-" + drarolorLogin.Tipo_TPV_DESCRIPCION;
                
                // Restaurar color del logo
                try {
                    foreach (Control control in this.Controls) {
                        if (control.Name.ToLower().Contains("panel") && control.Name.ToLower().Contains("logo")) {
                            // Set to Transparent regardless of the logo panel's color before it
                            // was greyed.
                            control.BackColor = System.Drawing.Color.Transparent;
                            break;
                        }
                    }
                } catch { }
                
                // Restaurar mensaje de bienvenida
                lblBienvenido.Text = "Bienvenido " + clsUsuario.descripcionusuario(drarolorLogin.IdUsuario);
                lblBienvenido.ForeColor = System.Drawing.SystemColors.ControlText;
                
                LogToFile("✅ Sistema desbloqueado exitosamente");
            }
            catch (Exception ex) {
                LogToFile($"Error desbloqueando sistema: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Muestra los términos y condiciones obligatorios en el hilo de la interfaz
        /// </summary>
        private async System.Threading.Tasks.Task<DialogResult> MostrarTerminosObligatoriosAsync() {
            try {
                LogToFile("Iniciando proceso obligatorio de términos y condiciones");
                
                // Task.Run moves to a pool thread, and Invoke then runs the dialog call back on
                // the UI thread, blocking that pool thread until the call returns.
                var resultadoFinal = await System.Threading.Tasks.Task.Run(() => {
                    // Both branches of the delegate overwrite this Cancel default.
                    DialogResult resultado = DialogResult.Cancel;
                    
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
                        try {
                            // The result becomes OK whenever this call returns without throwing;
                            // nothing the dialog decided is inspected here.
                            gestorTerminos.MostrarTerminosManualmente(this);
                            resultado = DialogResult.OK;
                        }
                        catch (Exception ex) {
                            LogToFile($"Error en proceso de términos: {ex.Message}");
                            resultado = DialogResult.Abort;
                        }
                    }));
                    
                    return resultado;
                });
                
                return resultadoFinal;
            }
            catch (Exception ex) {
                // An exception from Invoke itself travels through Task.Run to the await and ends
                // up here as Abort, as in the case of a form whose handle is gone.
                LogToFile($"Error en MostrarTerminosObligatoriosAsync: {ex.Message}");
                return DialogResult.Abort;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on explicit disposal, and base.Dispose runs
            // in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
