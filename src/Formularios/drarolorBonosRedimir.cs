using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks for the code of the gift voucher that pays the given amount. When vouchers are
    /// redeemed here (no "urlwsbonos" service), the code is accepted only for an active, sold
    /// voucher that is not redeemed, not expired and worth at least the amount; the service
    /// checks its own vouchers when it redeems them. codigobono stays empty until a code is
    /// accepted.
    /// </summary>
    public partial class drarolorBonosRedimir : Form
    {
        public string codigobono = "";

        decimal gValor = 0;

        public drarolorBonosRedimir(decimal pValor)
        {
            InitializeComponent();
            gValor = pValor;
            lblValor.Text = "Valor a pagar con bono: " + pValor.ToString("c0");
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataTable dtBono = new DataTable();
            try
            {
                string codigo = txtCodigo.Text.Trim();
                if (codigo == "") return;
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["urlwsbonos"]))
                {
                    codigobono = codigo;
                    Close();
                    return;
                }
                dtBono = clsBonos.SeleccionarBono(codigo);
                string mensaje = "";
                if (dtBono.Rows.Count == 0)
                    mensaje = "El bono {0} no existe";
                else if (dtBono.Rows[0]["estado"].ToString() != "True")
                    mensaje = "El bono {0} no está activo";
                else if (dtBono.Rows[0]["vendido"].ToString() != "True")
                    mensaje = "El bono {0} no ha sido vendido";
                else if (dtBono.Rows[0]["redimido"].ToString() == "True")
                    mensaje = "El bono {0} ya fue redimido";
                else if (dtBono.Rows[0]["fechavencimiento"] != DBNull.Value && Convert.ToDateTime(dtBono.Rows[0]["fechavencimiento"]).Date < DateTime.Now.Date)
                    mensaje = "El bono {0} está vencido";
                else if (decimal.Parse(dtBono.Rows[0]["valor"].ToString()) < gValor)
                    mensaje = "El valor del bono {0} es menor que el valor a pagar";
                if (mensaje != "")
                {
                    MessageBox.Show(string.Format(mensaje + ", por favor verifique!", codigo), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Focus();
                    return;
                }
                codigobono = codigo;
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtBono.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            codigobono = "";
            Close();
        }
    }
}
