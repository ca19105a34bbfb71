/*
 * Records the lines removed from an invoice or ticket in facturasreferenciasanuladas, and can also
 * delete those lines from Ticket2 and post an inventory exit for them through clsSalidas. It also
 * imports invoice headers into Facturas1 and invoice details into Facturas2 from an Excel sheet,
 * marks command and print flags on Ticket4 and Ticket2, voids payment forms, and clears every row
 * stored under a ticket number. Most public methods open their own connection from the
 * "globalConexion" connection string and wrap their statements in a transaction. They reuse one
 * SqlCommand held in a SqlDataAdapter, replacing its text and clearing its parameters between
 * statements. On failure they roll back and rethrow with the message, usually followed by the
 * failing query text. AnularFormasPago is the exception: it runs on the caller's adapter, so it
 * uses whatever connection and transaction the caller has already set up.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.OleDb;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {

        /// <summary>
        /// Función que registra una referencia anulada de las facturas
        /// </summary>
        /// <param name="pid">pid de la referencia</param>
        /// <param name="pnumero">numero de la factura</param>
        /// <param name="pidcaja">codigo de la caja que hace la anulacion</param>
        /// <param name="pnumeroapertura">numero de apertura de la caja</param>
        /// <param name="pidusuario">id del usuario que hace la anulacion</param>
        /// <param name="pidmesa">id de la mesa</param>
        /// <param name="pidvendedor">id del vendedor</param>
        /// <param name="pidreferencia">id de la referencia</param>
        /// <param name="pdescripcion">descripcion de la referencia</param>
        /// <param name="pcantidad">cantidad de la referencia</param>
        /// <param name="pvalor">valor de la referencia</param>
        /// <param name="pdescuento">descuento</param>
        /// <param name="piva">iva</param>
        /// <param name="pimpoconsumo">impoconsumo</param>
        /// <param name="pdevuelveinventario">si devuelve inventario</param>
        /// <param name="pmotivo">motivo de la anulacion</param>
        public static string RegistrarProductoEliminado(string pid, string pnumero, string pidcaja, string pnumeroapertura, string pidusuario,
                                                        string pidmesa, string pidvendedor, string pidreferencia, string pdescripcion, decimal  pcantidad,
                                                        decimal  pvalor, decimal pdescuento, decimal  piva, decimal  pimpoconsumo, bool pdevuelveinventario, string pmotivo)
        {
            // The connection, transaction and adapter are declared before the try so the finally
            // block can release them no matter which step fails.
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            try
            {

                // If the "globalConexion" entry is missing, the indexer returns null and reading
                // ConnectionString throws. The catch then runs with no command and no transaction
                // yet.
                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                // The single insert runs inside a transaction, so the record exists only once
                // Commit succeeds.
                transaction = sqlCon.BeginTransaction();
                // The adapter is never used to Fill here; it only carries the command, matching
                // the adapter-based helpers used elsewhere in the class.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = transaction;

                string Query = "";

                // string.Format has no arguments here, so the text passes through unchanged. Every
                // value reaches SQL through the named parameters below.
                Query = string.Format(@"insert into facturasreferenciasanuladas(id, numero, anulado, idcaja, numeroapertura, idmesa, idvendedor, idusuario, fecha, idreferencia, descripcion, cantidad, valor, descuento, iva, impoconsumo, devuelveinventario, motivo)
                                                                                  values(@id, @numero, @anulado, @idcaja, @numeroapertura, @idmesa, @idvendedor, @idusuario, @fecha, @idreferencia, @descripcion, @cantidad, @valor, @descuento, @iva, @impoconsumo, @devuelveinventario, @motivo)");

                
                sqlAdapt.SelectCommand.CommandText = Query;
                // Parameter names are given without the @ prefix and still bind by name to the
                // @-markers in the text, so the order of these calls does not matter.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", pid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pnumero);           
                // The anulled-reference record itself is stored with anulado set to false.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", false);            
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", pidcaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idmesa", pidmesa);           
                // The timestamp comes from the local machine clock at the moment of the call.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);      
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroapertura", pnumeroapertura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idvendedor", pidvendedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", pidreferencia); 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", pdescripcion); 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", pcantidad); 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", pvalor); 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", pdescuento); 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", piva) ; 
                sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", pimpoconsumo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelveinventario", pdevuelveinventario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("motivo", pmotivo);
                
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Clearing the parameters leaves the command empty in case it is reused for
                // another statement.
                sqlAdapt.SelectCommand.Parameters.Clear();
        

                transaction.Commit();

                // Returns the invoice number it was given, unchanged, so the caller can chain on
                // it.
                return pnumero;
            }
            catch (Exception ex)
            {
                // The query text is captured before the rollback so it can be added to the error
                // message. SelectCommand is still null if the failure happened while reading the
                // configuration or opening the connection.
                string TextoError = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";

                // transaction is null when the failure came before BeginTransaction, and in that
                // case there is nothing to roll back.
                if (transaction != null)
                    transaction.Rollback();
                // The caller receives a plain Exception whose message is the original message
                // followed by ". QUERY ERROR: " and the query text. Its inner exception is the
                // original exception's inner exception.
                throw new Exception(ex.Message + ". QUERY ERROR: " + TextoError, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if it reached the Open state, then disposed in
                // every case.
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                // The transaction is disposed after its Commit or Rollback, and only if it was
                // started.
                if (transaction != null)
                    transaction.Dispose();
                sqlAdapt.Dispose();

            }
        }


        /// <summary>
        /// Función que elimina una referecia de las facturas y devuelve inventario
        /// </summary>
        public static string RegistrarProductoEliminadoDevuelveInventario(string pid, string pidregistro, string pnumero, string pidbodega, string pidcaja, string pnumeroapertura, string pidusuario,
                                                        string pidmesa, string pidvendedor, string pidreferencia, string pdescripcion, decimal pcantidad,
                                                        decimal pvalor, decimal pdescuento, decimal piva, decimal pimpoconsumo, bool pdevuelveinventario, string pmotivo, DataRow[] particulos)
        {
            // These objects are created outside the try so the finally block can dispose them
            // whatever step fails.
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            // dt collects the inventory exit detail: one row for the main product and one for each
            // non-null additional product.
            DataTable dt = new DataTable();
            DataRow row;


            // dtConsecutivo receives the consecutive configuration used to number the inventory
            // exit.
            DataTable dtConsecutivo = new DataTable();

            try
            {

                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                // Every step below (the Ticket2 deletes, the anulled records and the inventory
                // exit) runs in this one transaction, so a failure anywhere undoes all of them.
                transaction = sqlCon.BeginTransaction();
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = transaction;

                string Query = "";

                //eliminando el producto principal
                Query = string.Format(@"delete from Ticket2 where id=@id and numero=@numero and idreferencia=@idreferencia ");
                // Removes the main product line from Ticket2, matched by line id, ticket number
                // and reference together.
                sqlAdapt.SelectCommand.CommandText = Query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", pid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", pidreferencia);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //eliminado los productos adicionales
                foreach (DataRow fila in particulos)
                {
                    // Null entries in particulos are skipped. The array itself must not be null,
                    // or the foreach throws before anything is committed.
                    if (fila == null) continue;

                    Query = string.Format(@"delete from Ticket2 where id=@id and numero=@numero and idreferencia=@idreferencia ");
                    sqlAdapt.SelectCommand.CommandText = Query;
                    // Each additional line is deleted by its own id and reference but under the
                    // same ticket number as the main product.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", fila["id"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", fila["IdReferencia"]);
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                //Registrando las referencias anuladas
                Query = string.Format(@"insert into facturasreferenciasanuladas(id, numero, anulado, idcaja, numeroapertura, idmesa, idvendedor, idusuario, fecha, idreferencia, descripcion, cantidad, valor, descuento, iva, impoconsumo, devuelveinventario, motivo)
                                                                values(@id, @numero, @anulado, @idcaja, @numeroapertura, @idmesa, @idvendedor, @idusuario, @fecha, @idreferencia, @descripcion, @cantidad, @valor, @descuento, @iva, @impoconsumo, @devuelveinventario, @motivo)");
                // The main product is recorded with the same columns and values that
                // RegistrarProductoEliminado would store for it.
                sqlAdapt.SelectCommand.CommandText = Query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", pid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", false);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", pidcaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idmesa", pidmesa);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroapertura", pnumeroapertura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idvendedor", pidvendedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", pidreferencia);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", pdescripcion);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", pcantidad);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", pvalor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", pdescuento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", piva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", pimpoconsumo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelveinventario", pdevuelveinventario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("motivo", pmotivo);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //primera fila
                dt = clsSalidas.SeleccionarDetalle("**NINGUNO**", sqlAdapt);
                row = dt.NewRow();
                // ID and Numero are left empty on each detail row built here.
                row["ID"] = "";
                row["Numero"] = "";
                row["IdReferencia"] = pidreferencia;
                row["Descripcion"] = pdescripcion;
                row["Cantidad"] = pcantidad;
                // The exit row is valued at the reference's last cost from
                // clsReferencias.UltimoCosto, not at the sale price. That call receives the same
                // adapter, so it runs inside this transaction.
                row["Valor"] = clsReferencias.UltimoCosto(pidreferencia, sqlAdapt);
                // IVA and discount are zero, so the exit is valued at cost only.
                row["IVA"] = 0;
                row["Descuento"] = 0;
                dt.Rows.Add(row);
                // AcceptChanges marks the added rows as Unchanged, so the table holds no pending
                // row states.
                dt.AcceptChanges();

                //productos adicionales
                foreach (DataRow fila in particulos)
                {

                    // Skips null entries, matching the delete loop above, so each additional
                    // product that was deleted also gets a record and an exit row.
                    if (fila == null) continue;

                    Query = string.Format(@"insert into facturasreferenciasanuladas(id, numero, anulado, idcaja, numeroapertura, idmesa, idvendedor, idusuario, fecha, idreferencia, descripcion, cantidad, valor, descuento, iva, impoconsumo, devuelveinventario, motivo)
                                                                                           values(@id, @numero, @anulado, @idcaja, @numeroapertura, @idmesa, @idvendedor, @idusuario, @fecha, @idreferencia, @descripcion, @cantidad, @valor, @descuento, @iva, @impoconsumo, @devuelveinventario, @motivo)");
                    sqlAdapt.SelectCommand.CommandText = Query;
                    // Line-specific values (id, reference, description, quantity, value, discount,
                    // IVA, impoconsumo) come from the additional product's row. Cash register,
                    // opening, table, seller, user, reason and the inventory flag come from the
                    // main call.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", fila["ID"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", pidcaja);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idmesa", pidmesa);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroapertura", pnumeroapertura);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idvendedor", pidvendedor);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", fila["IdReferencia"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", fila["Descripcion"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", fila["Cantidad"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", fila["Valor"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", fila["Descuento"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", fila["IVA"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", fila["impoconsumo"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("devuelveinventario", pdevuelveinventario);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("motivo", pmotivo);
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    // Each additional product also becomes an exit detail row, valued at its own
                    // last cost with zero IVA and discount.
                    row = dt.NewRow();
                    row["ID"] = "";
                    row["Numero"] = "";
                    row["IdReferencia"] = fila["IdReferencia"];
                    row["Descripcion"] = fila["Descripcion"];
                    row["Cantidad"] = fila["Cantidad"];
                    row["Valor"] = clsReferencias.UltimoCosto(fila["IdReferencia"].ToString(), sqlAdapt);
                    row["IVA"] = 0;
                    row["Descuento"] = 0;
                    dt.Rows.Add(row);
                    dt.AcceptChanges();
                }


                // The rename happens only after every row is filled, because those rows are
                // written through the "Cantidad" column. Once renamed, a lookup of "Cantidad"
                // would throw, so moving this line above the loop would break it.
                dt.Columns["Cantidad"].ColumnName = "CantidadTotal";

               


                //Generando el detalle de una salida

                string Detalle = "Descarga inventario:" + Environment.NewLine;
                // The exit's free-text detail lists the cash opening number, the order number, the
                // responsible user and the cash register, one per line.
                Detalle += "Numero apertura:" + pnumeroapertura + Environment.NewLine;
                Detalle += "Numero pedido:" + pnumero + Environment.NewLine;
                Detalle += "Responsable:" + pidusuario + Environment.NewLine;
                Detalle += "Caja:" + pidcaja + Environment.NewLine;

                // The consecutive for the exit is looked up by the form code "SA". Only the first
                // returned row's IdConsecutivo is used.
                dtConsecutivo = clsConsecutivos.SeleccionarConsecutivosFormulario("SA");

                // Without a configured consecutive the method throws here, and the catch rolls
                // back the deletes and records already written in this transaction.
                if (dtConsecutivo.Rows.Count == 0)
                    throw (new Exception(string.Format("Señor usuario no se a definido el consecutivo para las descargar de inventario, por favor comuníquese con el administrador del sistema!")));


                // The exit is saved through clsSalidas.GuardarFac on the same adapter, so it
                // commits or rolls back together with the deletes and records above. The warehouse
                // id is passed in two argument positions.
                clsSalidas.GuardarFac(dtConsecutivo.Rows[0]["IdConsecutivo"].ToString(),
                                    "",
                                    false,
                                    pidbodega,
                                    "",
                                    "",
                                    Detalle,
                                    dt,
                                    "",
                                    pidbodega,
                                    sqlAdapt);


                // Commit happens only after the exit is saved. Any earlier exception leaves
                // Ticket2, facturasreferenciasanuladas and the exit untouched.
                transaction.Commit();

                return pnumero;
            }
            catch (Exception ex)
            {
                string TextoError = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";

                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + TextoError, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                sqlAdapt.Dispose();
                // dtConsecutivo and dt were created before the try, so they can be disposed here
                // even when the method fails.
                dtConsecutivo.Dispose();
                row = null;
                dt.Dispose();

            }
        }

       

        /// <summary>
        /// Runs on the caller's adapter, whose SelectCommand must already have an open connection
        /// (and a transaction, if the caller wants one). It sets Anulado to 1 on every FormasPago
        /// row of type 'F' with this number; zero matching rows is not an error.
        /// </summary>
        public static void AnularFormasPago(string Numero, SqlDataAdapter sqlAdapt)
        {

            try
            {
                string Query = string.Format(@"update FormasPago
                                                    set Anulado=1
                                                    where Tipo='F'
                                                        AND Numero=@Numero");


                sqlAdapt.SelectCommand.CommandText = Query;
                // A null Numero is sent as an empty string, so it only matches rows whose number
                // is empty.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", (object)Numero ?? "");
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Parameters are cleared so the caller's next statement on the same command starts
                // with an empty parameter list.
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
            catch (Exception ex)
            {
                // No rollback happens here; the caller owns the transaction and decides what to do
                // with it.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
            }


        }


        /// <summary>
        /// Builds an id from the number, the row index padded to five digits, and the first 8 hex
        /// characters of a new GUID. For example, Numero "F100" and fila 7 give "F100_00007_"
        /// followed by 8 hex characters. A six-digit index such as 123456 is not padded. The GUID
        /// part makes repeated calls with the same inputs return different ids.
        /// </summary>
        private static string GenerarID(string Numero, int fila)
        {
            string Codigo = "";

            Codigo = Numero + "_" + fila.ToString().PadLeft(5, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);

            return Codigo;
        }


        /// <summary>
        /// Same shape as GenerarID but keeps only 4 GUID hex characters. For example, "F100" and
        /// fila 3 give "F100_00003_" followed by 4 hex characters.
        /// </summary>
        private static string GenerarIDFormasPago(string Numero, int fila)
        {
            string Codigo = "";


            Codigo = Numero + "_" + fila.ToString().PadLeft(5, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 4);

            return Codigo;
        }


        /// <summary>
        /// Reads the sheet with General.leerExcel and inserts one Facturas1 header per row with a
        /// non-blank Numero, all in one transaction. It returns true after a commit and false for
        /// an empty sheet.
        /// </summary>
        public static bool ImportarFacturasEncabezado(string RutaArchivoExcel)
        {

            clsAccesoDatos conexion = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            SqlTransaction transaction = null;


            DataTable dtDatosExcel = new DataTable();


            try
            {
                // The sheet is read before the connection opens, so an error reading the file
                // throws before any transaction exists.
                dtDatosExcel = General.leerExcel(RutaArchivoExcel);

                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                transaction = sqlCon.BeginTransaction();

                // An empty sheet returns false before any insert, and nothing is committed.
                if (dtDatosExcel.Rows.Count == 0)
                    return false;

                // One command bound to the connection and transaction is reused for every row. Its
                // text and parameters are replaced on each pass.
                sqlAdapt.SelectCommand = new SqlCommand("", sqlCon, transaction);



                string Query = "";
                string numero = "";



                for (int fila = 0; fila < dtDatosExcel.Rows.Count; fila++)
                {

                    numero = dtDatosExcel.Rows[fila]["Numero"].ToString();


                    // Rows with a blank or whitespace-only Numero, such as trailing empty rows in
                    // the sheet, are skipped.
                    if (numero.Trim() == "")
                        continue;



                    // A non-breaking space (U+00A0) in the number stops the whole import, and the
                    // catch rolls back every header already inserted.
                    if (numero.IndexOf('\u00A0') >= 0)
                        throw (new Exception(string.Format(@"La factura {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", numero)));

                    // The insert uses the SELECT form with parameters, producing exactly one row
                    // per execution.
                    Query = string.Format(@"insert into Facturas1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, IdContrato, propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, idimpuesto, porcretefuente, retefuente, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, numeroticket, cantidadclientes, valorpropina)
	                                        select @numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @idcontrato, @propina, @transmitido, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo, @idimpuesto, @porcretefuente, @retefuente, @reteiva, @reteica, @tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @numeroticket, @cantidadclientes, @valorpropina");


                    sqlAdapt.SelectCommand.CommandText = Query;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", numero);
                    // The month is the first six characters of drarolorLogin.Mes. A shorter value
                    // throws ArgumentOutOfRangeException and aborts the import.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // whitespace. An empty or other value throws FormatException and rolls back
                    // the import.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", bool.Parse(dtDatosExcel.Rows[fila]["Anulado"].ToString()));

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtDatosExcel.Rows[fila]["idbodega"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtDatosExcel.Rows[fila]["Nit"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("vendedor", dtDatosExcel.Rows[fila]["Vendedor"].ToString());
                    // decimal.Parse uses the current culture's separators and throws on an empty
                    // cell, so every numeric column read from the sheet must be filled.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDatosExcel.Rows[fila]["Descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", dtDatosExcel.Rows[fila]["idusuario"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", dtDatosExcel.Rows[fila]["idcaja"].ToString());
                    
                    // Fields the sheet does not carry get fixed defaults here: placa "01", zero
                    // amounts, empty codes and false flags.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("placa", "01");
                    // The three dates are parsed with DateTime.Parse in the current culture. A
                    // blank or unparseable cell aborts the whole import.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Parse(dtDatosExcel.Rows[fila]["FechaCreacion"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Parse(dtDatosExcel.Rows[fila]["FechaVencimiento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Parse(dtDatosExcel.Rows[fila]["Fecha"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("kilometraje", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("espera", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ordenservicio", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cortesia", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cotizacion", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", "0");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("flete", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idcontrato", "");
                    
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("propina", decimal.Parse( dtDatosExcel.Rows[fila]["propina"].ToString()));

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("transmitido", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numerocajaapertura", dtDatosExcel.Rows[fila]["numerocajaapertura"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("totalitems", decimal.Parse(dtDatosExcel.Rows[fila]["totalitems"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("subtotal", decimal.Parse(dtDatosExcel.Rows[fila]["subtotal"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valordescuento", decimal.Parse(dtDatosExcel.Rows[fila]["valordescuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valoriva", decimal.Parse(dtDatosExcel.Rows[fila]["valoriva"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", decimal.Parse(dtDatosExcel.Rows[fila]["valorimpoconsumo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("total", decimal.Parse(dtDatosExcel.Rows[fila]["total"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("totalanticipo", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuesto", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretefuente", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("retefuente", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("reteiva", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("reteica", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("tipoempresa", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("tipocliente", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("calculareteiva", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("calculareteica", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroticket", dtDatosExcel.Rows[fila]["numeroticket"].ToString());
                    // cantidadclientes must be a whole number; a value such as "2.5" makes
                    // int.Parse throw.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidadclientes", int.Parse(dtDatosExcel.Rows[fila]["cantidadclientes"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorpropina", decimal.Parse(dtDatosExcel.Rows[fila]["valorpropina"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("recogerdinero", "0");
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();




                }


                // Commit happens only after every row is inserted. One bad row undoes the headers
                // already inserted in this run.
                transaction.Commit();


                return true;
            }
            catch (Exception ex)
            {
                // The rollback is skipped when the failure came before BeginTransaction, for
                // example while reading the file or opening the connection.
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();



                sqlCon.Dispose();
                sqlAdapt.Dispose();

                conexion.Dispose();

                dtDatosExcel.Dispose();


            }

        }

        /// <summary>
        /// Mirrors ImportarFacturasEncabezado for the detail lines. Each row with a non-blank ID
        /// becomes one Facturas2 line, all in one transaction, and the method returns false for an
        /// empty sheet.
        /// </summary>
        public static bool ImportarFacturasDetalle(string RutaArchivoExcel)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            SqlTransaction transaction = null;


            DataTable dtDatosExcel = new DataTable();


            try
            {
                dtDatosExcel = General.leerExcel(RutaArchivoExcel);

                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                transaction = sqlCon.BeginTransaction();

                if (dtDatosExcel.Rows.Count == 0)
                    return false;

                // The command is bound to the transaction once, then reused for every row.
                sqlAdapt.SelectCommand = new SqlCommand("", sqlCon, transaction);



                string Query = "";
                string id = "";


                for (int fila = 0; fila < dtDatosExcel.Rows.Count; fila++)
                {

                    id = dtDatosExcel.Rows[fila]["ID"].ToString();


                    // Rows with a blank ID are skipped, so their other cells are never parsed.
                    if (id.Trim() == "")
                        continue;


                    Query = string.Format(@"insert into Facturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, tipo, idregistro, comandaenviada, fechaenviocomanda, costo)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @tipo, @idregistro, @comandaenviada, @fechaenviocomanda, @costo)");


                    sqlAdapt.SelectCommand.CommandText = Query;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", id);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtDatosExcel.Rows[fila]["Numero"].ToString());
                    // IdReferencia and Descripcion are passed as the raw cell objects rather than
                    // strings, so their parameter type follows whatever type leerExcel produced
                    // for the column.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDatosExcel.Rows[fila]["IdReferencia"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDatosExcel.Rows[fila]["Descripcion"]);
                    // Cantidad, Valor, IVA and Descuento must be filled and parseable in the
                    // current culture; an empty cell throws and rolls back the whole import.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDatosExcel.Rows[fila]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDatosExcel.Rows[fila]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDatosExcel.Rows[fila]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDatosExcel.Rows[fila]["Descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("remision", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("pedido", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idfuente", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numordenservicio", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("oculto", dtDatosExcel.Rows[fila]["oculto"].ToString());
                    // Unlike the other amounts, an empty impoconsumo cell is treated as "0". For
                    // example, "" is stored as 0, while "1500" is parsed as 1500.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(dtDatosExcel.Rows[fila]["impoconsumo"].ToString()==""?"0":dtDatosExcel.Rows[fila]["impoconsumo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imprimir", false);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("comandaenviada", false);
                    
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("estado", "0");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("tipo", "");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idregistro", "");
                    // DBNull.Value stores NULL in fechaenviocomanda, because AddWithValue cannot
                    // take a plain null.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", DBNull.Value);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", "0");
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();


                }


                // All detail rows commit together, or none do.
                transaction.Commit();


                return true;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();



                sqlCon.Dispose();
                sqlAdapt.Dispose();

                conexion.Dispose();

                dtDatosExcel.Dispose();


            }
        }
        /// <summary>
        /// Marks the command for a ticket number as sent, without a transaction. Only Ticket4 rows
        /// whose comandaenviada is 0 or NULL and whose fechaenviocomanda is NULL are changed, so a
        /// second call for the same number changes nothing.
        /// </summary>
        public static string ActualizarImprimirRappi(string Numero)
        {

            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {



                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;

                string Query = "";

                // The ISNULL and IS NULL conditions keep the first send time: rows already stamped
                // are never overwritten.
                Query = string.Format(@"update Ticket4
	                                            set comandaenviada=@comandaenviada, fechaenviocomanda=@fecha
                                                where numero=@numero and ISNULL(comandaenviada,0)=0 and fechaenviocomanda is null", Numero);


                sqlAdapt.SelectCommand.CommandText = Query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("comandaenviada", true);
                // The send time is the local clock at the moment of the update.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();



                // Returns Numero whether or not any row was updated.
                return Numero;
            }
            catch (Exception ex)
            {
                // With no transaction there is nothing to roll back; the error only adds the query
                // text to the message.
                string TextoError = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";

                throw new Exception(ex.Message + ". QUERY ERROR: " + TextoError, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                sqlAdapt.Dispose();


            }
        }

        /// <summary>
        /// Copies each detail row's imprimir flag to the matching Ticket2 line, matched by number
        /// and line ID, inside one transaction.
        /// </summary>
        public static string ActualizarReimprimirComanda(string Numero, DataTable dtDetalle)
        {

            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction transaction = null;


            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {



                sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                transaction = sqlCon.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = transaction;

                string Query = "";

                //actualizando el detalle

                for (int fila = 0; fila < dtDetalle.Rows.Count; fila++)
                {
                    Query = string.Format(@" update Ticket2
	                                            set imprimir=@imprimir
                                                where numero=@numero and id=@id");


                    sqlAdapt.SelectCommand.CommandText = Query;

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", dtDetalle.Rows[fila]["ID"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // An empty imprimir cell counts as False. Any value other than True or False
                    // (ignoring case) throws and rolls back every row updated so far.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imprimir", bool.Parse((dtDetalle.Rows[fila]["imprimir"].ToString()=="")?"False": dtDetalle.Rows[fila]["imprimir"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }


                // All flags are committed together after the last row.
                transaction.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                string TextoError = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + TextoError, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();

                sqlCon.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                sqlAdapt.Dispose();
                // The caller's dtDetalle is disposed here as well, on success or failure.
                dtDetalle.Dispose();

            }


        }



        /// <summary>
        /// Removes everything stored under a ticket number in one batch: lines in Ticket2,
        /// characteristics, reprint records, and finally the Ticket1 header. The batch runs through
        /// clsAccesoDatos.EjecutarQry.
        /// </summary>
        public static string LibararMesas(string Numero)
        {

            clsAccesoDatos conexion = new clsAccesoDatos();

            try
            {
                // The number is placed directly in the SQL text. Single quotes are doubled so they
                // stay part of the literal; for example, A'1 becomes 'A''1'. A null number becomes
                // an empty string and matches only rows with an empty number.
                string Query = string.Format(@"delete from Ticket2 where  numero='{0}' ;
                                                  delete from facturascaracteristicas where numero='{0}' ;
                                                  delete from facturasreimpresion where numero='{0}' ;
                                                  delete from Ticket1 where numero='{0}' ; ", (Numero ?? "").Replace("'", "''"));

                // All four deletes are sent as a single batch string. Ticket1 comes last, after
                // the rows that share its number.
                conexion.EjecutarQry(Query);

                // Returns the number it received, even when no rows matched.
                return Numero;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                conexion.Dispose();



            }
        }



    }
}
