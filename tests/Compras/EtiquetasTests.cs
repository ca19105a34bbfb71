using System;
using System.IO;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
    [Collection("Reglas")]
    public class EtiquetasTests
    {
        /// <summary>
        /// Prints labels on the labels screen (llenar: what the user enters before clicking the
        /// button) and returns the text of the PDF its viewer opened (null when none opened).
        /// </summary>
        private static string Imprimir(Action<drarolorImprimirEtiquetas> llenar, string boton)
        {
            // The labels are written in the temp folder beside the program (the path as the screen
            // makes it), which an installation has.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "temp\\");
            Pantalla.Dialogos.Clear();
            string pdf = null;
            Pantalla.AlAbrir = f => { if (f is drarolorAbrirPDF) pdf = File.ReadAllText(Pantalla.Control<string>(f, "RutaPDF")); };

            var frm = new drarolorImprimirEtiquetas();
            Pantalla.Abrir(frm);
            llenar(frm);
            Pantalla.Clic(frm, boton);
            Pantalla.Cerrar(frm);
            Pantalla.AlAbrir = null;
            return pdf;
        }

        [Fact]
        public void Las_etiquetas_de_un_rango_salen_en_un_pdf_con_sus_codigos_de_barras()
        {
            Datos.Sesion("admin");
            Datos.Referencia("E41", 12000m, 19m);
            Datos.Referencia("E42", 8000m, 19m);

            string pdf = Imprimir(frm =>
            {
                Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtDesde").Text = "E41";
                Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtHasta").Text = "E42";
            }, "btnImprimir");

            // Only the viewer of the labels opened: one page.
            Assert.True(Pantalla.Dialogos.Count == 1, string.Join(Environment.NewLine, Pantalla.Dialogos));
            Assert.True(Pantalla.Dialogos[0].Contains("Páginas: 1"), Pantalla.Dialogos[0]);
            Assert.NotNull(pdf);
            // Each label carries its barcode as an image.
            Assert.Contains("/Image", pdf);
        }

        [Fact]
        public void Las_etiquetas_de_un_producto_salen_todas_aunque_no_llenen_la_ultima_fila()
        {
            Datos.Sesion("admin");
            Datos.Referencia("E43", 12000m, 19m);

            string pdf = Imprimir(frm =>
            {
                Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtCantidadColumnas").EditValue = 3;
                Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtCodigoReferencia").Text = "E43";
                Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumeroImpresion").EditValue = 4;
            }, "btnImprimirProducto");

            Assert.True(Pantalla.Dialogos.Count == 1, string.Join(Environment.NewLine, Pantalla.Dialogos));
            Assert.NotNull(pdf);
            // Four labels in three columns: the second row holds one label, and its barcode is
            // printed too.
            Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(pdf, @"/Subtype\s*/Image").Count);
        }
    }
}
