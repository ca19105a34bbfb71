/*
 * Load lists only file names from the RutaImagenes folder. Both the preview and Aceptar rebuild
 * the full path from gcarpeta, so that field must keep the folder for the form's whole life.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Repositorio de imágenes: lista las imágenes de la carpeta RutaImagenes para elegir una; quien
    /// la abre lee la ruta elegida en gRutaImagen (vacía si se cancela).
    /// </summary>
    public partial class drarolorImagenes : DevExpress.XtraEditors.XtraForm
    {
        public string gRutaImagen = "";
        private string gcarpeta = "";

        public drarolorImagenes()
        {
            InitializeComponent();
        }

        private void drarolorImagenes_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing setting or a missing folder leaves the list empty with no message.
                gcarpeta = ConfigurationManager.AppSettings["RutaImagenes"] ?? "";
                if (gcarpeta == "" || !Directory.Exists(gcarpeta)) return;
                foreach (string archivo in Directory.GetFiles(gcarpeta))
                {
                    // The extension is lower-cased first, so photo.JPG matches .jpg.
                    string extension = Path.GetExtension(archivo).ToLower();
                    if (extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif" || extension == ".bmp")
                        lstImagenes.Items.Add(Path.GetFileName(archivo));
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void lstImagenes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The previous preview is disposed before it is replaced, so its bitmap is
                // released on every selection change.
                if (picImagen.Image != null) picImagen.Image.Dispose();
                picImagen.Image = null;
                if (lstImagenes.SelectedItem == null) return;
                // La imagen se copia en memoria para no dejar el archivo abierto.
                using (Image imagen = Image.FromFile(Path.Combine(gcarpeta, lstImagenes.SelectedItem.ToString())))
                    picImagen.Image = new Bitmap(imagen);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The button and a double-click on the list both reach this handler; with nothing
            // selected, the form stays open.
            if (lstImagenes.SelectedItem == null) return;
            // GetFullPath makes a relative RutaImagenes absolute against the current working
            // directory.
            gRutaImagen = Path.GetFullPath(Path.Combine(gcarpeta, lstImagenes.SelectedItem.ToString()));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Only Aceptar sets DialogResult to OK, so a cancel leaves the path empty and does not
            // give OK.
            gRutaImagen = "";
            Close();
        }
    }
}
