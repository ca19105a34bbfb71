/*
 * Reads purchase orders, stored as a header in OrdenesCompra1 and lines in OrdenesCompra2 with
 * per-line pending quantities in saldoscompras, and saves an order with its lines in one
 * transaction. Each read method builds a clsAccesoDatos, runs one parameterized query and returns
 * its DataTable; the navigation methods step through the orders of one consecutive series ordered
 * by numero. Guardar opens its own SqlConnection, may draw a new number from clsConsecutivos,
 * upserts the header, then deletes and reinserts all lines and balances before committing. Errors
 * are rethrown as a plain Exception with the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsOrdenesCompra
    {
        //Consultar los datos de las ordenes de pedido
        public static DataTable Seleccionar(string Numero)
        {
            // Returns every header column for one order number; no match gives an empty table.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"select * 
                                                             from OrdenesCompra1 
                                                             where numero=@numero",
                                                new SqlParameter("numero", Numero));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Consultar los datos del detalle de las ordenes de pedido
        public static DataTable SeleccionarDetalle(string Numero)
        {
            // Returns the line columns used for an order's detail, in the listed order; lines come
            // back in no guaranteed order because the query has no ORDER BY.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosDetalleOrden = new DataTable();
            try
            {
                DatosDetalleOrden = DatosConsulta.EjecutarQry(
                                                @"select ID, Numero, IdReferencia, Descripcion, idunidad, CantidadPedida, Valor, Descuento, Iva, IdCentroCosto
                                                                 from OrdenesCompra2 where numero=@numero",
                                                new SqlParameter("numero", Numero));
                return DatosDetalleOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosDetalleOrden.Dispose();
            }
        }

        //Retorna el primer registro de la tabla de ordenes de compra por consecutivo
        public static DataTable SeleccionarPrimerRegistroConsecutivo(string idconsecutivo)
        {
            // Only orders whose idconsecutivo matches are considered, so each consecutive series
            // is navigated on its own; this returns the lowest numero in that series.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1  * 
                                                             from OrdenesCompra1 
                                                             where idconsecutivo=@idconsecutivo
                                                             order by numero asc",
                                                new SqlParameter("idconsecutivo", idconsecutivo));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Retorna el ultimo registro de la tabla de ordenes de compra por consecutivo
        public static DataTable SeleccionarUltimoRegistroConsecutivo(string idconsecutivo)
        {
            // Same filter as the first-record query ordered descending, giving the highest numero
            // in the series.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();

            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1   * 
                                                             from OrdenesCompra1 
                                                             where idconsecutivo=@idconsecutivo
                                                             order by numero desc",
                                                new SqlParameter("idconsecutivo", idconsecutivo));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Retorna el siguiente registro de la tabla de ordenes de compra por consecutivo
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            // Returns the next order after Numero within the same series, or an empty table when
            // Numero is already the last. Comparison and order follow numero's SQL type and
            // collation, which applies to numbers that carry a prefix as built in Guardar.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1   * 
                                                             from OrdenesCompra1 
                                                             where  numero>@numero AND idconsecutivo=@idconsecutivo
                                                             order by numero asc",
                                                new SqlParameter("numero", Numero),
                                                new SqlParameter("idconsecutivo", idconsecutivo));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Retorna el anterior registro de la tabla de ordenes de compra por consecutivo
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, string idconsecutivo)
        {
            // Returns the previous order before Numero within the same series, or an empty table
            // when Numero is the first.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1  * 
                                                             from OrdenesCompra1 
                                                             where  numero < @numero AND idconsecutivo=@idconsecutivo
                                                             order by numero desc",
                                                new SqlParameter("numero", Numero),
                                                new SqlParameter("idconsecutivo", idconsecutivo));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }

        //Retorna los registros por un filtro
        public static DataTable SeleccionarFiltradoConsecutivo(string Filtro, int IdConsecutivo)
        {
            // Loads every order of the series, joined to Proveedores so that RazonSocial is
            // available, and then filters in memory with a DataTable expression; the inner join
            // leaves out orders whose Nit has no provider row.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                // A blank or whitespace-only filter returns null, not an empty table, so callers
                // must check for null; a null Filtro throws here and is rethrown wrapped.
                if (Filtro.Trim() == "")
                    return null;

                // IdBodega is aliased CentroCostos, so filter expressions must use that name; the
                // series id is sent as its decimal string form.
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"SELECT oc1.Numero, oc1.Anulado, oc1.Nit, p.RazonSocial, oc1.IdBodega AS CentroCostos, oc1.FechaCreacion
                                                             from OrdenesCompra1 oc1
	                                                            INNER JOIN Proveedores p ON oc1.Nit=p.Nit  
                                                             where IdConsecutivo=@idconsecutivo
                                                                    order by oc1.Numero desc",
                                                new SqlParameter("idconsecutivo", IdConsecutivo.ToString()));

                // Filtro uses DataColumn expression syntax over the selected columns, so "Anulado
                // = 0" keeps only orders that are not annulled; an invalid expression throws and
                // is rethrown. Matching rows are sorted by Numero descending.
                DataRow[] FilasFiltradas = DatosOrden.Select(Filtro, "Numero desc");
                // Clone copies the schema without rows, so ImportRow can add the selected rows
                // with the same columns.
                DataTable DatosFiltrados = DatosOrden.Clone();
                // At most 1000 rows are copied: with 1500 matches, the result holds the first 1000
                // in descending Numero order.
                for (int i = 0; i < FilasFiltradas.Length && i < 1000; i++)
                    DatosFiltrados.ImportRow(FilasFiltradas[i]);

                return DatosFiltrados;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Consultar si la orden ha sido utilizada en compras
        public static DataTable OrdenEnCompras(string Numero)
        {
            // Returns every Compras2 line that references the order, so a non-empty table means
            // the order has been used in purchases.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"select * 
                                                             from Compras2 
                                                             where NumOrdenCompra=@numero",
                                                new SqlParameter("numero", Numero));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Consultar si la orden ha sido utilizada en entradas
        public static DataTable OrdenEnEntradasMercancias(string Numero)
        {
            // Same check against EntradasMercancia2, returning the goods-entry lines that
            // reference the order.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"select * 
                                                             from EntradasMercancia2 
                                                             where NumOrdenCompra=@numero",
                                                new SqlParameter("numero", Numero));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Consultar ÓRDENES DE COMPRAS
        public static DataTable ConsultarOrdenCompras(string Codigo)
        {
            // Lists a provider's open orders: not annulled, not completed and with at least one
            // line, newest FechaCreacion first. The DISTINCT subquery keeps one row per order
            // however many lines it has, and the left join keeps orders whose IdBodega has no
            // Bodegas row, with a null Bodega.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosOrden = new DataTable();
            try
            {
                DatosOrden = DatosConsulta.EjecutarQry(
                                                @"Select oc1.Numero, oc1.Mes, oc1.Nit, P.RazonSocial as Proveedor, B.Descripcion AS Bodega, oc1.FechaCreacion, oc1.Observaciones, oc1.OrdenCompletada               
                                                    from OrdenesCompra1 oc1
                                                        inner join (select distinct Numero from OrdenesCompra2) oc2 ON oc1.Numero=oc2.Numero
                                                        inner join Proveedores P on oc1.Nit=P.Nit 
                                                        left join  Bodegas B on  oc1.IdBodega=B.IdBodega
                                                    where oc1.Nit=@nit 
                                                    AND oc1.Anulado=0 and oc1.OrdenCompletada=0
                                                    order by oc1.FechaCreacion desc ",
                                                new SqlParameter("nit", Codigo));
                return DatosOrden;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosOrden.Dispose();
            }
        }

        //Seleccionar los saldos de ordenes de compra
        public static DataTable SaldosOrdenesCompras(string paraNit, string paraID)
        {
            // Computes the remaining balance of one order line as cantidad + salidas - entradas;
            // for cantidad 10, entradas 4 and salidas 1, Saldo is 7. A zero balance, an annulled
            // order or another Nit yields no row.
            clsAccesoDatos DatosConsulta= new clsAccesoDatos();
            DataTable DatosSaldosCompra = new DataTable();
            try
            {
                SqlParameter nit = new SqlParameter("nit", paraNit);
                SqlParameter id = new SqlParameter("id", paraID);

                DatosSaldosCompra = DatosConsulta.EjecutarQry(@"select scomp.cantidad+scomp.salidas-scomp.entradas AS Saldo
                                                                from OrdenesCompra1 oc1
	                                                                inner join OrdenesCompra2 oc2 ON oc1.Numero=oc2.Numero
                                                                    inner join saldoscompras scomp on oc2.ID=scomp.ID
                                                                where oc1.Nit=@nit	                                                                
	                                                                AND oc1.Anulado=0
                                                                    AND scomp.ID=@id
	                                                                AND scomp.Cantidad +scomp.salidas-scomp.entradas<>0", nit, id);


                return DatosSaldosCompra;
            }
            catch (Exception ex)
            {
                // Here the new exception's message is the caught exception's stack trace text
                // rather than its message.
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            { DatosConsulta.Dispose(); DatosSaldosCompra.Dispose(); }
        }

        //Guardar los datos
        public static string Guardar(string Numero, bool Anulado, string Proveedor, string Descuento,
                                    string Montaje, string Observaciones, string FechaCreacion,
                                    bool OrdenCompletada, DataTable dtDetalleOrden, string IdBodega, int moneda,
                                    float tasacambio, string idconsecutivo, string CentroCosto, string Solicita, 
                                    string Aprueba)
        {
            // Accion stays 0 for a new order and becomes 2 when a number was supplied; only the
            // value 2 is ever tested.
            int Accion = 0;
            SqlConnection DatosConexion = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter DatosConsulta = new SqlDataAdapter();
            DataTable DatosOrdenCompras = new DataTable();

            try
            {
                // Reads the "globalConexion" connection string; if that entry is absent the
                // indexer returns null and this line throws before any transaction exists.
                DatosConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                DatosConexion.Open();

                // Every statement from here up to the commit runs inside this one transaction.
                transaction = DatosConexion.BeginTransaction();

                // The adapter serves only as a holder for one SqlCommand that is bound to the
                // connection and transaction and reused for every statement below; the same
                // adapter is passed to clsConsecutivos.
                DatosConsulta.SelectCommand = new SqlCommand();
                DatosConsulta.SelectCommand.Connection = DatosConexion;
                DatosConsulta.SelectCommand.Transaction = transaction;


                // A blank Numero marks a new order: the series' next number and its prefix are
                // read, the series counter is advanced, and the stored number becomes prefix plus
                // number, so a prefix "OC" with number "125" gives "OC125". These calls receive
                // the adapter whose command carries the open transaction.
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(idconsecutivo, DatosConsulta);
                    string Prefijo = clsConsecutivos.SeleccionarPrefijo(idconsecutivo, DatosConsulta);
                    clsConsecutivos.AumentarConsecutivo(idconsecutivo, Numero, Prefijo, DatosConsulta);
                    Numero = Prefijo + Numero;
                }
                else
                    Accion = 2;

                // For a newly generated number, an existing order with that number aborts the
                // save; the throw lands in the catch, which rolls the transaction back.
                // Seleccionar runs through clsAccesoDatos, not through this transaction.
                if (Accion != 2)
                {
                    DataTable DatosDocumentoInterno = Seleccionar(Numero);

                    if (DatosDocumentoInterno.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }
                
               
                string Ins = "";
              

                // The update changes an existing header, and the insert runs only when no header
                // with that number exists, so one batch serves new and edited orders. Mes,
                // FechaCreacion and IdConsecutivo appear only in the insert, so an edit keeps
                // their values from the first save.
                Ins = string.Format(@" update ordenescompra1
	                                            set Anulado=@anulado,
                                                    Nit=@nit,
                                                    Descuento=@descuento,
                                                    IdMontajeSolicitud=@idmontajesolicitud,
                                                    Observaciones=@observaciones,
                                                    OrdenCompletada=@ordencompletada,
                                                    IdUsuario=@idusuario,
                                                    IdBodega=@idbodega,
                                                    IdCentroCosto=@idcentrocosto,
                                                    fechamodificacion=@fechamodificacion,
                                                    moneda=@moneda,
                                                    tasacambio=@tasacambio,
                                                    Solicita=@solicita,
                                                    Aprueba=@aprueba

	                                        where  numero=@numero;

	                                        insert into ordenescompra1(Numero, Mes, Anulado, Nit, Descuento, IdMontajeSolicitud, Observaciones, FechaCreacion, OrdenCompletada, IdUsuario, IdBodega, fechamodificacion, moneda, tasacambio, IdConsecutivo, IdCentroCosto, Solicita, Aprueba)
	                                        select @numero, @mes, @anulado, @nit, @descuento, @idmontajesolicitud, @observaciones, @fechacreacion, @ordencompletada, @idusuario, @idbodega, @fechamodificacion, @moneda, @tasacambio, @idconsecutivo, @idcentrocosto, @solicita, @aprueba
                                            where NOT EXISTS(select Numero from ordenescompra1 where numero=@numero);");

                DatosConsulta.SelectCommand.CommandText = Ins;
                DatosConsulta.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // The month stored is the first six characters of drarolorLogin.Mes, so Mes must have
                // at least six characters or Substring throws and the whole save is rolled back.
                DatosConsulta.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                DatosConsulta.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("nit", Proveedor);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("idmontajesolicitud", Montaje);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                // Both dates are set to the current time, but on an edit only fechamodificacion
                // takes effect because the update does not set FechaCreacion.
                DatosConsulta.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("ordencompletada", OrdenCompletada);
                // The saving user is taken from drarolorLogin, not from a parameter of this
                // method.
                DatosConsulta.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("moneda", moneda);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("tasacambio", tasacambio);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("idconsecutivo", idconsecutivo);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("idcentrocosto", CentroCosto);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("solicita", Solicita);
                DatosConsulta.SelectCommand.Parameters.AddWithValue("aprueba", Aprueba);

                // Parameters are cleared after each statement because AddWithValue appends, and
                // the next statement adds its own set using the same names.
                DatosConsulta.SelectCommand.ExecuteNonQuery();
                DatosConsulta.SelectCommand.Parameters.Clear();

                // This single numero parameter serves both deletes that follow.
                DatosConsulta.SelectCommand.Parameters.AddWithValue("numero", Numero);

                // All existing lines and balances of the order are removed and rebuilt from
                // dtDetalleOrden, so a line missing from that table disappears, and an empty table
                // leaves the order with no lines.
                Ins = @"delete from ordenescompra2 where numero=@numero";
                DatosConsulta.SelectCommand.CommandText = Ins;
                DatosConsulta.SelectCommand.ExecuteNonQuery();

                Ins = @"delete from saldoscompras where numero=@numero";
                DatosConsulta.SelectCommand.CommandText = Ins;
                DatosConsulta.SelectCommand.ExecuteNonQuery();

                DatosConsulta.SelectCommand.Parameters.Clear();

                string ID = "";
                // Each detail row becomes one OrdenesCompra2 row and, unless the order is
                // annulled, one saldoscompras row with the same ID.
                for (int i = 0; i < dtDetalleOrden.Rows.Count; i++)
                {
                    // The line ID comes from General.GenerarID using the order number, length 6
                    // and the row index, so IDs follow row positions and are regenerated on every
                    // save.
                    ID = GenerarID(6, Numero, i);

                    Ins = string.Format(
                                    @"insert into OrdenesCompra2(ID, Numero, IdReferencia, Descripcion, CantidadPedida, Valor, Descuento, IVA, IdCentroCosto, idunidad)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidadpedida, @valor, @descuento, @iva, @idcentrocosto, @idunidad)");

                    DatosConsulta.SelectCommand.Parameters.AddWithValue("ID", ID);
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleOrden.Rows[i]["IdReferencia"].ToString());
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleOrden.Rows[i]["Descripcion"].ToString());
                    // CantidadPedida is parsed with NumberStyles.Float under the current culture,
                    // which accepts a sign, a decimal separator and an exponent but no group
                    // separators; a blank or non-numeric cell throws and rolls back the whole
                    // save.
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("cantidadpedida", decimal.Parse(dtDetalleOrden.Rows[i]["CantidadPedida"].ToString(), System.Globalization.NumberStyles.Float));
                    // Valor, Descuento and IVA are passed as the raw cell objects, so their SQL
                    // parameter types follow the column types of dtDetalleOrden.
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("valor", dtDetalleOrden.Rows[i]["Valor"]);
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleOrden.Rows[i]["Descuento"]);
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("iva", dtDetalleOrden.Rows[i]["IVA"]);
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("idcentrocosto", dtDetalleOrden.Rows[i]["IdCentroCosto"].ToString());
                    DatosConsulta.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleOrden.Rows[i]["idunidad"].ToString());
                    DatosConsulta.SelectCommand.CommandText = Ins;
                    DatosConsulta.SelectCommand.ExecuteNonQuery();

                    DatosConsulta.SelectCommand.Parameters.Clear();
                    
                    // Annulled orders keep their lines but get no balance rows, so they add no
                    // pending quantity.
                    if(!Anulado)
                    {
                        // A new balance starts with the ordered quantity and zero entradas,
                        // salidas and saldoinicial, so its first Saldo, cantidad + salidas -
                        // entradas, equals CantidadPedida.
                        Ins = string.Format(
                                            @"  insert into saldoscompras(id, numero, mes, referencia, cantidad, entradas, salidas, saldoinicial)
                                                    select @id, @numero, @mes, @referencia, @cantidad, @entradas, @salidas, @saldoinicial  ");

                        DatosConsulta.SelectCommand.CommandText = Ins;
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("id", ID);
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        // Uses the same six-character month that was stored on the header.
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleOrden.Rows[i]["IdReferencia"].ToString());
                        // Parsed with the default decimal style under the current culture, which
                        // allows group separators but no exponent.
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleOrden.Rows[i]["CantidadPedida"].ToString()));
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("entradas", decimal.Parse("0"));
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("salidas", decimal.Parse("0"));
                        DatosConsulta.SelectCommand.Parameters.AddWithValue("saldoinicial", decimal.Parse("0"));

                        DatosConsulta.SelectCommand.ExecuteNonQuery();
                        DatosConsulta.SelectCommand.Parameters.Clear();
                    }
                    
                }

                // The commit happens only after every line is written; the returned Numero
                // includes the prefix when a number was generated.
                transaction.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                // transaction is still null when the failure happened before BeginTransaction, for
                // example while opening the connection, so there is nothing to roll back.
                if (transaction != null)
                    transaction.Rollback();

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closes the connection only if it is open, then disposes the objects created at
                // the start.
                if (DatosConexion.State == ConnectionState.Open)
                    DatosConexion.Close();

                DatosConexion.Dispose();
                DatosConsulta.Dispose();
                DatosOrdenCompras.Dispose();
            }
        }

        /// <summary>
        /// Forwards to General.GenerarID with the arguments reordered: length comes first here and
        /// second there.
        /// </summary>
        static string GenerarID(int longitud, string Numero, int id)
        {
            return General.GenerarID(Numero, longitud,id);
        }
    }
}
