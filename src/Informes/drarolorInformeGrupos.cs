using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Informes
{
    /// <summary>
    /// Informe de los grupos de productos (Grupos.rdlc sobre clsGrupos.Seleccionar).
    /// </summary>
    public partial class drarolorInformeGrupos : Form
    {
        public drarolorInformeGrupos()
        {
            InitializeComponent();
        }

        private void drarolorInformeGrupos_Load(object sender, EventArgs e)
        {
            try
            {
                this.reportViewer1.LocalReport.DataSources.Clear();
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", clsGrupos.Seleccionar()));
                this.reportViewer1.LocalReport.ReportPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Grupos.rdlc");
                this.reportViewer1.RefreshReport();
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
