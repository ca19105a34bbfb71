using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the voided invoices, and those with a credit note, between two days, and returns the
    /// number of the one picked in CodigoRetornado ("" when none is picked).
    /// </summary>
    public partial class drarolorFacturacionAnuladas : Form
    {
        public string CodigoRetornado = "";

        public drarolorFacturacionAnuladas()
        {
            InitializeComponent();
        }

        private void drarolorFacturacionAnuladas_Load(object sender, EventArgs e)
        {
            dtmDesde.DateTime = DateTime.Now;
            dtmHasta.DateTime = DateTime.Now;
            Consultar();
        }

        private void Consultar()
        {
            try
            {
                grdFacturas.DataSource = clsFacturacion.SeleccionarFacturasAnuladasPOS(dtmDesde.DateTime, dtmHasta.DateTime);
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

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            Consultar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataRow dr = vwFacturas.GetFocusedDataRow();
            if (dr == null) return;
            CodigoRetornado = dr["Numero"].ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CodigoRetornado = "";
            Close();
        }
    }
}
