/*
 * The constructor fixes the folder once: the tag "Ventas" gives BaseDirectory\Capacitacion\Ventas.
 * Load lists only the bare names of that folder's top-level files. A double click joins the chosen
 * name back onto the same path and opens the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The help of a screen: lists the training material (documents, videos) kept for the
    /// screen's tag in the program's Capacitacion folder, and opens the one chosen.
    /// </summary>
    public partial class drarolorCapacitacion : DevExpress.XtraEditors.XtraForm
    {
        private readonly string RutaCapacitacion;

        public drarolorCapacitacion(string pTag)
        {
            InitializeComponent();
            RutaCapacitacion = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Capacitacion", pTag);
        }

        private void drarolorCapacitacion_Load(object sender, EventArgs e)
        {
            // A missing or empty folder shows the message and leaves the list empty, so a double
            // click then finds nothing selected.
            if (!Directory.Exists(RutaCapacitacion) || Directory.GetFiles(RutaCapacitacion).Length == 0)
            {
                lblMensaje.Text = "No hay material de capacitación para esta pantalla.";
                return;
            }
            lblMensaje.Text = "Seleccione el material de capacitación:";
            foreach (string archivo in Directory.GetFiles(RutaCapacitacion))
                lstArchivos.Items.Add(Path.GetFileName(archivo));
        }

        private void lstArchivos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lstArchivos.SelectedItem == null) return;
                // Process.Start on a file path opens it with its associated program. A file
                // deleted since Load, or one with no associated program, throws and is shown in
                // frmErrores.
                Process.Start(Path.Combine(RutaCapacitacion, lstArchivos.SelectedItem.ToString()));
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
