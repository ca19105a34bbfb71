/*
 * Lets the user correct the entry and exit times of one employee control record. The constructor
 * keeps the employee code and the entry time the record had when the form opened, and fills the
 * editors with the current values. On save, those kept values and the edited times all go to
 * clsVendedores.ModificarIngresoControlEmpleados. The form then closes with DialogResult.OK, so a
 * caller using ShowDialog can tell a saved change from a cancel or a failed save.
 */
using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Corrige la hora de ingreso y de salida de un registro del control de empleados
    /// (clsVendedores.ModificarIngresoControlEmpleados).
    /// </summary>
    public partial class drarolorControlEmpleadosModificar : DevExpress.XtraEditors.XtraForm
    {
        private readonly string gcodigo;
        // Ingreso guardado: identifica el registro que se corrige.
        private readonly DateTime gfechaingreso;

        public drarolorControlEmpleadosModificar(string Codigo, string Nombres, DateTime FechaIngreso, DateTime FechaSalida)
        {
            InitializeComponent();
            gcodigo = Codigo;
            gfechaingreso = FechaIngreso;
            txtEmpleado.Text = Codigo + " - " + Nombres;
            dtmFechaIngreso.DateTime = FechaIngreso;
            dtmFechaSalida.DateTime = FechaSalida;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an exit strictly earlier than the entry is rejected: entry 08:00 with exit
                // 07:30 stops here, while 08:00 with 08:00 is saved.
                if (dtmFechaSalida.DateTime < dtmFechaIngreso.DateTime)
                {
                    MessageBox.Show("La fecha de salida no puede ser anterior a la de ingreso", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                clsVendedores.ModificarIngresoControlEmpleados(gcodigo, gfechaingreso, dtmFechaIngreso.DateTime, dtmFechaSalida.DateTime);
                // Set before Close so the caller reads OK only after the update call returned
                // without throwing.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open with the edited times, so the user can retry or
                // cancel.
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
