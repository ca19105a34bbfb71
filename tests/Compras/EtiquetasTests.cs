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
        [Fact]
        public void Las_etiquetas_de_un_rango_salen_en_un_pdf_con_sus_codigos_de_barras()
        {
            Datos.Sesion("admin");
            Datos.Referencia("E41", 12000m, 19m);
            Datos.Referencia("E42", 8000m, 19m);
            // The labels are written in the temp folder beside the program (the path as the screen
            // makes it), which an installation has.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "temp\\");
            Pantalla.Dialogos.Clear();
            string pdf = null;
            Pantalla.AlAbrir = f => { if (f is drarolorAbrirPDF) pdf = File.ReadAllText(Pantalla.Control<string>(f, "RutaPDF")); };

            var frm = new drarolorImprimirEtiquetas();
            Pantalla.Abrir(frm);
            Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtDesde").Text = "E41";
            Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtHasta").Text = "E42";
            Pantalla.Clic(frm, "btnImprimir");
            Pantalla.Cerrar(frm);
            Pantalla.AlAbrir = null;

            // Only the viewer of the labels opened: one page.
            Assert.True(Pantalla.Dialogos.Count == 1, string.Join(Environment.NewLine, Pantalla.Dialogos));
            Assert.True(Pantalla.Dialogos[0].Contains("Páginas: 1"), Pantalla.Dialogos[0]);
            Assert.NotNull(pdf);
            // Each label carries its barcode as an image.
            Assert.Contains("/Image", pdf);
        }
    }
}
