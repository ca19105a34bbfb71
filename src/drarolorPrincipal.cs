using System;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.Clases;
using SELRAZO.Formularios;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;  
using System.Threading;

namespace SELRAZO
{
    public partial class drarolorPrincipal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void bbAperturaCaja_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.radialMenu1.HidePopup();
            drarolorCajaApertura lfCajaApertura = new drarolorCajaApertura();
            if (General.ValidarPermisosFormulario(lfCajaApertura) == false)
            {
                lfCajaApertura.Dispose();
                return;
            }
            // The opening form is shown only when General.ValidaFormAbierto returns false;
            // otherwise it is only brought to the front and never shown or disposed here.
            if (General.ValidaFormAbierto(lfCajaApertura) == false)
            {
                lfCajaApertura.BringToFront();
                lfCajaApertura.StartPosition = FormStartPosition.CenterScreen;
                lfCajaApertura.Show();
            }
            else
                lfCajaApertura.BringToFront();
           
        }
        private void bbCerrarCaja_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
          
            this.radialMenu1.HidePopup();
            drarolorMensajeConfirmar lfMensajeCierre = new drarolorMensajeConfirmar("¿Está seguro de hacer el cierre de caja?");
            lfMensajeCierre.StartPosition = FormStartPosition.CenterScreen;
            lfMensajeCierre.BringToFront();
            lfMensajeCierre.ShowDialog();
            if (lfMensajeCierre.Respuesta == "NO")
            {
                lfMensajeCierre.Close();
                return;
            }
            else
            {
                lfMensajeCierre.Close();

                // Only the ALMA, TEXT and FPOS terminal types get the extra bag-registration
                // prompt; any other value goes straight to the closing form.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "ALMA":
                    case "TEXT":
                    case "FPOS":
                        drarolorMensajeConfirmar lfMensajeCierrePOS = new drarolorMensajeConfirmar("¿Señor usuario recuerde registrar las bolsas, desea continuar?");
                        lfMensajeCierrePOS.StartPosition = FormStartPosition.CenterScreen;
                        lfMensajeCierrePOS.BringToFront();
                        lfMensajeCierrePOS.ShowDialog();
                        // Answering "NO" to either prompt cancels the close before the closing
                        // form's permission check runs.
                        if (lfMensajeCierrePOS.Respuesta == "NO")
                        {
                            lfMensajeCierrePOS.Close();
                            return;
                        }
                        else
                            lfMensajeCierrePOS.Close();
                        break;
                }

                // Permission is checked after both confirmations, so a user without rights still
                // answers the prompts before being refused.
                drarolorCajaCierre lfCajaCierre = new drarolorCajaCierre();
                if (General.ValidarPermisosFormulario(lfCajaCierre) == false)
                {
                    lfCajaCierre.Dispose();
                    return;
                }
                if (General.ValidaFormAbierto(lfCajaCierre) == false)
                {
                    lfCajaCierre.StartPosition = FormStartPosition.CenterScreen;
                    lfCajaCierre.BringToFront();
                    lfCajaCierre.Show();
                    // Show is non-modal, so Close runs right after the form is shown on this path.
                    lfCajaCierre.Close();
                }
            }
        }

        private void bbDesbloquearMesas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.radialMenu1.HidePopup();
            // If the current user may not unlock tables, a second login is requested and that
            // user's rights decide instead.
            if (clsUsuario.PuedeDesbloquearMesas(drarolorLogin.IdUsuario) == false)
            {
                MessageBox.Show("El administrador no le ha otorgado permisos para desbloquear mesas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                drarolorLogin2 lfLogin2 = new drarolorLogin2();
                lfLogin2.BringToFront();
                lfLogin2.StartPosition = FormStartPosition.CenterScreen;
                lfLogin2.ShowDialog();
                // An empty user or password from the second login, such as when the dialog is
                // cancelled, ends the handler without unlocking anything.
                if (string.IsNullOrEmpty(lfLogin2.IdUsuario)) { return; }
                if (string.IsNullOrEmpty(lfLogin2.ClaveUsuario)) { return; }
                if (clsUsuario.PuedeDesbloquearMesas(lfLogin2.IdUsuario) == false)
                {
                    MessageBox.Show("El Usuario ingresado no tiene permisos para desbloquear mesas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                
            }

            drarolorLiberarMesas lfMesa = new drarolorLiberarMesas();
            lfMesa.StartPosition = FormStartPosition.CenterScreen;
            lfMesa.BringToFront();            
            // ShowDialog blocks until the unlock form closes, so disposing it on the next line is
            // done only after the user finishes.
            lfMesa.ShowDialog();
            lfMesa.Dispose();            
        }

        /// <summary>
        /// Each tick starts two new background threads and runs the monthly license check on the UI
        /// thread.
        /// </summary>
        private void tmValidaLicencia_Tick(object sender, EventArgs e)
        {
            ThreadStart tsValidarRece = new ThreadStart(General.ValidarEmpresa);
            Thread thBValidarRece = new Thread(tsValidarRece);
            thBValidarRece.Start();

            ThreadStart tsValidarMenApe = new ThreadStart(General.ValidaLicenciaMensualActiva);
            Thread thBValidarMenApe = new Thread(tsValidarMenApe);
            thBValidarMenApe.Start();

            string lsLicenciaVencida = General.ValidaLicenciaMensual();
            // A result of "F" ends the application; any other value leaves it running.
            if (lsLicenciaVencida == "F")
                Invoke(new MethodInvoker
                   (() =>
                   {
                       Application.Exit();
                   })
               );
        }

        private void drarolorPrincipal_KeyDown(object sender, KeyEventArgs e)
        {
            Keys lfKey = e.KeyData;
            switch (lfKey)
            {
                // F12 opens a new reference-detail form each time it is pressed; only this key is
                // handled.
                case Keys.F12:
                    drarolorDetalleReferencia lfDetReferncia = new drarolorDetalleReferencia();
                    lfDetReferncia.BringToFront();
                    lfDetReferncia.StartPosition = FormStartPosition.CenterScreen;
                    lfDetReferncia.Show();
                    break;
            }
        }

        private void lblFecha_Click(object sender, EventArgs e)
        {

        }

        private void hyperlinkLicencia_Click(object sender, EventArgs e)
        {
            // Only errors raised while creating or showing the license report are caught and shown
            // in the error form.
            try
            {
                drarolorReportLicencia lfLicenciaDetalle = new drarolorReportLicencia();
                lfLicenciaDetalle.StartPosition = FormStartPosition.CenterScreen;
                lfLicenciaDetalle.BringToFront();
                lfLicenciaDetalle.Show() ;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                // Passing this as owner keeps the error dialog modal over the main window.
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
