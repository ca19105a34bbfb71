// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource,
// ReportParameter, the Drillthrough and SubreportProcessing events), the report renderer. It is a
// plain stand-in with no report layout engine: the ReportViewer control shows the parameters and
// the data sources it is given as tables, and LocalReport.Render exports them, as a PDF (through
// the served iTextSharp.LGPLv2.Core) or as an Excel workbook (through the served ClosedXML).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter()
        {
            Values = new List<string>();
        }

        public ReportParameter(string name, string value) : this()
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        /// <summary>
        /// A List&lt;string&gt; here, whereas the real ReportParameter exposes Values as a
        /// StringCollection.
        /// </summary>
        public List<string> Values { get; private set; }
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
    }

    /// <summary>A parameter of a report as the report holds it after SetParameters.</summary>
    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = new ReadOnlyCollection<string>(values);
        }

        public string Name { get; private set; }

        public IList<string> Values { get; private set; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> parametros) : base(parametros)
        {
        }

        public ReportParameterInfo this[string name]
        {
            get { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        /// <summary>A DataTable, DataView, DataSet, BindingSource or list of objects.</summary>
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class Warning
    {
        public string Code { get; internal set; }

        public string Message { get; internal set; }
    }

    public abstract class Report
    {
        private readonly List<ReportParameter> parametros = new List<ReportParameter>();

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        /// <summary>A parameter set again under the same name replaces the earlier values.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            // Any parameter name is accepted and kept here, whereas the real LocalReport throws
            // when a parameter is not defined in the report definition.
            foreach (ReportParameter parametro in parameters)
            {
                parametros.RemoveAll(p => string.Equals(p.Name, parametro.Name, StringComparison.OrdinalIgnoreCase));
                parametros.Add(parametro);
            }
        }

        public ReportParameterInfoCollection GetParameters()
        {
            // Only the parameters set so far come back, with their names and values; the real
            // LocalReport lists every parameter its report definition declares, with its data
            // type, prompt and state.
            return new ReportParameterInfoCollection(parametros.Select(p => new ReportParameterInfo(p.Name, p.Values.ToList())).ToList());
        }
    }

    public class LocalReport : Report
    {
        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        /// <summary>The report definition file; its name titles the report.</summary>
        public string ReportPath { get; set; }

        /// <summary>
        /// Only stored and never read, so it has no effect, unlike the real LocalReport, where it
        /// governs whether external images are loaded.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources { get; private set; }

#pragma warning disable CS0067 // Raised only by a layout engine, which the stand-in has not.
        public event SubreportProcessingEventHandler SubreportProcessing;
#pragma warning restore CS0067

        internal string Titulo
        {
            get { return string.IsNullOrEmpty(ReportPath) ? "Informe" : Path.GetFileNameWithoutExtension(ReportPath); }
        }

        /// <summary>
        /// Exports the parameters and the data sources: "PDF" gives a PDF document, "Excel" or
        /// "EXCELOPENXML" an Excel workbook with one sheet per data source.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // deviceInfo is ignored and warnings always come back empty; Word and Image, which the
            // real LocalReport also renders, throw ArgumentException here.
            encoding = null;
            streams = new string[0];
            warnings = new Warning[0];
            switch ((format ?? "").ToUpperInvariant())
            {
                case "PDF":
                    mimeType = "application/pdf";
                    fileNameExtension = "pdf";
                    return ExportarPdf();
                // "EXCEL" gives an .xlsx workbook here; in the real LocalReport it gives the older
                // binary .xls format with the application/vnd.ms-excel type, and only EXCELOPENXML
                // gives .xlsx.
                case "EXCEL":
                case "EXCELOPENXML":
                    mimeType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    fileNameExtension = "xlsx";
                    return ExportarExcel();
                default:
                    throw new ArgumentException("Formato de exportación no disponible: " + format, "format");
            }
        }

        /// <summary>Each data source as a table (lists of objects give one column per property).</summary>
        internal IEnumerable<KeyValuePair<string, DataTable>> Tablas()
        {
            foreach (ReportDataSource fuente in DataSources)
                yield return new KeyValuePair<string, DataTable>(fuente.Name ?? "", ComoTabla(fuente.Value));
        }

        internal static DataTable ComoTabla(object valor)
        {
            if (valor is DataTable) return (DataTable)valor;
            if (valor is DataView) return ((DataView)valor).ToTable();
            if (valor is DataSet) return ((DataSet)valor).Tables.Count > 0 ? ((DataSet)valor).Tables[0] : new DataTable();
            if (valor is BindingSource) return ComoTabla(((BindingSource)valor).List);

            DataTable tabla = new DataTable();
            IEnumerable elementos = valor as IEnumerable;
            if (elementos == null) return tabla;
            PropertyDescriptorCollection propiedades = null;
            foreach (object elemento in elementos)
            {
                if (propiedades == null)
                {
                    propiedades = TypeDescriptor.GetProperties(elemento);
                    foreach (PropertyDescriptor propiedad in propiedades)
                        tabla.Columns.Add(propiedad.Name, Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType);
                }
                tabla.Rows.Add(propiedades.Cast<PropertyDescriptor>().Select(p => p.GetValue(elemento) ?? DBNull.Value).ToArray());
            }
            return tabla;
        }

        private byte[] ExportarPdf()
        {
            using (MemoryStream salida = new MemoryStream())
            {
                Document documento = new Document(PageSize.A4.Rotate(), 20, 20, 20, 20);
                PdfWriter.GetInstance(documento, salida);
                documento.Open();
                Font titulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
                Font encabezado = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
                Font celda = FontFactory.GetFont(FontFactory.HELVETICA, 8);

                documento.Add(new Paragraph(Titulo, titulo));
                foreach (ReportParameterInfo parametro in GetParameters())
                    documento.Add(new Paragraph(parametro.Name + ": " + string.Join(", ", parametro.Values), celda));

                foreach (KeyValuePair<string, DataTable> tabla in Tablas())
                {
                    documento.Add(new Paragraph(" ", celda));
                    documento.Add(new Paragraph(tabla.Key, encabezado));
                    if (tabla.Value.Columns.Count == 0) continue;
                    PdfPTable pdfTabla = new PdfPTable(tabla.Value.Columns.Count) { WidthPercentage = 100, HeaderRows = 1 };
                    foreach (DataColumn columna in tabla.Value.Columns)
                        pdfTabla.AddCell(new Phrase(columna.ColumnName, encabezado));
                    foreach (DataRow fila in tabla.Value.Rows)
                        foreach (DataColumn columna in tabla.Value.Columns)
                            pdfTabla.AddCell(new Phrase(Convert.ToString(fila[columna]), celda));
                    documento.Add(pdfTabla);
                }
                documento.Close();
                return salida.ToArray();
            }
        }

        private byte[] ExportarExcel()
        {
            using (XLWorkbook libro = new XLWorkbook())
            using (MemoryStream salida = new MemoryStream())
            {
                IXLWorksheet hojaParametros = libro.Worksheets.Add("Parametros");
                hojaParametros.Cell(1, 1).Value = Titulo;
                int filaParametro = 2;
                foreach (ReportParameterInfo parametro in GetParameters())
                {
                    hojaParametros.Cell(filaParametro, 1).Value = parametro.Name;
                    hojaParametros.Cell(filaParametro, 2).Value = string.Join(", ", parametro.Values);
                    filaParametro++;
                }

                foreach (KeyValuePair<string, DataTable> tabla in Tablas())
                {
                    string nombre = NombreHoja(libro, tabla.Key);
                    IXLWorksheet hoja = libro.Worksheets.Add(nombre);
                    for (int c = 0; c < tabla.Value.Columns.Count; c++)
                        hoja.Cell(1, c + 1).Value = tabla.Value.Columns[c].ColumnName;
                    for (int f = 0; f < tabla.Value.Rows.Count; f++)
                        for (int c = 0; c < tabla.Value.Columns.Count; c++)
                            hoja.Cell(f + 2, c + 1).Value = XLCellValue.FromObject(tabla.Value.Rows[f][c] == DBNull.Value ? null : tabla.Value.Rows[f][c]);
                }
                libro.SaveAs(salida);
                return salida.ToArray();
            }
        }

        /// <summary>Sheet names are at most 31 characters, without : \ / ? * [ ], and unique.</summary>
        private static string NombreHoja(XLWorkbook libro, string nombre)
        {
            string limpio = new string((string.IsNullOrEmpty(nombre) ? "Datos" : nombre).Select(c => ":\\/?*[]".IndexOf(c) >= 0 ? '_' : c).ToArray());
            if (limpio.Length > 28) limpio = limpio.Substring(0, 28);
            string candidato = limpio;
            for (int n = 2; libro.Worksheets.Contains(candidato); n++)
                candidato = limpio + "_" + n;
            return candidato;
        }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class DrillthroughEventArgs : CancelEventArgs
    {
        public DrillthroughEventArgs(string reportPath, Report report)
        {
            ReportPath = reportPath;
            Report = report;
        }

        public string ReportPath { get; private set; }

        public Report Report { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }

        public ReportParameterInfoCollection Parameters { get; private set; }

        public ReportDataSourceCollection DataSources { get; private set; }
    }

    /// <summary>
    /// The report viewer control: a tab with the parameters and a tab per data source, each as a
    /// grid, and buttons that export the report to PDF or Excel. With no layout engine there are
    /// no subreports, so SubreportProcessing is never raised.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly TabControl pestanas = new TabControl { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            // Only kept; this control has no print button and never prints, unlike the real
            // viewer's toolbar.
            PrinterSettings = new PrinterSettings();
            ToolStrip barra = new ToolStrip { Dock = DockStyle.Top };
            barra.Items.Add("Exportar PDF", null, (s, e) => Exportar("PDF", "PDF (*.pdf)|*.pdf"));
            barra.Items.Add("Exportar Excel", null, (s, e) => Exportar("EXCELOPENXML", "Excel (*.xlsx)|*.xlsx"));
            Controls.Add(pestanas);
            Controls.Add(barra);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Only stored; no parameter prompt area is shown whatever its value, unlike the real
        /// control.
        /// </summary>
        public bool ShowParameterPrompts { get; set; }

        /// <summary>The printer chosen for the report.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PrinterSettings PrinterSettings { get; set; }

        public event DrillthroughEventHandler Drillthrough;

        /// <summary>Shows the report's current parameters and data sources.</summary>
        public void RefreshReport()
        {
            // Runs synchronously and only rebuilds the tabs, whereas the real RefreshReport
            // processes and renders the report in the background.
            pestanas.TabPages.Clear();
            ReportParameterInfoCollection parametros = LocalReport.GetParameters();
            if (parametros.Count > 0)
            {
                DataTable tabla = new DataTable();
                tabla.Columns.Add("Parámetro");
                tabla.Columns.Add("Valor");
                foreach (ReportParameterInfo parametro in parametros)
                    tabla.Rows.Add(parametro.Name, string.Join(", ", parametro.Values));
                AgregarPestana("Parámetros", tabla);
            }
            foreach (ReportDataSource fuente in LocalReport.DataSources)
                AgregarPestana(fuente.Name, fuente.Value is DataTable || fuente.Value is DataView || fuente.Value is BindingSource || fuente.Value is IList
                    ? fuente.Value : LocalReport.ComoTabla(fuente.Value));
        }

        private void AgregarPestana(string nombre, object datos)
        {
            TabPage pestana = new TabPage(string.IsNullOrEmpty(nombre) ? "Datos" : nombre);
            DataGridView grilla = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                DataSource = datos
            };
            grilla.CellDoubleClick += (s, e) => Profundizar(grilla, e);
            pestana.Controls.Add(grilla);
            pestanas.TabPages.Add(pestana);
        }

        /// <summary>
        /// A double-clicked cell works as a drillthrough link: the handler of Drillthrough gets a
        /// report whose one parameter is that cell's value, fills its data sources, and the
        /// drilled report's data sources are shown in new tabs.
        /// </summary>
        private void Profundizar(DataGridView grilla, DataGridViewCellEventArgs e)
        {
            if (Drillthrough == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Any double-clicked data cell raises Drillthrough here, and the target keeps the
            // current ReportPath with the column name as its one parameter; the real viewer raises
            // it only for a drillthrough action in the report, passes the target report's path and
            // the action's parameters, and then renders that report in place of the current one.
            LocalReport destino = new LocalReport { ReportPath = LocalReport.ReportPath };
            destino.SetParameters(new ReportParameter(grilla.Columns[e.ColumnIndex].Name, Convert.ToString(grilla.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)));
            DrillthroughEventArgs argumentos = new DrillthroughEventArgs(destino.ReportPath, destino);
            Drillthrough(this, argumentos);
            if (argumentos.Cancel) return;
            foreach (ReportDataSource fuente in destino.DataSources)
                AgregarPestana(fuente.Name, LocalReport.ComoTabla(fuente.Value));
            pestanas.SelectedIndex = pestanas.TabCount - 1;
        }

        private void Exportar(string formato, string filtro)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = filtro, FileName = LocalReport.Titulo })
            {
                if (dialogo.ShowDialog(this) != DialogResult.OK) return;
                string mime, codificacion, extension;
                string[] flujos;
                Warning[] avisos;
                File.WriteAllBytes(dialogo.FileName, LocalReport.Render(formato, null, out mime, out codificacion, out extension, out flujos, out avisos));
            }
        }
    }
}
