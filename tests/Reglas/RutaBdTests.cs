using System.Data;
using System.IO;
using System.Security;
using SELRAZO.Informes;
using Xunit;
using static SELRAZO.Tests.Informes.Movimientos;
using static SELRAZO.Tests.Informes.Pantalla;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// The path of another company's configuration file, as the screens and rules take it in
    /// bd_Admin: its connection string globalConexion is used. Here it names the tests' database.
    /// </summary>
    static class RutaBd
    {
        static string archivo;

        public static string Archivo()
        {
            if (archivo != null) return archivo;
            archivo = Path.Combine(Path.GetTempPath(), "selrazo-ruta-" + System.Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(archivo, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><connectionStrings><add name=\"globalConexion\" connectionString=\""
                + SecurityElement.Escape(Datos.Cadena) + "\"/></connectionStrings></configuration>");
            return archivo;
        }
    }

    [Collection("Informes")]
    public class RutaBdTests
    {
        [Fact]
        public void La_grafica_de_propinas_de_otra_empresa_lee_su_base()
        {
            Cargar();
            DataTable grafica = Ver(() => new drarolorVentasPropinas(Reporte, RutaBd.Archivo()), Inicio, Fin, "btnGrafica", f => Grilla(Ventana<drarolorGraficar>(), "grdDatos"));
            Assert.Equal(10m, (decimal)Fila(grafica, "codigo", "10")["ValorPropina"]);
        }
    }
}
