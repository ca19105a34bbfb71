/*
 * On load, the form fetches the lines of the order number kept from the constructor. It fills each
 * line's Tiempo column with the time elapsed since its send time and binds the table to the grid.
 * Any failure during the fetch, the loop or the column setup goes to the error dialog instead of
 * the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the lines of an order with the time each one was sent to the kitchen and how long
    /// ago that was (hours:minutes). Lines not yet sent show no time.
    /// </summary>
    public partial class drarolorTiempoEnvioComanda : Form
    {
        string Numero = "";

        public drarolorTiempoEnvioComanda(string pNumero)
        {
            InitializeComponent();
            Numero = pNumero;
            Text = "Tiempo de envío de comandas: " + pNumero;
        }

        private void drarolorTiempoEnvioComanda_Load(object sender, EventArgs e)
        {
            DataTable dtDetalle = new DataTable();
            try
            {
                dtDetalle = clsFacturacion.SeleccionarDetalleTiempoEnvioComandaPOS(Numero);
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    DateTime fechaEnvio;
                    // The send time is read back as text and parsed in the current culture. A null
                    // or unparsable value makes TryParse fail, so that line gets an empty Tiempo.
                    if (DateTime.TryParse(dtDetalle.Rows[i]["FechaEnvio"].ToString(), out fechaEnvio))
                    {
                        TimeSpan tiempo = DateTime.Now - fechaEnvio;
                        // Hours are the whole elapsed hours, not the hour-of-day part, so they can
                        // exceed 24. For example, 26 h 5 min shows as 26:05. The table must
                        // already have a Tiempo column.
                        dtDetalle.Rows[i]["Tiempo"] = ((int)tiempo.TotalHours).ToString("00") + ":" + tiempo.Minutes.ToString("00");
                    }
                    else
                        dtDetalle.Rows[i]["Tiempo"] = "";
                }
                grdDetalle.DataSource = dtDetalle;
                // Grid columns exist only after binding, so these settings must follow the
                // DataSource assignment. A missing column name makes them throw.
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["FechaEnvio"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["FechaEnvio"].DisplayFormat.FormatString = "dd-MM-yyyy HH:mm";
            }
            catch (Exception ex)
            {
                // The error dialog is modal over this form and is disposed as soon as it closes.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
