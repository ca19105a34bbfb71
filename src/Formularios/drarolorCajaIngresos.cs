/*
 * Keeps the register, warehouse, opening number and user passed at construction, and reuses them
 * for every query and save. On load it fills the movement-type choices, binds the payment-method
 * lookup (showing "descripcion", storing "Codigo") and loads the grid. Each save checks the
 * inputs, stores the movement, prints its slip with the returned id, clears the typed fields and
 * reloads the grid through Consultar. Any exception in load or save is shown in a modal
 * frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Records cash put into or taken out of the register during the open session (with its
    /// concept, amount, payment method and, for payments, the supplier), prints its slip and lists
    /// the session's movements.
    /// </summary>
    public partial class drarolorCajaIngresos : Form
    {
        string IdCaja = "";
        string IdBodega = "";
        string NumeroApertura = "";
        string IdUsuario = "";

        public drarolorCajaIngresos(string pIdCaja, string pIdBodega, string pNumeroApertura, string pIdUsuario)
        {
            InitializeComponent();
            IdCaja = pIdCaja;
            IdBodega = pIdBodega;
            NumeroApertura = pNumeroApertura;
            IdUsuario = pIdUsuario;
        }

        private void drarolorCajaIngresos_Load(object sender, EventArgs e)
        {
            try
            {
                rdgTipo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("ingreso", "Ingreso"));
                rdgTipo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("salida", "Salida"));
                // Starting at "ingreso" gives EditValue a value before the save reads it with
                // ToString.
                rdgTipo.EditValue = "ingreso";
                cmbFormaPago.Properties.DataSource = clsMediosPago.Seleccionar();
                cmbFormaPago.Properties.DisplayMember = "descripcion";
                cmbFormaPago.Properties.ValueMember = "Codigo";
                Consultar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void Consultar()
        {
            // Runs on load and again after each save, so a newly saved movement shows up; the
            // query is keyed by user, register and opening number.
            grdMovimientos.DataSource = clsCajas.ConsultarCajaIngresos(IdUsuario, IdCaja, NumeroApertura);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                decimal valor;
                // Checked before the field checks, so an empty opening number stops the save
                // whatever was typed.
                if (string.IsNullOrEmpty(NumeroApertura))
                {
                    MessageBox.Show("La caja no tiene una apertura activa, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (txtConcepto.Text.Trim() == "")
                {
                    MessageBox.Show("Debe ingresar el concepto, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtConcepto.Focus();
                    return;
                }
                // Parsing uses the current culture; "0", "-5" and "abc" are all rejected with the
                // same message.
                if (!decimal.TryParse(txtValor.Text.Trim(), out valor) || valor <= 0)
                {
                    MessageBox.Show("Debe ingresar un valor mayor que cero, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtValor.Focus();
                    return;
                }
                string tipo = rdgTipo.EditValue.ToString();
                // With no payment method picked, an empty string is stored.
                string formapago = cmbFormaPago.EditValue == null ? "" : cmbFormaPago.EditValue.ToString();
                string id = clsCajas.GuardarMovimientoCaja(IdCaja, IdBodega, NumeroApertura, IdUsuario, txtConcepto.Text.Trim(), valor, tipo, txtIdProveedor.Text.Trim(), formapago);
                // The slip gets "entrada" for "ingreso" and "salida" for anything else.
                General.ImprimirMovimientoCaja(id, tipo == "ingreso" ? "entrada" : "salida");
                // Type and payment method are left as chosen; only the typed fields are cleared.
                txtConcepto.Text = "";
                txtValor.Text = "";
                txtIdProveedor.Text = "";
                Consultar();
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
            // The form's CancelButton is this button, so Escape also closes the form.
            Close();
        }
    }
}
