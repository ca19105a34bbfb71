/*
 * Handles quotations, with a header row in Cotizaciones1 and detail lines in Cotizaciones2 linked
 * by Numero. Read methods load one quotation or its lines, list headers through a caller-built
 * filter, reshape lines for invoicing, and list a client's approved quotations that are not yet
 * invoiced together with their computed totals. The navigation methods move through the headers of
 * one consecutive, and except for the first-record query they are limited to the month taken from
 * drarolorLogin.Mes. Guardar writes the header and all lines in one SQL transaction, drawing a new
 * number from clsConsecutivos when none is given. GenerarID and ValidaExisteID run on that
 * transaction's adapter to pick line IDs that are not already in use.
 */
using System.Data; //IMPORTA LA BIBLIOTECA DADA PARA CONTROLAR EL ERROR INDICADO, DATATABLE. PASAR SER USADA EN TODO EL ARCHIVO
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Stateless static helpers; every read method opens and disposes its own clsAccesoDatos, while
    /// Guardar manages its own connection and transaction.
    /// </summary>
    class clsCotizaciones
    {
        public static DataTable Seleccionar(string Numero)
        {
            DataTable tabla = new DataTable();
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                // Loads the header columns for one quotation number; a null number is sent as an
                // empty string.
                tabla = manejadatos.EjecutarQry(@"select * 
                                                             from Cotizaciones1 
                                                             where numero=@numero"
                                                , new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));


                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }

        }

        public static DataTable SeleccionarFiltrado(string filtro)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // A null filtro fails here and comes out as the rewrapped exception. A blank
                // filter is replaced by a fixed condition on numero, so an empty search does not
                // list every quotation.
                if (filtro.Trim() == "")
                    filtro = "numero='*NINGUNO*'";
                // filtro is inserted as raw SQL into the WHERE clause, so it must be a valid
                // predicate over the aliases c1 and C. The left join keeps quotations whose Nit
                // has no client, with Nombres null, and TOP 500 caps the rows returned.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 500  c1.Numero, c1.Mes, c1.Anulado, c1.Nit, C.Nombres, c1.Fecha, c1.Observaciones, c1.Aprobada 
                                                             from Cotizaciones1 c1
                                                                left join Clientes C on c1.Nit=C.IdCliente
                                                             where {0}", filtro));

                return tabla;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }

        public static DataTable SeleccionarFiltroConsecutivo(string filtro, int IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                if (filtro.Trim() == "")
                    filtro = "numero='*NINGUNO*'";
                // Same listing as SeleccionarFiltrado, further limited to one consecutive; the id
                // is compared as quoted text and is combined with the caller's predicate by AND.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 500 c1.Numero, c1.Mes, c1.Anulado, c1.Nit, C.Nombres, c1.Fecha, c1.Observaciones, c1.Aprobada 
                                                             from Cotizaciones1 c1
                                                                left join Clientes C on c1.Nit=C.IdCliente  
                                                             where c1.IdConsecutivo='{1}' and {0}", filtro, IdConsecutivo));

                return tabla;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }
       

        public static DataTable SeleccionarDetalle(string Numero)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                tabla = manejadatos.EjecutarQry(@"select * from Cotizaciones2 where numero=@numero"
                                                , new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }
        public static DataTable SeleccionarDetalleEnFactura(string Numero)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Reshapes quotation lines into the column layout of an invoice detail. Columns
                // with no quotation source are filled with fixed values: blank ID, remision,
                // pedido and idfuente, and Cotizada set to 0. The inner join drops any line whose
                // reference is missing from Referencias, and costoreal falls back to 0 when it is
                // null.
                tabla = manejadatos.EjecutarQry(@"select '' as ID, c2.Numero, c2.IdReferencia, c2.Descripcion, c2.Cantidad, c2.Valor, c2.Descuento, c2.IVA, c2.Anulado, 0 as Cotizada, '' as remision, '' as pedido, '' as idfuente, ISNULL(r.costoreal,0) as  costoreal
                                                                            from Cotizaciones2 c2 
                                                                            inner join Referencias r on c2.IdReferencia=r.IdReferencia  
                                                                            where c2.numero=@numero"
                                                , new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el primer registro
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Unlike the last, next and previous queries, this one is not limited to the
                // current month, so it can return a quotation from any month of the consecutive.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Cotizaciones1 
                                                             where  IdConsecutivo='{0}'
                                                             order by numero", IdConsecutivo))
                    ;
                return tabla;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
            }
        }


        //Seleccionar el último registro
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // Limits the search to the month given by the first six characters of
                // drarolorLogin.Mes; a Mes shorter than six characters makes Substring throw
                // before any query runs.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Cotizaciones1 
                                                             where mes='{1}' and IdConsecutivo='{2}'
                                                             order by numero desc", bdAdmitivo, drarolorLogin.Mes.Substring(0, 6), IdConsecutivo));
                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el siguiente registro
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // Next means the smallest numero strictly above the given one within the same
                // month and consecutive; the comparison is on the column's own type, so text
                // numbers order by character.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Cotizaciones1 
                                                             where mes='{1}' AND numero>@numero and IdConsecutivo='{2}'
                                                             order by numero",
                                                              bdAdmitivo, drarolorLogin.Mes.Substring(0, 6), IdConsecutivo)
                                                , new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        //Seleccionar el anterior registro
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // Previous is the largest numero strictly below the given one, with the same month
                // and consecutive limits as the next-record query.
                tabla = manejadatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Cotizaciones1 
                                                             where mes ='{1}' AND numero < @numero  and IdConsecutivo ='{2}'
                                                             order by numero desc", bdAdmitivo, drarolorLogin.Mes.Substring(0, 6), IdConsecutivo)
                                                , new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));
                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        public static DataTable ConsultarCotizaciones(string Filtro, string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos manejadatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable tabla = new DataTable();
            try
            {
                // Lists a client's quotations that are not annulled, are approved, and are not yet
                // referenced by any Facturas1 or OrdenServicio1 row. The search text must appear
                // inside Numero + Nit + Nombres. Per line, ValorTotal = base + IVA on (base −
                // discount) − discount, where base is Cantidad×Valor. For example, 2×100 with 10%
                // discount and 19% IVA gives 200 + 34.2 − 20 = 214.2. The inner joins drop
                // quotations that have no lines or no client.
                tabla = manejadatos.EjecutarQry(@"SELECT TOP 500  Cotiz1.Numero, Cotiz1.Mes, Cotiz1.Fecha, Cotiz1.Nit, C.Nombres, Cotiz1.Vendedor, Cotiz1.Observaciones as Observaciones, Cotiz1.IdCentroCosto,
                                                                sum((Cotiz2.Cantidad * Cotiz2.Valor + (Cotiz2.Cantidad * Cotiz2.Valor - (Cotiz2.Cantidad * Cotiz2.Valor) * (Cotiz2.Descuento / 100)) 
                                                                                    * (Cotiz2.IVA / 100)) - (Cotiz2.Cantidad * Cotiz2.Valor) * (Cotiz2.Descuento / 100)) as ValorTotal
                                                                from Cotizaciones1 Cotiz1
                                                                inner join Cotizaciones2 Cotiz2 on Cotiz1.Numero=Cotiz2.Numero
                                                                inner join Clientes C on Cotiz1.Nit=C.IdCliente
                                                                where Cotiz1.nit=@codigo  and Cotiz1.Anulado=0  and Cotiz1.Aprobada=1 
                                                                and Cotiz1.Numero not in(SELECT TOP 1   Cotizacion from Facturas1 where Cotizacion=Cotiz1.Numero)
                                                                and Cotiz1.Numero not in(SELECT TOP 1  Cotizacion from OrdenServicio1 where Cotizacion=Cotiz1.Numero)
                                                                and Cotiz1.Numero + Cotiz1.Nit +  C.Nombres like '%' + @filtro + '%'
                                                                group by  Cotiz1.Numero, Cotiz1.Mes, Cotiz1.Fecha, Cotiz1.Nit, C.Nombres, Cotiz1.Vendedor, Cotiz1.Observaciones, Cotiz1.IdCentroCosto"
                                                , new System.Data.SqlClient.SqlParameter("filtro", Filtro ?? "")
                                                , new System.Data.SqlClient.SqlParameter("codigo", Codigo ?? ""));

                return tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                manejadatos.Dispose();
                tabla.Dispose();
            }
        }


        /// <summary>
        /// Saves one quotation and returns its final number, or "" when a newly generated number
        /// already exists. A blank Numero creates a new quotation with the next consecutive; any
        /// other value is treated as an edit. Everything runs in one transaction: the consecutive
        /// increment, the header upsert, and the full replacement of the lines. A failure rolls all
        /// of it back and is rethrown.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega, string CentroCosto, string Nit, string Vendedor, float Descuento, string Observaciones,
                                       string IdCaja, DataTable dtDetalleCotiza, DateTime FechaVencimiento, DateTime Fecha, string placa,
    bool Aprobada, double TRM, int Moneda, float Flete)
        {
            int lngTipoGuardado = 0;

            // The connection is opened and the transaction begun outside the try, so a failure to
            // connect propagates as-is and has no rollback.
            System.Data.SqlClient.SqlConnection sqlConexion = new System.Data.SqlClient.SqlConnection();
            sqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            sqlConexion.Open();
            System.Data.SqlClient.SqlTransaction sqlTransaccion = sqlConexion.BeginTransaction();
            DataTable dtPreviaFactura = new DataTable();
            DataTable dtPreviaRemision = new DataTable();
            try
            {
                // Every command in this method, including those inside clsConsecutivos, GenerarID
                // and ValidaExisteID, goes through this one adapter. It is bound to the
                // transaction, so all of them commit or roll back together.
                System.Data.SqlClient.SqlDataAdapter sqladapt = new System.Data.SqlClient.SqlDataAdapter();
                sqladapt.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sqladapt.SelectCommand.Connection = sqlConexion;
                sqladapt.SelectCommand.Transaction = sqlTransaccion;

                string instruccion = "";

                // New quotation: read the next number and the prefix, advance the consecutive, and
                // then build the final number as prefix plus number.
                if (Numero.Trim() == "")
                {
                    Numero = ReglasNegocio.clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqladapt);
                    instruccion = ReglasNegocio.clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqladapt);
                    // The increment is done inside the transaction, so a later rollback also
                    // returns the consecutive to its previous value.
                    SELRAZO.ReglasNegocio.clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, instruccion, sqladapt);
                    Numero = instruccion + Numero;

                }
                else
                    lngTipoGuardado = 2;

                // Checked only for new numbers, through Seleccionar rather than sqladapt, so this
                // lookup does not run on the transaction's command.
                if (lngTipoGuardado != 2)
                {
                    DataTable dtValida = new DataTable();
                    dtValida = clsCotizaciones.Seleccionar(Numero);

                    if (dtValida.Rows.Count > 0)
                    {
                        MessageBox.Show(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero), "Validación de consecutivo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Rolling back undoes the consecutive increment. Callers must treat the
                        // returned empty string as meaning nothing was saved.
                        sqlTransaccion.Rollback();
                        return "";
                    }
                }


                instruccion = "";

                //Si es modificación confirma que no tenga facturas relacionadas
                if (lngTipoGuardado == 2)
                {
                    // An edit that annuls the quotation is refused while any non-annulled invoice
                    // still references it. The throw is caught below, which rolls back.
                    if (Anulado == true)
                    {
                        //valida que no tenga facturas relacionadas
                        instruccion = string.Format(@"select TOP 1 f1.numero 
                                               from Facturas1 f1
                                               where f1.Cotizacion=@numero
	                                                AND f1.Anulado=0");
                        sqladapt.SelectCommand.CommandText = instruccion;
                        sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        sqladapt.Fill(dtPreviaFactura);
                        sqladapt.SelectCommand.Parameters.Clear();
                        if (dtPreviaFactura.Rows.Count > 0)
                        {
                            throw new Exception(string.Format("No se puede anular la cotización porque ya tiene la factura {0} asociada!", dtPreviaFactura.Rows[0]["numero"].ToString()));
                        }
                    }
                }



                // One batch updates the header if it exists and inserts it only when no row has
                // this number. An edit whose number is not yet stored therefore creates it, and a
                // new number never gets two header rows.
                instruccion = string.Format(@"update Cotizaciones1
                            set Anulado=@anulado,
                                IdBodega=@idbodega,
                                Nit=@nit,
                                Vendedor=@vendedor,
                                Descuento=@descuento,
                                Observaciones=@observaciones,
                                IdUsuario=@idusuario,
                                Fecha=@fecha,
                                FechaVencimiento=@fechavencimiento,
                                IdCaja=@idcaja,
                                Placa=@placa,
                                Aprobada=@aprobada,
                                IdCentroCosto=@idCentroCosto,
                                IdConsecutivo=@idconsecutivo,
                                TRM=@trm,
                                Moneda=@moneda,
                                Flete=@flete                                                    
                            
                        where   numero=@numero;
                       
                        insert into Cotizaciones1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, Placa, Aprobada, IdCentroCosto, IdConsecutivo, TRM, Moneda, Flete)
                        select @numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechaCreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @aprobada, @idCentroCosto, @idconsecutivo, @trm, @moneda, @flete
                         where NOT EXISTS(select Numero from Cotizaciones1 where numero=@numero);   ");

                sqladapt.SelectCommand.CommandText = instruccion;
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Mes and fechaCreacion appear only in the insert branch, so editing a quotation
                // keeps its original month and creation time.
                sqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqladapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                sqladapt.SelectCommand.Parameters.AddWithValue("IdBodega", IdBodega);
                sqladapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                sqladapt.SelectCommand.Parameters.AddWithValue("fechaCreacion", DateTime.Now);
                sqladapt.SelectCommand.Parameters.AddWithValue("Vendedor", Vendedor);
                sqladapt.SelectCommand.Parameters.AddWithValue("Descuento", Descuento);
                sqladapt.SelectCommand.Parameters.AddWithValue("Observaciones", Observaciones);
                sqladapt.SelectCommand.Parameters.AddWithValue("IdUsuario", SELRAZO.Formularios.drarolorLogin.IdUsuario);
                sqladapt.SelectCommand.Parameters.AddWithValue("FechaVencimiento", FechaVencimiento);
                sqladapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                sqladapt.SelectCommand.Parameters.AddWithValue("IdCaja", IdCaja);
                sqladapt.SelectCommand.Parameters.AddWithValue("Placa", placa);
                sqladapt.SelectCommand.Parameters.AddWithValue("Aprobada", Aprobada);
                sqladapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                sqladapt.SelectCommand.Parameters.AddWithValue("IdConsecutivo", IdConsecutivo);
                sqladapt.SelectCommand.Parameters.AddWithValue("trm", TRM);
                sqladapt.SelectCommand.Parameters.AddWithValue("moneda", Moneda);
                sqladapt.SelectCommand.Parameters.AddWithValue("flete", Flete);
                // The adapter's SelectCommand is also used to run statements that write data; Fill
                // is used only for reads.
                sqladapt.SelectCommand.ExecuteNonQuery();
                sqladapt.SelectCommand.Parameters.Clear();


                // All existing lines are deleted and then rewritten from dtDetalleCotiza, so lines
                // missing from the table are removed, and each line's position in the table
                // becomes its fila index.
                instruccion = "delete from  Cotizaciones2 where numero=@numero";
                sqladapt.SelectCommand.CommandText = instruccion;
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqladapt.SelectCommand.ExecuteNonQuery();
                sqladapt.SelectCommand.Parameters.Clear();



                string strID = "";
                for (int intItem = 0; intItem < dtDetalleCotiza.Rows.Count; intItem++)
                {
                    // GenerarID reuses the same command and overwrites its CommandText, so it must
                    // run before the insert text is set below.
                    strID = GenerarID(Numero, intItem, sqladapt);
                    instruccion = string.Format(@"insert into Cotizaciones2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado)
                                                                          values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado)");
                    sqladapt.SelectCommand.CommandText = instruccion;
                    sqladapt.SelectCommand.Parameters.AddWithValue("id", strID);
                    sqladapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCotiza.Rows[intItem]["IdReferencia"]);
                    sqladapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleCotiza.Rows[intItem]["Descripcion"]);
                    // Numeric cells are parsed from their string form with the current culture; an
                    // empty or DBNull cell makes Parse throw, and the whole save rolls back.
                    sqladapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleCotiza.Rows[intItem]["Cantidad"].ToString()));
                    sqladapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleCotiza.Rows[intItem]["Valor"].ToString()));
                    sqladapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetalleCotiza.Rows[intItem]["IVA"].ToString()));
                    sqladapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetalleCotiza.Rows[intItem]["Descuento"].ToString()));
                    sqladapt.SelectCommand.Parameters.AddWithValue("anulado", false);
                    sqladapt.SelectCommand.ExecuteNonQuery();
                    sqladapt.SelectCommand.Parameters.Clear();
                }


                // Committing only after every line is written means a caller never sees a header
                // without its lines.
                sqlTransaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // Any failure after the transaction began undoes the consecutive, the header and
                // the lines together, and the error is then rewrapped.
                sqlTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                dtPreviaFactura.Dispose();
                dtPreviaRemision.Dispose();
                // The caller's dtDetalleCotiza is disposed here on every path, so the caller
                // should not keep using it after Guardar returns or throws.
                dtDetalleCotiza.Dispose();
            }
        }

        /// <summary>
        /// Picks a line ID for row fila of quotation Numero. It starts from General.GenerarID and,
        /// while that ID is already taken in Cotizaciones2, moves on to the next index.
        /// </summary>
        private static string GenerarID(string Numero, int fila, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            string ID = global::SELRAZO.ReglasNegocio.General.GenerarID(Numero, 6, fila);
            int intContador = 0;
            while (ValidaExisteID(ID, sqlAdapt))
            {
                intContador++;
                // Each retry adds one to the index and pads it to six digits; for example, Numero
                // "C100" at fila 3 gives "C100_000004" on the first retry. PadLeft never
                // truncates, so an index with more than six digits is kept whole.
                ID = Numero + "_" + (fila + intContador).ToString().PadLeft(6, '0');
            }
            return ID;
        }
        /// <summary>
        /// Returns true when Cotizaciones2 already has a line with this ID. It overwrites the
        /// shared command's text and clears its parameters, so callers must set their own command
        /// text again afterwards.
        /// </summary>
        private static bool ValidaExisteID(string ID, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            DataTable dtID = new DataTable();
            try
            {
                string instruccion = string.Format(@"select ID from Cotizaciones2 where ID=@id ");
                sqlAdapt.SelectCommand.CommandText = instruccion;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                // Runs on the transaction's command, so IDs inserted earlier in the same save are
                // already visible and are not reused.
                sqlAdapt.Fill(dtID);
                sqlAdapt.SelectCommand.Parameters.Clear();
                if (dtID.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtID.Dispose();
            }
        }


    }
}
