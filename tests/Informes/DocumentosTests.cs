/*
 * Checks the single-document printouts and the master lists. Each test opens a report form, mostly
 * through drarolorReportes with a report name. For one document, it also passes a parameter
 * collection holding the document number. Datos covers the common path: no period, no button, and
 * the table bound to DataSet1. The invoice test reads other sources, and the egress test also
 * reads the PDF the form saves. The constructor calls Cargar first, so every document number
 * asserted here exists in the database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using SELRAZO.Informes;
using Xunit;
using static SELRAZO.Tests.Informes.Movimientos;
using static SELRAZO.Tests.Informes.Pantalla;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// The printouts of one document and the master lists: the report launcher drarolorReportes
    /// and the screens that open it with their report name.
    /// </summary>
    [Collection("Informes")]
    public class DocumentosTests
    {
        public DocumentosTests() { Cargar(); }

        /// <summary>
        /// Opens the form with no dates and no button and returns the table behind DataSet1, the
        /// source that every printout here except the invoice and client tests is read from.
        /// </summary>
        static DataTable Datos(Func<System.Windows.Forms.Form> crear)
        {
            return Ver(crear, null, null, null, f => Fuente(f, "DataSet1"));
        }

        /// <summary>
        /// Builds the single report parameter named numero that the document reports are filtered
        /// by; for example, Numero("INFC1") selects purchase INFC1.
        /// </summary>
        static ReportParameterCollection Numero(string numero)
        {
            ReportParameterCollection parametros = new ReportParameterCollection();
            parametros.Add(new ReportParameter("numero", numero));
            return parametros;
        }

        [Fact]
        public void Cada_maestro_se_imprime_con_sus_filas()
        {
            Assert.Equal("BANCO INF", Fila(Datos(() => new drarolorReportes("Bancos")), "IdBanco", "INFBA")["Banco"]);
            Assert.Equal("BEBIDAS INF", Fila(Datos(() => new drarolorReportes("Subgrupos")), "IdSubgrupo", "INFSG")["Grupo"]);
            Assert.Equal("GASEOSA", Fila(Datos(() => new drarolorReportes("Referencias")), "IdReferencia", "INFP1")["Referencia"]);
            Assert.Equal("EFECTIVO", Fila(Datos(() => new drarolorReportes("mediospago")), "Codigo", "10")["Descripcion"]);
            // The consecutive key is passed as an int, unlike the string keys of the other
            // masters.
            Assert.Equal("F", Fila(Datos(() => new drarolorReportes("Consecutivos")), "IdConsecutivo", 10)["Prefijo"]);
            // Only checks that this report opens and yields a table; no row is asserted.
            Assert.NotNull(Datos(() => new drarolorReportes("gruposcaracteristicas")));
            Assert.Equal("PROVEEDOR INF", Fila(Datos(() => new drarolorInformeProveedores()), "Nit", "INF800")["RazonSocial"]);
            Assert.Equal("BEBIDAS INF", Fila(Datos(() => new drarolorInformeGrupos()), "IdGrupo", "INFG")["Grupo"]);
        }

        [Fact]
        public void Compra_y_devolucion_se_imprimen_con_sus_lineas_y_totales()
        {
            DataTable compra = Datos(() => new drarolorReporteComprasMercancias("INFC1"));
            // Single() also asserts that the purchase has exactly one line: 10 GASEOSA at 59.50
            // make 595, which is also the document total.
            Assert.Equal(595m, (decimal)compra.Rows.Cast<DataRow>().Single()["Total"]);
            Assert.Equal(595m, (decimal)compra.Rows[0]["TotalDocumento"]);
            Assert.Equal("PROVEEDOR INF", Datos(() => new drarolorReportes("documentoequivalente", Numero("INFC1"), false)).Rows[0]["RazonSocial"]);
            DataTable devolucion = Datos(() => new drarolorReportes("DevolucionCompras", Numero("INFD1"), false));
            // Two GASEOSA returned at 59.50 each give 119.
            Assert.Equal(119m, (decimal)devolucion.Rows.Cast<DataRow>().Single()["Total"]);
        }

        [Fact]
        public void Entrada_y_salida_de_inventario_se_imprimen_con_sus_lineas()
        {
            DataTable entrada = Datos(() => new drarolorReporteEntradas("INFE1"));
            Assert.Equal(80m, (decimal)entrada.Rows.Cast<DataRow>().Single()["Total"]);
            Assert.Equal("BODEGA PRINCIPAL", entrada.Rows[0]["Bodega"]);
            DataTable salida = Datos(() => new drarolorReporteSalidas("INFS1"));
            Assert.Equal(20m, (decimal)salida.Rows.Cast<DataRow>().Single()["Total"]);
        }

        [Fact]
        public void Recibo_de_caja_se_imprime_con_las_facturas_que_paga()
        {
            DataTable recibo = Datos(() => new drarolorReporteRecibos("INFR1"));
            DataRow linea = recibo.Rows.Cast<DataRow>().Single();
            Assert.Equal("INF2", linea["Factura"]);
            Assert.Equal(107m, (decimal)linea["Valor"]);
        }

        [Fact]
        public void Egreso_con_carpeta_se_guarda_en_pdf()
        {
            // A folder named with a fresh GUID keeps each run from finding a file left by another
            // run.
            string carpeta = Path.Combine(Path.GetTempPath(), "informes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            // The folder is passed with a trailing separator. The test expects a file named from
            // the report name and the number: EgresosINFEG1.pdf.
            DataTable egreso = Datos(() => new drarolorReportes("Egresos", Numero("INFEG1"), false, "INFEG1", carpeta + Path.DirectorySeparatorChar));
            Assert.Equal(595m, (decimal)egreso.Rows.Cast<DataRow>().Single()["Valor"]);
            // A PDF file starts with the characters %PDF, so the first four characters show that
            // the report was exported as a PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(carpeta, "EgresosINFEG1.pdf")).Substring(0, 4));
        }

        [Fact]
        public void Un_informe_sin_definir_muestra_el_error()
        {
            // Any exception type passes; only its message is checked.
            Exception error = Assert.ThrowsAny<Exception>(() => Datos(() => new drarolorReportes("NoExiste")));
            Assert.Contains("NoExiste no está definido", error.Message);
        }

        [Fact]
        public void Factura_se_imprime_con_lineas_totales_y_pagos()
        {
            DataTable lineas = null, totales = null, pagos = null;
            Ver(() => new drarolorReporteFacturas("INF1", false), null, null, null, f =>
            {
                lineas = Fuente(f, "DataSet1");
                totales = Fuente(f, "DataSet2");
                pagos = Fuente(f, "DataSet7");
                return 0;
            });
            // INF1 has two lines, GASEOSA and AGUA. Its total is 2×119 + 50 = 288, and the 12 of
            // change is on the cash payment (10).
            Assert.Equal(2, lineas.Rows.Count);
            Assert.Equal(288m, (decimal)totales.Rows[0]["total"]);
            Assert.Equal(12m, (decimal)Fila(pagos, "MedioPago", "10")["Devuelta"]);
        }

        [Fact]
        public void Informe_de_clientes_lista_los_clientes()
        {
            DataTable dt = Ver(() => new drarolorInformeClientes(), null, null, null, f => Fuente(f, "DataSet1"));
            // The client comes from the Clientes row that Cargar inserts.
            Assert.Equal("CLIENTE INF", Fila(dt, "IdCliente", "INF222")["Nombres"]);
        }
    }
}
