using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Alert of a new Rappi order, shown by RappiNotificationManager in the lower right corner of
    /// the screen. "Ver detalle" hands the order to OnVerDetalle (the orders screen) and closes it.
    /// </summary>
    public partial class drarolorRappiAlerta : DevExpress.XtraEditors.XtraForm
    {
        private readonly OrdenRappi mOrden;

        public event Action<OrdenRappi> OnVerDetalle;

        public drarolorRappiAlerta(OrdenRappi orden)
        {
            InitializeComponent();
            mOrden = orden;
            lblOrden.Text = "Orden #" + orden.OrderId;
            lblCliente.Text = "Cliente: " + (string.IsNullOrEmpty(orden.CustomerName) ? "Cliente Rappi" : orden.CustomerName);
            lblTotal.Text = string.Format("Total: {0:c0}   Productos: {1}", orden.Total, orden.ItemsCount);
        }

        private void drarolorRappiAlerta_Load(object sender, EventArgs e)
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            Location = new System.Drawing.Point(area.Right - Width - 10, area.Bottom - Height - 10);
        }

        private void btnVerDetalle_Click(object sender, EventArgs e)
        {
            try
            {
                OnVerDetalle?.Invoke(mOrden);
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
