namespace SELRAZO
{
    using SELRAZO.Formularios;
    using SELRAZO.ReglasNegocio;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// Menu of the Rappi screens, opened from the main window's Rappi button (shown when the
    /// configuration value rappihabilitado is 1): orders, order report, schedules, store
    /// availability, sending the menu, webhooks and credentials.
    /// </summary>
    public partial class drarolorMenuRappi : DevExpress.XtraEditors.XtraForm
    {
        public drarolorMenuRappi()
        {
            InitializeComponent();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks the user's permission for the form, then shows it centred or brings the open one
        /// to the front, as the other menus do.
        /// </summary>
        private void Abrir(Form formulario)
        {
            try
            {
                if (formulario.Tag == null)
                    formulario.Tag = formulario.Name;
                if (!General.ValidarPermisosFormulario(formulario))
                    return;

                if (!General.ValidaFormAbierto(formulario))
                {
                    formulario.StartPosition = FormStartPosition.CenterScreen;
                    formulario.Show();
                }
                else
                {
                    formulario.BringToFront();
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        private void accOrdenes_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorOrdenesRappi());
        }

        private void accReportePedidos_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorReportePedidosRappi());
        }

        private void accHorarios_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorHorariosRappi());
        }

        private void accDisponibilidad_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorRappiDisponibilidad());
        }

        private void accWebhooks_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorWebhooksRappi());
        }

        private void accCredenciales_Click(object sender, EventArgs e)
        {
            Abrir(new drarolorCredencialesRappi());
        }

        /// <summary>
        /// Sends every product marked for Rappi as the store's menu, then reports the result that
        /// the sending left in RappiSincronizacion.
        /// </summary>
        private async void accEnviarMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("¿Desea enviar a Rappi el menú con todos los productos marcados para Rappi?", Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                Cursor = Cursors.WaitCursor;
                await clsRappiIntegration.ActualizarMenuCompletoRappi();
                Cursor = Cursors.Default;

                DataTable dt = AccesoDatos.clsAccesoDatos.EjecutarQryParameter(
                    "SELECT TOP 1 Exitoso, Respuesta FROM RappiSincronizacion WHERE IdReferencia = @idreferencia ORDER BY Id DESC",
                    new SqlParameter("@idreferencia", "MENU_COMPLETO"));
                if (dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["Exitoso"]))
                    MessageBox.Show("Menú enviado a Rappi.\n" + dt.Rows[0]["Respuesta"], Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("No se pudo enviar el menú a Rappi.\n" + (dt.Rows.Count > 0 ? dt.Rows[0]["Respuesta"] : ""), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }
    }
}
