/*
 * Builds the line items of one Rappi order as a DataTable shaped for the sales grid. It first
 * checks whether the RappiPedidosItems table exists. If it does, each stored item is enriched with
 * tax, cost and warehouse data from clsReferencias.SeleccionarFacturacionPOS, and fixed defaults
 * are added. When the table is missing or has no rows for the order, the empty table is handed to
 * ObtenerDetallesPedidoDesdeLog and its result is returned instead. Any failure is rethrown
 * wrapped in a single Exception that keeps the original as InnerException.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using DevExpress.XtraPrinting;
using SELRAZO.Formularios;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        #region obtener detalles
        // Método para obtener los detalles del pedido
        private DataTable ObtenerDetallesPedidoRappi(string orderId)
        {
            // Everything, including the fallback calls, runs inside this try, so errors from
            // ObtenerDetallesPedidoDesdeLog are wrapped too.
            try
            {
                // Crear un DataTable con la estructura de los productos del pedido
                DataTable dtDetalles = new DataTable();
                // The schema is built before any query because the fallback receives this same
                // empty table, so both paths return identical columns.
                dtDetalles.Columns.Add("IdReferencia", typeof(string));
                dtDetalles.Columns.Add("Descripcion", typeof(string));
                dtDetalles.Columns.Add("Cantidad", typeof(decimal));
                dtDetalles.Columns.Add("Valor", typeof(decimal));
                dtDetalles.Columns.Add("impoconsumo", typeof(decimal));
                dtDetalles.Columns.Add("IVA", typeof(decimal));
                dtDetalles.Columns.Add("Descuento", typeof(decimal));
                dtDetalles.Columns.Add("estado", typeof(string));
                dtDetalles.Columns.Add("imprimir", typeof(bool));
                dtDetalles.Columns.Add("oculto", typeof(bool));
                dtDetalles.Columns.Add("idregistro", typeof(string));
                dtDetalles.Columns.Add("tipo", typeof(bool));
                dtDetalles.Columns.Add("comandaenviada", typeof(bool));
                dtDetalles.Columns.Add("fechaenviocomanda", typeof(DateTime));
                dtDetalles.Columns.Add("costo", typeof(decimal));
                dtDetalles.Columns.Add("ipc", typeof(decimal));
                dtDetalles.Columns.Add("icui", typeof(decimal));
                dtDetalles.Columns.Add("ibua", typeof(decimal));
                dtDetalles.Columns.Add("idbodega", typeof(string));
                dtDetalles.Columns.Add("SubTotal", typeof(decimal));
                dtDetalles.Columns.Add("ID", typeof(string));
                dtDetalles.Columns.Add("Numero", typeof(string));
                dtDetalles.Columns.Add("idvendedor", typeof(string));

                // If the "globalConexion" entry is absent, ConnectionStrings returns null and the
                // NullReferenceException ends up in the outer catch.
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    cn.Open();

                    // Primero verificar si existe la tabla RappiPedidosItems
                    SqlCommand cmdVerificar = new SqlCommand(
                        "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiPedidosItems'", cn);

                    // COUNT(*) gives 0 when no table of that name exists. TABLE_NAME is matched
                    // without a schema, so a table in any schema counts.
                    int existeTabla = Convert.ToInt32(cmdVerificar.ExecuteScalar());

                    // The early return leaves the using block, so the connection is disposed
                    // before the method returns.
                    if (existeTabla == 0)
                    {
                        // Si no existe la tabla, buscar en el log del pedido
                        return ObtenerDetallesPedidoDesdeLog(orderId, dtDetalles);
                    }

                    // Buscar detalles del pedido en la base de datos
                    SqlCommand cmd = new SqlCommand(
                        "SELECT Sku, Nombre, Cantidad, PrecioUnitario " +
                        "FROM RappiPedidosItems WHERE OrderId = @orderId", cn);

                    // AddWithValue infers the SQL type from the C# string, so orderId is sent as
                    // NVARCHAR.
                    cmd.Parameters.AddWithValue("@orderId", orderId);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Records whether the loop saw any row, because an empty result and a
                        // missing table both go to the log fallback.
                        bool tieneFilas = false;

                        while (dr.Read())
                        {
                            tieneFilas = true;
                            // A NULL Sku or Nombre becomes "" through DBNull.ToString(). By
                            // contrast, a NULL Cantidad or PrecioUnitario makes Convert.ToDecimal
                            // throw InvalidCastException, which aborts the whole method.
                            string sku = dr["Sku"].ToString();
                            string nombre = dr["Nombre"].ToString();
                            decimal cantidad = Convert.ToDecimal(dr["Cantidad"]);
                            decimal precioUnitario = Convert.ToDecimal(dr["PrecioUnitario"]);

                            // Consultar información de la referencia
                            DataTable dtReferencia = null;
                            try
                            {
                                // A failed lookup is only logged to the console. The item is still
                                // added, with the zero defaults below.
                                dtReferencia = clsReferencias.SeleccionarFacturacionPOS(sku);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine($"Error al buscar referencia {sku}: {ex.Message}");
                            }

                            // Agregar fila al DataTable de detalles
                            DataRow drDetalle = dtDetalles.NewRow();
                            drDetalle["IdReferencia"] = sku;
                            drDetalle["Descripcion"] = nombre;
                            drDetalle["Cantidad"] = cantidad;
                            drDetalle["Valor"] = precioUnitario;

                            // Only the first row of the lookup result is used, even if it returned
                            // several.
                            if (dtReferencia != null && dtReferencia.Rows.Count > 0)
                            {
                                try
                                {
                                    // Comparing ToString() with "" maps DBNull to 0 before
                                    // conversion. A non-numeric text still throws and lands in the
                                    // catch below.
                                    drDetalle["impoconsumo"] = dtReferencia.Rows[0]["impoconsumo"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["impoconsumo"]);
                                    drDetalle["IVA"] = dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["IVA"]);
                                    drDetalle["costo"] = dtReferencia.Rows[0]["costoreal"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["costoreal"]);
                                    // The DataRow indexer yields DBNull rather than null, so ?.
                                    // and ?? do not trigger here. DBNull already becomes ""
                                    // through ToString().
                                    drDetalle["idbodega"] = dtReferencia.Rows[0]["idbodega"]?.ToString() ?? "";
                                    drDetalle["ipc"] = dtReferencia.Rows[0]["ipc"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["ipc"]);
                                    drDetalle["icui"] = dtReferencia.Rows[0]["icui"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["icui"]);
                                    drDetalle["ibua"] = dtReferencia.Rows[0]["ibua"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["ibua"]);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine($"Error al procesar campos del producto: {ex.Message}");
                                    // Valor predeterminado en caso de error
                                    drDetalle["impoconsumo"] = 0;
                                    drDetalle["IVA"] = 0;
                                    drDetalle["costo"] = 0;
                                    drDetalle["idbodega"] = "";
                                    drDetalle["ipc"] = 0;
                                    drDetalle["icui"] = 0;
                                    drDetalle["ibua"] = 0;
                                }
                            }
                            else
                            {
                                // Valores predeterminados si no se encuentra la referencia
                                drDetalle["impoconsumo"] = 0;
                                drDetalle["IVA"] = 0;
                                drDetalle["costo"] = 0;
                                drDetalle["idbodega"] = "";
                                drDetalle["ipc"] = 0;
                                drDetalle["icui"] = 0;
                                drDetalle["ibua"] = 0;
                            }

                            // Campos fijos
                            drDetalle["Descuento"] = 0;
                            drDetalle["estado"] = "E";
                            drDetalle["imprimir"] = false;
                            drDetalle["oculto"] = false;
                            // ToString("N") gives 32 hex digits with no dashes, and the first 15
                            // are kept, for example "3f2a9c0b7d1e4a5".
                            drDetalle["idregistro"] = Guid.NewGuid().ToString("N").Substring(0, 15);
                            drDetalle["tipo"] = false;
                            drDetalle["comandaenviada"] = false;
                            // DBNull.Value is needed because a DateTime column cannot hold null.
                            drDetalle["fechaenviocomanda"] = DBNull.Value;
                            // SubTotal is quantity times unit price, with no tax or discount
                            // applied; for example, 2 × 12500 gives 25000.
                            drDetalle["SubTotal"] = cantidad * precioUnitario;
                            // A second GUID is drawn, so ID differs from idregistro. It is "_"
                            // plus 15 hex digits, 16 characters in total.
                            drDetalle["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                            drDetalle["Numero"] = "";
                            drDetalle["idvendedor"] = DBNull.Value;

                            // The row is added only after every column is assigned.
                            dtDetalles.Rows.Add(drDetalle);
                        }

                        // Si no se encontraron filas en la base de datos, intentamos obtener del log
                        if (!tieneFilas)
                        {
                            // This is reached only when the reader returned nothing, so the table
                            // passed on is still empty. The reader and connection remain open
                            // until this call returns.
                            return ObtenerDetallesPedidoDesdeLog(orderId, dtDetalles);
                        }
                    }
                }

                // Reached only when at least one item row was read from RappiPedidosItems.
                return dtDetalles;
            }
            catch (Exception ex)
            {
                // The new message prefixes the original one, and the original exception is kept as
                // InnerException for its stack trace.
                throw new Exception($"Error al obtener detalles del pedido: {ex.Message}", ex);
            }
        }
        #endregion
    }
}
