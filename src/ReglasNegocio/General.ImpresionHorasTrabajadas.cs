/*
 * Prints one employee's worked-hours slip on a named printer, with no preview shown. It reads the
 * company header and the employee's clock-in/clock-out rows into two DataTables over one open
 * connection. It binds them to a local RDLC report with three parameters and renders the report to
 * PDF. The PDF is written to a temp file, sent to the printer through Spire.Pdf, and then deleted.
 * Any exception is shown in an error dialog instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.IO;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using RawPrint;
using Microsoft.VisualBasic;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
       
        // Se agrega la función para imprimir horas trabajadas desde el programa
        public static void ImprimirHorasTrabajadas(string strcodigo, DateTime inicio, DateTime fin, string strNombreImpresora)
        {
            //SE DEFINEN LOS COMPONENTES 
            Microsoft.Reporting.WinForms.ReportViewer reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            SqlConnection sqlConnection1 = new SqlConnection();
            SqlDataAdapter sqlDataAdapter1 = new SqlDataAdapter();
            // Both tables outlive the adapter calls because the report reads them at render time;
            // they are disposed only in the finally block.
            DataTable objTableReporte = new DataTable();
            DataTable objTableDetalle = new DataTable();
            string reportpath = "";

            try
            {

                //SE DEFINE LA CONEXIÓN
                sqlConnection1.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // Opening the connection explicitly keeps it open across both Fill calls;
                // otherwise Fill would open and close it on each query.
                sqlConnection1.Open();

                //SE DEFINE UN ADAPTADOR PARA TRAER LOS DATOS PARA EL REPORTE
                sqlDataAdapter1.SelectCommand = new SqlCommand();
                sqlDataAdapter1.SelectCommand.Connection = sqlConnection1;


                // The viewer is new on every call, so this only guarantees that exactly the two
                // sources added below are present.
                reportViewer1.LocalReport.DataSources.Clear(); //LIMPIA EL DOCUMENTO DE MEMORIAS YA CARGADAS

                //DATOS DE LA EMPRESA
                sqlDataAdapter1.SelectCommand.CommandText = string.Format("SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");

                sqlDataAdapter1.Fill(objTableReporte);
                // Clearing the parameters lets the same SelectCommand be reused for the detail
                // query, which adds its own parameters.
                sqlDataAdapter1.SelectCommand.Parameters.Clear();

                // The names "InformacionEmpresa" and "HorasTrabajadas" must match the dataset
                // names inside the RDLC, or rendering fails.
                ReportDataSource rds = new ReportDataSource("InformacionEmpresa", objTableReporte); //SE TRAEN  LOS DATOS

                reportViewer1.LocalReport.DataSources.Add(rds); //SE PONEN LOS DATOS EN EL OBJETO
                

                //DATOS DEL DETALLE
                sqlDataAdapter1.SelectCommand.CommandText = string.Format(@"select codigo, nombres, CONVERT(varchar(19), fechaingreso, 120) as fechaingreso, CONVERT(varchar(19), fechasalida, 120) as fechasalida ,
                                                                            Cast ((
                                                                                DATEDIFF(SECOND, fechaingreso, fechasalida) / 86400.0
                                                                            )  As Integer) as Dias, 
                                                                            (DATEDIFF(SECOND, fechaingreso, fechasalida) / 3600 % 24) as Horas, 
                                                                            (DATEDIFF(SECOND, fechaingreso, fechasalida) / 60 % 60) as Minutos,
                                                                                (Cast ((
                                                                                DATEDIFF(SECOND, fechaingreso, fechasalida) / 86400.0
                                                                            )  As Integer) * 24) + (DATEDIFF(SECOND, fechaingreso, fechasalida) / 3600 % 24) as HorasTrabajadas
                                                                            from controlempleados                                                                          
                                                                        where fechaingreso >= @inicio 
                                                                            AND fechaingreso <= @fin and codigo=@codigo
                                                                        order by CONVERT(date, fechaingreso) asc");
                                                                        


                // The dates are bound as minute-precision strings, so seconds are dropped: a fin
                // of 18:30:45 becomes 18:30, and an entry at 18:30:20 falls outside the range.
                // Only fechaingreso is filtered, so a shift that starts in range is counted in
                // full even if it ends after fin.
                sqlDataAdapter1.SelectCommand.Parameters.AddWithValue("inicio",inicio.ToString("yyyy-MM-dd HH:mm"));
                sqlDataAdapter1.SelectCommand.Parameters.AddWithValue("fin", fin.ToString("yyyy-MM-dd HH:mm"));
                sqlDataAdapter1.SelectCommand.Parameters.AddWithValue("codigo", strcodigo);
                
                // Each row splits the shift length in seconds. For 93,900 s, Dias is 1 (1.087
                // truncated), Horas is 93,900/3600 = 26 % 24 = 2, Minutos is 1,565 % 60 = 5, and
                // HorasTrabajadas is 1*24+2 = 26.
                sqlDataAdapter1.Fill(objTableDetalle);
                sqlDataAdapter1.SelectCommand.Parameters.Clear();

                ReportDataSource rps = new ReportDataSource("HorasTrabajadas", objTableDetalle);
                reportViewer1.LocalReport.DataSources.Add(rps); //SE PONEN LOS DATOS EN EL OBJETO
                   
                // The .rdlc file is looked up next to the executable, not in the current working
                // directory.
                reportpath = AppDomain.CurrentDomain.BaseDirectory;
                //REALIZA UNA RUTA COMPLETA
                reportpath = Path.Combine(reportpath, @"HorasTrabajadasTirilla.rdlc");
                //SE CARGA EL FORMULARIO DE LA RUTA COMPLETA
                reportViewer1.LocalReport.ReportPath = reportpath;

                //SE DEFINEN PARAMETROS
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Parameters are set after ReportPath because the report definition must be loaded
                // first; each name has to exist in the RDLC.
                Microsoft.Reporting.WinForms.ReportParameter pcodigo = new ReportParameter("codigo", strcodigo);
                reportViewer1.LocalReport.SetParameters(pcodigo);

                // The same minute-format strings used for the query are passed to the report, so
                // the printed range matches the filter.
                Microsoft.Reporting.WinForms.ReportParameter pinicio = new ReportParameter("inicio", inicio.ToString("yyyy-MM-dd HH:mm")); //fecha_ini
                reportViewer1.LocalReport.SetParameters(pinicio);

                Microsoft.Reporting.WinForms.ReportParameter pfin = new ReportParameter("fin", fin.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(pfin);



                reportViewer1.RefreshReport();




                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                //Creamos un identificador único para el documento
                string id = Guid.NewGuid().ToString();

                // With deviceInfo set to null, the PDF renderer uses its defaults, and the whole
                // document is returned in memory as one byte array.
                byte[] bytes = reportViewer1.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                // A new GUID per call keeps simultaneous prints from overwriting each other's
                // file. The temp folder must already exist, or FileStream throws and the catch
                // block shows the error.
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "temp\\", id + ".pdf");
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();

                }

                Spire.Pdf.PdfDocument document = new Spire.Pdf.PdfDocument();

                document.LoadFromFile(filePath);
                // The printer name must be set before Print, or the document goes to the default
                // printer.
                document.PrinterName = (strNombreImpresora);


                document.PrintDocument.Print();
                document.Dispose();

                //Borramos el PDF
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "temp\\" + "\\" + id + ".pdf"))
                    System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + "temp\\" + "\\" + id + ".pdf");


            }
            catch (Exception ex)
            {
                // The error is shown modally and swallowed, so the caller gets no signal that
                // printing failed.
                SELRAZO.Formularios.frmErrores Errores = new SELRAZO.Formularios.frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog();
                Errores.Dispose();
            }//fin del try-catch
            finally
            {
                 
                // The finally block runs on success and on error, so the connection is closed even
                // when a query or the printing fails.
                if (sqlConnection1.State == ConnectionState.Open) sqlConnection1.Close();

                sqlDataAdapter1.Dispose();
                sqlConnection1.Dispose();
                objTableDetalle.Dispose();
                objTableReporte.Dispose();
               

            }//fin del finally
        }



    }
}
