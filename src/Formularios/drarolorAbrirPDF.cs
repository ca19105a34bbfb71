using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows a PDF file (labels, terms and conditions) in a print preview of its pages, with its page
    /// count, and prints it on request. The file is read through PdfiumViewer and is not held open,
    /// so the caller may delete it once the window closes.
    /// </summary>
    public partial class drarolorAbrirPDF : DevExpress.XtraEditors.XtraForm
    {
        private readonly string RutaPDF;
        private PdfiumViewer.PdfDocument documento;

        public drarolorAbrirPDF(string pararutapdf)
        {
            InitializeComponent();
            RutaPDF = pararutapdf;
        }

        private void drarolorAbrirPDF_Load(object sender, EventArgs e)
        {
            try
            {
                documento = PdfiumViewer.PdfDocument.Load(RutaPDF);
                lblPaginas.Text = string.Format("{0}   Páginas: {1}", System.IO.Path.GetFileName(RutaPDF), documento.PageCount);
                vistaPrevia.Columns = Math.Max(1, Math.Min(documento.PageCount, 2));
                vistaPrevia.Document = documento.CreatePrintDocument();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (documento == null) return;
                using (PrintDialog dialogo = new PrintDialog())
                {
                    dialogo.Document = documento.CreatePrintDocument();
                    if (dialogo.ShowDialog(this) == DialogResult.OK) dialogo.Document.Print();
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

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
