using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the register's orders on hold (tickets not yet invoiced) between two days. Opening
    /// one shows the sales screen of the terminal type with that order loaded; "Nueva" opens the
    /// screen with a new order. This window closes once a screen is opened.
    /// </summary>
    public partial class drarolorFacturasEnEsperas : Form
    {
        string IdCaja = "";

        public drarolorFacturasEnEsperas(string pIdCaja)
        {
            InitializeComponent();
            IdCaja = pIdCaja;
        }

        private void drarolorFacturasEnEsperas_Load(object sender, EventArgs e)
        {
            dtmDesde.DateTime = DateTime.Now;
            dtmHasta.DateTime = DateTime.Now;
            Consultar();
        }

        private void Consultar()
        {
            try
            {
                grdFacturas.DataSource = clsFacturacion.SeleccionarFacturasEnEspera(dtmDesde.DateTime, dtmHasta.DateTime, IdCaja);
                vwFacturas.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["Total"].DisplayFormat.FormatString = "c0";
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Opens the sales screen of the terminal type: ALMA and TEXT use the textile screen,
        /// every other type the counter screen. An empty number opens a new order.
        /// </summary>
        private void AbrirFacturacion(string pnumero, string pmesa)
        {
            switch (drarolorLogin.Tipo_TPV)
            {
                case "ALMA":
                case "TEXT":
                    {
                        drarolorFacturacionPosTextil frm = new drarolorFacturacionPosTextil(pmesa, IdCaja, drarolorLogin.IdUsuario, "", 1, pnumero);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.Show();
                        if (pnumero != "") frm.CargarTicket(pnumero);
                        frm.BringToFront();
                    }
                    break;
                default:
                    {
                        drarolorFacturacionPos frm = new drarolorFacturacionPos(pmesa, IdCaja, drarolorLogin.IdUsuario, "", 1, pnumero);
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.Show();
                        if (pnumero != "") frm.CargarFactura(pnumero);
                        frm.BringToFront();
                    }
                    break;
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = vwFacturas.GetFocusedDataRow();
                if (dr == null) return;
                AbrirFacturacion(dr["Numero"].ToString(), dr["IdMesa"].ToString());
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            try
            {
                AbrirFacturacion("", "");
                Close();
            }
            catch (Exception ex)
            {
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
