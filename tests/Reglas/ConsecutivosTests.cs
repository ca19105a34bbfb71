/*
 * Checks clsConsecutivos.ConsecutivoFacDisponible, which decides whether a resolution's current
 * number still lies within its range. Disponible opens its own connection and transaction, binds
 * an adapter's SelectCommand to both, and commits before returning the answer. Datos.Consecutivo
 * creates each sequence from an id, a type, a prefix, a current number and a last number. The
 * Reglas collection keeps these xUnit classes from running in parallel with one another on the
 * shared database.
 */
using System.Data.SqlClient;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Xunit;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// The range rule of a billing resolution, read the way the invoice save reads it: on the
    /// save's own connection and transaction.
    /// </summary>
    [Collection("Reglas")]
    public class ConsecutivosTests
    {
        private static bool Disponible(string id)
        {
            using (SqlConnection cn = new SqlConnection(Datos.Cadena))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                using (SqlDataAdapter da = new SqlDataAdapter())
                {
                    // Only the connection and transaction are set on the command, and the function
                    // has to work with that adapter alone.
                    da.SelectCommand = new SqlCommand { Connection = cn, Transaction = tr };
                    bool disponible = clsConsecutivos.ConsecutivoFacDisponible(id, da);
                    // The commit ends the transaction before the using blocks dispose the adapter
                    // and the connection.
                    tr.Commit();
                    return disponible;
                }
            }
        }

        [Fact]
        public void Un_rango_es_disponible_hasta_su_ultimo_numero_y_no_despues()
        {
            // 9101 is at 100 with a last number of 100, so its current number is its last one and
            // is still available; 9102 at 101 is one past its range.
            Datos.Consecutivo("9101", "FAC", "", 100, 100);
            Datos.Consecutivo("9102", "FAC", "", 101, 100);

            Assert.True(Disponible("9101"));
            Assert.False(Disponible("9102"));
        }

        [Fact]
        public void Los_numeros_guardados_con_su_prefijo_se_comparan_sin_el()
        {
            Datos.Consecutivo("9103", "FAC", "FE", 0, 0);
            // Both values are rewritten with the FE prefix. With the prefix stripped, 5001 is past
            // 5000, so the number is not available.
            Datos.Ejecutar("update Consecutivos set Actual='FE5001', Hasta='FE5000' where IdConsecutivo='9103'");

            Assert.False(Disponible("9103"));
        }
    }
}
