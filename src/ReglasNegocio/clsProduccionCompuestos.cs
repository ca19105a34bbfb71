/*
 * Reads and saves production records for composite items kept in three tables keyed by numero: a
 * header in ProduccionCompuestos1, product lines in ProduccionCompuestos2 and material lines in
 * ProduccionCompuestos3. Each read method runs one query through a fresh clsAccesoDatos and
 * returns a DataTable, and the first, last, next and previous lookups walk headers in numero
 * order. The three write methods open one connection and transaction and reuse one SqlDataAdapter
 * whose SelectCommand carries every statement. They pass that adapter to clsEntradas, clsSalidas
 * and clsReferencias, so all of the work commits or rolls back together. Parameters are cleared
 * after each statement because that command is reused.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraBars;
using System.Windows.Forms;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields, so each call stands alone apart from any adapter a
    /// caller passes in.
    /// </summary>
    class clsProduccionCompuestos
    {
        /// <summary>
        /// Returns every header column for one production number. A null Numero is sent as an empty
        /// string, because ADO.NET treats a parameter whose value is a C# null as not supplied and
        /// the query would fail.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select * 
                                                             from ProduccionCompuestos1 
                                                             where numero=@numero")
                                                            , new SqlParameter("numero", Numero ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                // Callers receive a new plain Exception with the original message and the
                // original's inner exception. The original exception object and its type are not
                // carried on. Every read method below wraps errors the same way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The clsAccesoDatos instance is released on success and on failure, and each read
                // method creates and releases its own.
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists the number, entry number, exit number and date of the headers that match a
        /// condition the caller writes. string.Format places Filtro as the whole WHERE clause, so
        /// it must be a complete SQL condition over ProduccionCompuestos1 columns, such as Anulado
        /// = 0.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                // A blank or whitespace-only filter returns null instead of a table, so callers
                // must test for null before reading rows. A null Filtro fails at Trim and reaches
                // the catch below.
                if (Filtro.Trim() == "")
                    return null;

                dt = acceso.EjecutarQry(string.Format(@"select Numero, NumeroEntrada, NumeroSalida, Fecha
                                                             from ProduccionCompuestos1
                                                             where {0}"
                                                            , Filtro));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns a reference row only when ManejaInventario is 0, and adds PrecioInicial and a
        /// constant Anulado of 0. PrecioInicial is the highest supplier cost in
        /// Referencias_Proveedores, or 0 when the reference has no supplier rows; with supplier
        /// costs 10 and 12 it is 12. A reference with ManejaInventario set gives no row.
        /// </summary>
        public static DataTable SeleccionarReferencias(string IdReferencia)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select r.*, 
                                                                (select ISNULL(MAX(costo),0) from Referencias_Proveedores rp where rp.IdReferencia=r.IdReferencia) AS PrecioInicial,
                                                                0 AS Anulado
                                                             from Referencias r 
                                                             where r.IdReferencia=@idreferencia and r.ManejaInventario=0")
                                                            , new SqlParameter("idreferencia", IdReferencia ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists the components of composite IdReferencia from ReferenciasCompuestos, with the
        /// description, cost and unit taken from each component's own Referencias row. The left
        /// join keeps a component that is missing from Referencias, with those columns null. Saldo
        /// sums SaldoInicial + Compras + Entradas - Ventas - Salidas over the component's
        /// SaldosBodega rows for IdBodega, and is 0 when there are none: 5 + 10 + 2 - 4 - 1 gives
        /// 12. ID starts empty and CantidadTotal starts at 0 as a float, for the caller to fill.
        /// </summary>
        public static DataTable SeleccionarReferenciaCompuesto(string IdReferencia, string IdBodega)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                // The joins compare UPPER of both sides, so references match whatever their letter
                // case, while the WHERE on IdCompuesto compares the value as given. The inner join
                // to Referencias returns rows only when the composite itself exists there.
                dt = acceso.EjecutarQry(string.Format(@"SELECT 
                                                            '' as ID, 
                                                            rc.IdReferencia,
                                                            ref.Referencia as Descripcion,
                                                            rc.Cantidad,
                                                            ref.Costo as Valor,
                                                            ref.IdUnidad as IdUnidad,
                                                            ISNULL((
                                                                SELECT SUM(ISNULL(sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Ventas - sb.Salidas, 0))
                                                                FROM SaldosBodega sb 
                                                                WHERE UPPER(rc.IdReferencia) = UPPER(sb.IdReferencia)
                                                                AND sb.IdBodega = @idbodega
                                                            ), 0) as Saldo,
                                                            CAST(0 as float) as CantidadTotal
                                                        FROM Referencias r
                                                        INNER JOIN ReferenciasCompuestos rc ON UPPER(rc.IdCompuesto) = UPPER(r.IdReferencia)
                                                        LEFT JOIN Referencias ref ON UPPER(rc.IdReferencia) = UPPER(ref.IdReferencia)
                                                        WHERE rc.IdCompuesto = @idreferencia")
                                                            , new SqlParameter("idreferencia", IdReferencia ?? "")
                                                            , new SqlParameter("idbodega", IdBodega ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Runs on the caller's adapter, so the query uses whatever connection and transaction its
        /// SelectCommand already has. It differs from the other overload in four ways: ID repeats
        /// the component IdReferencia, lote is empty, Saldo comes from the matching SaldosBodega
        /// row rounded to two decimals rather than summed, and components with a null or empty
        /// IdReferencia are left out. The ISNULL condition keeps components that have a row for
        /// this bodega and also those with no stock row, where the left join gives null.
        /// </summary>
        public static DataTable SeleccionarReferenciaCompuesto(string IdReferencia, string IdBodega, System.Data.SqlClient.SqlDataAdapter parasqladapt)
        {
            DataTable dt = new DataTable();


            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                string query = string.Format(@"select rc.IdReferencia as ID, rc.IdReferencia, '' as lote, 
                                        (select ref.Referencia from referencias ref where rc.IdReferencia=ref.IdReferencia) as Descripcion, 
                                        rc.Cantidad,
                                        (select ref.Costo from referencias ref where rc.IdReferencia=ref.IdReferencia) as Valor,
                                        round(ISNULL(sb.SaldoInicial+sb.Compras+sb.Entradas-sb.Ventas-sb.Salidas,0),2) as Saldo, 
                                        0 as CantidadTotal
                                    from Referencias r
                                    inner join ReferenciasCompuestos as rc on rc.IdCompuesto = r.IdReferencia
                                    left join SaldosBodega sb on sb.IdReferencia=rc.IdReferencia and sb.IdBodega=@idbodega
                                    where rc.IdCompuesto = @idreferencia 
                                    and ISNULL(sb.IdBodega, @idbodega)= @idbodega
                                    and rc.IdReferencia is not null
                                    and rc.IdReferencia <> ''"
                                                            , bdAdmitivo);

                // This overwrites the caller's command text, so a caller that reuses the adapter
                // must set its own command text again afterwards.
                parasqladapt.SelectCommand.CommandText = query;
                parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                parasqladapt.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                // Clearing in finally, even after a failure, strips the idbodega and idreferencia
                // parameters from the shared command. The next statement on it can then add
                // parameters with the same names.
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the material lines of one production from ProduccionCompuestos3, with each
        /// line's unit from Referencias matched regardless of letter case. A line whose reference
        /// is not found gets an empty IdUnidad instead of null.
        /// </summary>
        public static DataTable SeleccionarDetalleMateriales(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = acceso.EjecutarQry(string.Format(@"select p.id, 
                                                           p.numero, 
                                                           p.id_idproducto, 
                                                           p.idproducto, 
                                                           p.idreferencia, 
                                                           p.descripcion, 
                                                           p.cantidad,  
                                                           p.cantidadtotal, 
                                                           p.saldo, 
                                                           p.costo,
                                                           ISNULL(r.IdUnidad, '') as IdUnidad
                                                    from ProduccionCompuestos3 p
                                                    left join Referencias r on UPPER(p.idreferencia) = UPPER(r.IdReferencia)
                                                    where p.numero=@numero"
                                                            , bdAdmitivo)
                                                            , new SqlParameter("numero", Numero)
                                                            );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the product lines of one production. cantidadproducida falls back to cantidad
        /// when it was never stored, and the value goes through float to decimal(14,4): cantidad 5
        /// with no produced quantity gives 5.0000. saldo repeats the stored produced quantity
        /// without that fallback, so it stays null in the same case. A null Costo becomes 0.
        /// </summary>
        public static DataTable SeleccionarDetalleProductos(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select p.id as id, 
                       p.numero as numero, 
                       p.idreferencia as idreferencia, 
                       p.descripcion as descripcion, 
                       p.cantidad as cantidad, 
                       cast(isnull(cast(p.cantidadproducida as float), cast(p.cantidad as float)) as decimal(14,4)) as cantidadproducida,
                       cast(p.cantidadproducida as decimal(14,4)) as saldo,
                       isnull(p.Costo,0) as Costo,
                       r.IdUnidad as IdUnidad
                from ProduccionCompuestos2 p
                left join Referencias r on UPPER(p.idreferencia) = UPPER(r.IdReferencia)
                where p.numero=@numero"
                                                            ), new SqlParameter("numero", Numero)
                                                            );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Gives the lowest-numbered header. Guardar pads new numbers to ten digits with leading
        /// zeros, so ordering by numero follows numeric order whether the column holds text or
        /// numbers.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from ProduccionCompuestos1
                                                             order by numero"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Gives the highest-numbered header, the mirror of SeleccionarPrimerRegistro.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from ProduccionCompuestos1                                                            
                                                             order by numero desc"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Gives the header that follows Numero in numero order. When Numero is the last one, the
        /// query returns no rows.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from ProduccionCompuestos1 
                                                             where   numero > @numero
                                                             order by numero")
                                                            , new SqlParameter("numero", Numero ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Gives the header just before Numero by taking the highest numero below it. At the first
        /// record, the query returns no rows.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();


            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from ProduccionCompuestos1 
                                                             where  numero < @numero 
                                                             order by numero desc")
                                                            , new SqlParameter("numero", Numero ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Saves a whole production in one transaction and returns its number. A blank Numero gets
        /// the next number, and the product rows are priced. When pestado is "C", those rows go
        /// with their produced quantities to clsEntradas.Guardar for pidbodegapt. Material rows
        /// always go to clsSalidas.Guardar for pidbodegmp. The header is then updated or inserted,
        /// and both line tables are replaced for this number. Any failure rolls back everything,
        /// including the entry and exit calls, because they share the adapter. Both DataTables
        /// passed in are disposed on return.
        /// </summary>
        public static string Guardar(string Numero, string pidconsecutivoentrada, string NumeroEntrada, string pidconsecutivosalida, string NumeroSalida, string pestado, bool Anulado, string pidbodegmp, string pidbodegapt, DateTime Fecha, string IdCentroCosto, string Observaciones, DataTable paradtDetalleProductos, DataTable paradtDetalleMateriales, BarEditItem bbprogreso)
        {
            SqlConnection sqlconn = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable pdtCon = new DataTable();
            DataTable dtdetalleOriginal = new DataTable();

            try
            {
                sqlconn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlconn.Open();
                Transaccion = sqlconn.BeginTransaction();

                // This command is bound to the open connection and transaction first because every
                // statement below runs through the adapter's SelectCommand. So do the calls to
                // clsReferencias, clsEntradas and clsSalidas.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlconn;
                sqlAdapt.SelectCommand.Transaction = Transaccion;

                // The progress item is shown and moved through stage values from 10 to 100.
                // Application.DoEvents lets the form repaint between stages, because the save runs
                // synchronously on the calling thread.
                bbprogreso.Visibility = BarItemVisibility.Always;
                bbprogreso.EditValue = 10;
                Application.DoEvents();

                // A blank Numero means a new production, and an existing number is kept so the
                // header is updated later. Numero must not be null: Trim on null throws, and the
                // save rolls back.
                if (Numero.Trim() == "")
                {
                    // The new command replaces the one built above but stays on the same
                    // connection and transaction, and every later statement reuses it. UPDLOCK
                    // with HOLDLOCK keeps the read locked until commit, so two saves running at
                    // once cannot both take the same maximum. ISNULL turns an empty table into 0 +
                    // 1, so the query always returns one row.
                    sqlAdapt.SelectCommand = new SqlCommand(string.Format("select ISNULL(MAX(Numero),0)+1 AS Numero from ProduccionCompuestos1 WITH (UPDLOCK, HOLDLOCK)"), sqlconn, Transaccion);
                    sqlAdapt.Fill(pdtCon);

                    if (pdtCon.Rows.Count > 0)
                    {
                        if (Numero.Trim() == "")
                        {
                            // The next number is padded to ten digits: a maximum of 41 gives
                            // "0000000042".
                            Numero = pdtCon.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                        }
                    }
                    else
                    {
                        // This branch runs only when the query above returns no rows, and it
                        // starts numbering at "0000000001".
                        Numero = "1";
                        Numero = Numero.PadLeft(10, '0');
                    }
                }
                bbprogreso.EditValue = 20;
                Application.DoEvents();

                //PARA REGISTRO EN ENTRADA
                if (!paradtDetalleProductos.Columns.Contains("ID")) paradtDetalleProductos.Columns.Add("ID", typeof(string));
                // Adds the columns that the entry and the line inserts use, but only when they are
                // missing. DataColumnCollection.Contains ignores letter case when no exact match
                // exists, so an incoming "cantidad" column counts as "Cantidad" and no duplicate
                // is added.
                if (!paradtDetalleProductos.Columns.Contains("Numero")) paradtDetalleProductos.Columns.Add("Numero", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("IdReferencia")) paradtDetalleProductos.Columns.Add("IdReferencia", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("Descripcion")) paradtDetalleProductos.Columns.Add("Descripcion", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("Cantidad")) paradtDetalleProductos.Columns.Add("Cantidad", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("Valor")) paradtDetalleProductos.Columns.Add("Valor", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("IVA")) paradtDetalleProductos.Columns.Add("IVA", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("Descuento")) paradtDetalleProductos.Columns.Add("Descuento", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("lote")) paradtDetalleProductos.Columns.Add("lote", typeof(string));

                foreach (DataRow row in paradtDetalleProductos.Rows)
                {
                    // When pestado is "C", saldo is reset to the produced quantity rounded to four
                    // decimals, so 3.14159 becomes 3.1416. Both saldo and cantidadproducida must
                    // hold numbers here: an empty cell makes decimal.Parse throw, and the save
                    // rolls back.
                    if (pestado == "C")
                    {
                        decimal saldo = decimal.Parse(row["saldo"].ToString());
                        decimal cantidadproducida = decimal.Parse(row["cantidadproducida"].ToString());

                        row["saldo"] = Math.Round(cantidadproducida, 4);
                    }

                    // IVA and Descuento are zero on every product line. Costo must parse as a
                    // number. When it is zero or negative, UltimoCosto runs on the shared adapter
                    // inside this transaction.
                    row["IVA"] = "0";
                    row["Descuento"] = "0";

                    //si el costo es cero, lo pone con el ultimo costo
                    if (decimal.Parse(row["Costo"].ToString()) <= 0)
                        row["Valor"] = clsReferencias.UltimoCosto(row["idreferencia"].ToString(), sqlAdapt);
                    else
                        row["Valor"] = row["Costo"];
                }
                // Marks the edited rows as unchanged before the table is copied and handed on.
                paradtDetalleProductos.AcceptChanges();

                bbprogreso.EditValue = 40;
                Application.DoEvents();

                // An entry is saved only when pestado is "C"; otherwise NumeroEntrada keeps the
                // value passed in and the header stores it as given. The copy lets the column swap
                // below leave paradtDetalleProductos intact, since its rows are inserted later
                // with both Cantidad and cantidadproducida.
                if (pestado == "C")
                {
                    DataTable dtParaGuardarProductos = paradtDetalleProductos.Copy();
                    // The removal finds "Cantidad" regardless of letter case. The rename then puts
                    // the produced quantity under the cantidad name: Cantidad 10 with
                    // cantidadproducida 8 reaches the entry as cantidad 8.
                    dtParaGuardarProductos.Columns.Remove("cantidad");
                    dtParaGuardarProductos.Columns["cantidadproducida"].ColumnName = "cantidad";

                    // The number that clsEntradas.Guardar returns replaces NumeroEntrada, and the
                    // header stores it.
                    NumeroEntrada = clsEntradas.Guardar(pidconsecutivoentrada
                                                        , NumeroEntrada
                                                        , false
                                                        , pidbodegapt
                                                        , DateTime.Now
                                                        , ""
                                                        , ""
                                                        , "Producción compuestos N°: " + Numero
                                                        , dtParaGuardarProductos, sqlAdapt);
                }

                bbprogreso.EditValue = 60;
                Application.DoEvents();

                //para registro en salida
                if (!dtdetalleOriginal.Columns.Contains("ID")) dtdetalleOriginal.Columns.Add("ID", typeof(string));
                // The materials are copied into a separate new table with the columns listed here.
                // paradtDetalleMateriales itself is not passed, because it is inserted later into
                // ProduccionCompuestos3 with its own columns.
                if (!dtdetalleOriginal.Columns.Contains("Numero")) dtdetalleOriginal.Columns.Add("Numero", typeof(string));
                if (!dtdetalleOriginal.Columns.Contains("IdReferencia")) dtdetalleOriginal.Columns.Add("IdReferencia", typeof(string));
                if (!dtdetalleOriginal.Columns.Contains("Descripcion")) dtdetalleOriginal.Columns.Add("Descripcion", typeof(string));
                if (!dtdetalleOriginal.Columns.Contains("idunidad")) dtdetalleOriginal.Columns.Add("idunidad", typeof(string));
                if (!dtdetalleOriginal.Columns.Contains("Valor")) dtdetalleOriginal.Columns.Add("Valor", typeof(decimal));
                if (!dtdetalleOriginal.Columns.Contains("IVA")) dtdetalleOriginal.Columns.Add("IVA", typeof(decimal));
                if (!dtdetalleOriginal.Columns.Contains("Descuento")) dtdetalleOriginal.Columns.Add("Descuento", typeof(decimal));
                if (!dtdetalleOriginal.Columns.Contains("Cantidad")) dtdetalleOriginal.Columns.Add("Cantidad", typeof(decimal));
                if (!dtdetalleOriginal.Columns.Contains("lote")) dtdetalleOriginal.Columns.Add("lote", typeof(string));

                // Each material row keeps its id, number, reference, description and cost.
                // Cantidad is the absolute value of cantidadtotal rounded to four decimals, so
                // -2.123456 becomes 2.1235. idunidad is never filled and stays DBNull. costo and
                // cantidadtotal must parse, or the save rolls back.
                for (int f = 0; f < paradtDetalleMateriales.Rows.Count; f++)
                {
                    DataRow dr;

                    dr = dtdetalleOriginal.NewRow();
                    dr["ID"] = paradtDetalleMateriales.Rows[f]["id"].ToString();
                    dr["Numero"] = paradtDetalleMateriales.Rows[f]["numero"].ToString();
                    dr["IdReferencia"] = paradtDetalleMateriales.Rows[f]["idreferencia"].ToString();
                    dr["Descripcion"] = paradtDetalleMateriales.Rows[f]["descripcion"].ToString();
                    dr["Valor"] = decimal.Parse(paradtDetalleMateriales.Rows[f]["costo"].ToString());
                    dr["Cantidad"] = Math.Round(Math.Abs(decimal.Parse(paradtDetalleMateriales.Rows[f]["cantidadtotal"].ToString())), 4);
                    dr["IVA"] = "0";
                    dr["Descuento"] = "0";
                    dr["lote"] = "";

                    dtdetalleOriginal.Rows.Add(dr);

                }
                dtdetalleOriginal.AcceptChanges();

                // The rename comes after the rows are filled, so the quantities set under Cantidad
                // reach clsSalidas.Guardar under the CantidadTotal name.
                if (dtdetalleOriginal.Columns.Contains("Cantidad")) dtdetalleOriginal.Columns["Cantidad"].ColumnName = "CantidadTotal";

                // Unlike the entry, this call runs whatever pestado is. The number it returns
                // replaces NumeroSalida for the header.
                NumeroSalida = clsSalidas.Guardar(pidconsecutivosalida
                                        , NumeroSalida
                                        , false
                                        , pidbodegmp
                                        , ""
                                        , ""
                                        , "Producción compuestos"
                                        , dtdetalleOriginal
                                        , ""
                                        , ""
                                        , sqlAdapt);

                bbprogreso.EditValue = 80;
                Application.DoEvents();

                string query;

                // One batch runs an update and then a conditional insert. An existing number is
                // updated, and the insert finds it and adds nothing; a new number updates no row
                // and is inserted. Only the insert writes Mes and Fecha, so a resave keeps the
                // month and date of the first save. IdBodega stores the materials bodega,
                // pidbodegmp.
                query = string.Format(@"update ProduccionCompuestos1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    NumeroEntrada=@numeroentrada,
                                                    NumeroSalida=@numerosalida,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,                                                   
                                                    IdCentroCosto=@idcentroCosto,
                                                    idbodegapt=@idbodegapt,
                                                    estado=@estado
	                                        where numero=@numero;
                                            
	                                        insert into ProduccionCompuestos1(Numero, Mes, NumeroEntrada, NumeroSalida, Fecha, Anulado, IdBodega,  Observaciones, IdCentroCosto, IdUsuario, idbodegapt, estado)
	                                        select @numero, @mes, @numeroentrada, @numerosalida, @fecha, @anulado, @idbodega, @observaciones, @idcentrocosto, @idusuario, @idbodegapt, @estado
                                            where NOT EXISTS(select Numero from ProduccionCompuestos1 where numero=@numero);"
                                                    );

                sqlAdapt.SelectCommand.CommandText = query;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Mes takes the first six characters of drarolorLogin.Mes, so that value must be
                // at least six characters long or Substring throws.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", pidbodegmp);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroentrada", NumeroEntrada);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numerosalida", NumeroSalida);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcentrocosto", IdCentroCosto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodegapt", pidbodegapt);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("estado", pestado);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Clearing after each statement lets the next one add a parameter named numero
                // again, and every statement below follows the same add, run and clear sequence.
                sqlAdapt.SelectCommand.Parameters.Clear();

                // Product lines are replaced rather than merged. All rows for the number are
                // deleted and every row of paradtDetalleProductos is inserted again, so lines
                // removed in memory also disappear from ProduccionCompuestos2.
                query = string.Format(@"delete from ProduccionCompuestos2 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                for (int f = 0; f < paradtDetalleProductos.Rows.Count; f++)
                {
                    // Each row's ID comes from its ID column, so a missing value is stored as an
                    // empty string. The server casts cantidadproducida to decimal(14,4), and saldo
                    // is rounded to four decimals here, matching the precision
                    // SeleccionarDetalleProductos reads back.
                    query = string.Format(@"insert into ProduccionCompuestos2(ID, Numero, IdReferencia, Descripcion, Cantidad, Costo, cantidadproducida, saldo)
                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @costo, cast(@cantidadproducida as decimal(14,4)), @saldo)");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paradtDetalleProductos.Rows[f]["ID"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleProductos.Rows[f]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", paradtDetalleProductos.Rows[f]["Descripcion"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleProductos.Rows[f]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(paradtDetalleProductos.Rows[f]["Costo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidadproducida", decimal.Parse(paradtDetalleProductos.Rows[f]["cantidadproducida"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldo", Math.Round(decimal.Parse(paradtDetalleProductos.Rows[f]["saldo"].ToString()), 4));

                    sqlAdapt.SelectCommand.CommandText = query;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                bbprogreso.EditValue = 90;
                Application.DoEvents();

                // Material lines are replaced the same way. Their IDs are generated anew for every
                // row on every save, so material line IDs change each time a production is saved.
                query = string.Format(@"delete from ProduccionCompuestos3 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                for (int f = 0; f < paradtDetalleMateriales.Rows.Count; f++)
                {
                    // GenerarID combines the row index f with a random fragment, so rows get
                    // distinct IDs within one save.
                    string id = GenerarID(Numero, f, sqlAdapt);

                    query = string.Format(@"insert into ProduccionCompuestos3(id, numero, id_idproducto, idproducto, idreferencia, descripcion, cantidad, cantidadtotal, saldo, costo)
                                                                                    values(@id, @numero, @id_idproducto, @idproducto, @idreferencia, @descripcion, @cantidad, @cantidadtotal, @saldo, @costo)");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", id);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id_idproducto", paradtDetalleMateriales.Rows[f]["id_idproducto"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idproducto", paradtDetalleMateriales.Rows[f]["idproducto"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleMateriales.Rows[f]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", paradtDetalleMateriales.Rows[f]["Descripcion"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleMateriales.Rows[f]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidadtotal", decimal.Parse(paradtDetalleMateriales.Rows[f]["cantidadtotal"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldo", decimal.Parse(paradtDetalleMateriales.Rows[f]["saldo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(paradtDetalleMateriales.Rows[f]["costo"].ToString()));


                    sqlAdapt.SelectCommand.CommandText = query;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                bbprogreso.EditValue = 100;
                Application.DoEvents();

                // The commit comes only after the header, both line tables, the entry and the exit
                // have succeeded, so a failure at any stage leaves none of them saved.
                Transaccion.Commit();

                // Returns the number actually used, so a caller that passed a blank Numero learns
                // the generated one.
                return Numero;
            }
            catch (Exception ex)
            {
                //obtener el query ejecutado
                string infoquery = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";

                // The text of the command that was running, as General.GetQuery builds it, is
                // captured before the rollback and appended to the message. The new exception
                // keeps only the original's inner exception.
                if (Transaccion != null) Transaccion.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + infoquery, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on success and on failure. The connection is closed, the progress
                // item is hidden and reset to 0, and both caller tables are disposed, so callers
                // must not use them after this call.
                if (sqlconn.State == ConnectionState.Open) sqlconn.Close();
                sqlconn.Dispose();
                sqlAdapt.Dispose();
                if (Transaccion != null) Transaccion.Dispose();
                bbprogreso.Visibility = BarItemVisibility.Never;
                bbprogreso.EditValue = 0;

                paradtDetalleProductos.Dispose();
                pdtCon.Dispose();
                paradtDetalleMateriales.Dispose();
                dtdetalleOriginal.Dispose();
            }
        }



        /// <summary>
        /// Records produced quantities for a production that already exists: Numero is never
        /// generated, and the header is only updated, never inserted. The entry is always saved,
        /// whatever pestado is. No exit is saved and ProduccionCompuestos3 is not touched. Product
        /// lines are replaced as in Guardar, and the table passed in is disposed on return.
        /// </summary>
        public static string GuardarCantidadesProducidas(string Numero, string pidconsecutivoentrada, string NumeroEntrada, string pestado, string pidbodegapt, string Observaciones, DataTable paradtDetalleProductos, BarEditItem bbprogreso)
        {
            SqlConnection sqlconn = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable dtdetalleOriginal = new DataTable();

            try
            {
                sqlconn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlconn.Open();
                Transaccion = sqlconn.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlconn;
                sqlAdapt.SelectCommand.Transaction = Transaccion;

                bbprogreso.Visibility = BarItemVisibility.Always;
                bbprogreso.EditValue = 10;
                Application.DoEvents();


                bbprogreso.EditValue = 20;
                Application.DoEvents();

                //PARA REGISTRO EN ENTRADA
                if (!paradtDetalleProductos.Columns.Contains("ID")) paradtDetalleProductos.Columns.Add("ID", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("Numero")) paradtDetalleProductos.Columns.Add("Numero", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("IdReferencia")) paradtDetalleProductos.Columns.Add("IdReferencia", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("Descripcion")) paradtDetalleProductos.Columns.Add("Descripcion", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("lote")) paradtDetalleProductos.Columns.Add("lote", typeof(string));
                if (!paradtDetalleProductos.Columns.Contains("Cantidad")) paradtDetalleProductos.Columns.Add("Cantidad", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("Valor")) paradtDetalleProductos.Columns.Add("Valor", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("IVA")) paradtDetalleProductos.Columns.Add("IVA", typeof(decimal));
                if (!paradtDetalleProductos.Columns.Contains("Descuento")) paradtDetalleProductos.Columns.Add("Descuento", typeof(decimal));

                // Pricing works as in Guardar, and lote is set to empty on every row. saldo is not
                // reset here, so each row's saldo must already hold a number for the insert below.
                for (int f = 0; f < paradtDetalleProductos.Rows.Count; f++)
                {
                    paradtDetalleProductos.Rows[f]["IVA"] = "0";
                    paradtDetalleProductos.Rows[f]["Descuento"] = "0";
                    paradtDetalleProductos.Rows[f]["lote"] = "";

                    //si el costo es cero, lo pone con el ultimo costo
                    if (decimal.Parse(paradtDetalleProductos.Rows[f]["Costo"].ToString()) <= 0)
                        paradtDetalleProductos.Rows[f]["Valor"] = clsReferencias.UltimoCosto(paradtDetalleProductos.Rows[f]["idreferencia"].ToString(), sqlAdapt);
                    else
                    {
                        paradtDetalleProductos.Rows[f]["Valor"] = paradtDetalleProductos.Rows[f]["Costo"];
                    }
                }
                paradtDetalleProductos.AcceptChanges();
                // The copy drops cantidad and renames cantidadproducida to cantidad, so the entry
                // gets produced quantities while the stored lines keep both columns: cantidad 10
                // with cantidadproducida 7 posts 7.
                dtdetalleOriginal = paradtDetalleProductos.Copy();
                dtdetalleOriginal.Columns.Remove(dtdetalleOriginal.Columns["cantidad"]);
                dtdetalleOriginal.Columns["cantidadproducida"].ColumnName = "cantidad";

                bbprogreso.EditValue = 40;
                Application.DoEvents();

                // The returned entry number replaces NumeroEntrada and is written to the header.
                NumeroEntrada = clsEntradas.Guardar(pidconsecutivoentrada
                                                    , NumeroEntrada
                                                    , false
                                                    , pidbodegapt
                                                    , DateTime.Now
                                                    , ""
                                                    , ""
                                                    , "Producción compuestos N°: " + Numero
                                                    , dtdetalleOriginal, sqlAdapt);

                bbprogreso.EditValue = 60;
                Application.DoEvents();

                string query;

                query = "";

                // Only the entry number, notes, user, idbodegapt and estado change. Anulado,
                // NumeroSalida, IdBodega, IdCentroCosto, Mes and Fecha keep their values. If no
                // header has this number, the update affects no row.
                query = string.Format(@"update ProduccionCompuestos1
	                                            set  
                                                    NumeroEntrada=@numeroentrada, 
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,    
                                                    idbodegapt=@idbodegapt,
                                                    estado=@estado

	                                        where  numero=@numero;"
                                                    );


                sqlAdapt.SelectCommand.CommandText = query;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroentrada", NumeroEntrada);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodegapt", pidbodegapt);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("estado", pestado);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                bbprogreso.EditValue = 80;
                Application.DoEvents();

                query = string.Format(@"delete  from ProduccionCompuestos2 where numero=@numero");
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                for (int f = 0; f < paradtDetalleProductos.Rows.Count; f++)
                {
                    // cantidadproducida and saldo are passed as parsed, without the decimal(14,4)
                    // cast or the rounding that Guardar applies.
                    query = string.Format(@"insert into ProduccionCompuestos2(ID, Numero, IdReferencia, Descripcion, Cantidad, Costo, cantidadproducida, saldo)
                                                                                    values(@id, @numero, @idreferencia, @descripcion, @cantidad, @costo, @cantidadproducida, @saldo)");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paradtDetalleProductos.Rows[f]["ID"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleProductos.Rows[f]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", paradtDetalleProductos.Rows[f]["Descripcion"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleProductos.Rows[f]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(paradtDetalleProductos.Rows[f]["Costo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidadproducida", decimal.Parse(paradtDetalleProductos.Rows[f]["cantidadproducida"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldo", decimal.Parse(paradtDetalleProductos.Rows[f]["saldo"].ToString()));

                    sqlAdapt.SelectCommand.CommandText = query;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                bbprogreso.EditValue = 100;
                Application.DoEvents();

                // The commit comes only after the entry, the header update and all product lines
                // have succeeded.
                Transaccion.Commit();

                // Returns the Numero passed in, unchanged.
                return Numero;
            }
            catch (Exception ex)
            {
                //obtener el query ejecutado
                string infoquery = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";

                // Recovery works as in Guardar: the running command's text is appended to the
                // message before the exception is rethrown.
                if (Transaccion != null) Transaccion.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + infoquery, ex.InnerException);
            }
            finally
            {
                if (sqlconn.State == ConnectionState.Open) sqlconn.Close();
                sqlconn.Dispose();
                sqlAdapt.Dispose();
                if (Transaccion != null) Transaccion.Dispose();
                bbprogreso.Visibility = BarItemVisibility.Never;
                bbprogreso.EditValue = 0;

                paradtDetalleProductos.Dispose();
                dtdetalleOriginal.Dispose();
            }
        }

        /// <summary>
        /// Annuls a production and what it posted, in one transaction. The header gets Anulado and
        /// Observaciones, the entry is annulled only when NumeroEntrada is not empty, and the exit
        /// is always annulled. Both of those calls receive true and the shared adapter. The two
        /// calls take the number and the consecutive in opposite order, so keep their arguments as
        /// written.
        /// </summary>
        public static string Anular(string Numero, string pidconsecutivoentrada, string NumeroEntrada, string pidconsecutivosalida, string NumeroSalida, bool Anulado, string Observaciones, BarEditItem bbprogreso)
        {
            SqlConnection sqlconn = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                sqlconn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlconn.Open();
                Transaccion = sqlconn.BeginTransaction();
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlconn;
                sqlAdapt.SelectCommand.Transaction = Transaccion;

                bbprogreso.Visibility = BarItemVisibility.Always;
                bbprogreso.EditValue = 10;
                Application.DoEvents();

                string query;

                query = "";

                query = string.Format(@"update ProduccionCompuestos1
	                                            set Anulado=@anulado,                                       
                                                    observaciones=@observaciones

	                                        where numero=@numero", bdAdmitivo);

                sqlAdapt.SelectCommand.CommandText = query;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                bbprogreso.EditValue = 40;
                Application.DoEvents();

                // Guardar saves an entry only when pestado is "C", while
                // GuardarCantidadesProducidas always does. An empty NumeroEntrada here skips the
                // entry call.
                if (!string.IsNullOrEmpty(NumeroEntrada))
                {
                    clsEntradas.Anular(NumeroEntrada,
                               pidconsecutivoentrada,
                               true, sqlAdapt);
                }

                bbprogreso.EditValue = 80;
                Application.DoEvents();

                // Runs without a check, because Guardar records an exit on every save.
                clsSalidas.Anular(
                    pidconsecutivosalida,
                    NumeroSalida,
                    true, sqlAdapt);

                bbprogreso.EditValue = 100;
                Application.DoEvents();

                Transaccion.Commit();

                // Returns the Numero passed in.
                return Numero;
            }
            catch (Exception ex)
            {
                // The rollback undoes the header change and any annulment already made through the
                // shared adapter. Unlike the save methods, this message carries no query text.
                if (Transaccion != null) Transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlconn.State == ConnectionState.Open) sqlconn.Close();
                sqlconn.Dispose();
                sqlAdapt.Dispose();
                if (Transaccion != null) Transaccion.Dispose();
                bbprogreso.Visibility = BarItemVisibility.Never;
                bbprogreso.EditValue = 0;
            }
        }

        /// <summary>
        /// Builds a material line ID from the production number, the row index padded to six digits
        /// and the first five hex characters of a new GUID. Number 0000000042, row 3 and fragment
        /// 1a2b3 give "0000000042_000003_1a2b3". The index keeps IDs distinct within one save. The
        /// fragment, with 16^5 = 1,048,576 possible values, makes a resaved row differ from its
        /// earlier ID.
        /// </summary>
        private static string GenerarID(string Numero, int fila, SqlDataAdapter sqlAdapt)
        {
            string id_value = string.Empty;
            id_value = Numero + "_" + fila.ToString().PadLeft(6, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 5);

            return id_value;

        }

        /// <summary>
        /// Tells whether ProduccionCompuestos3 already has a line with this ID, running the check
        /// on the caller's adapter. It returns true for one or more rows and false for none. It
        /// overwrites the command text and clears the parameters after the fill, so a caller must
        /// set its own command again afterwards.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                string query = string.Format(@"select ID from ProduccionCompuestos3 where ID=@id ", bdAdmitivo);
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                sqlAdapt.Fill(dt);

                sqlAdapt.SelectCommand.Parameters.Clear();
                if (dt.Rows.Count == 0) return false;
                return true;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }
    }
}
