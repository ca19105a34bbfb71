/*
 * Saves a product to SQL Server with all its related rows, and also links barcodes to products and
 * sets or clears a product's sold-out flag. Guardar picks a connection string from either a named
 * configuration file or the application's own configuration. Inside one transaction it takes a new
 * code from Consecutivos when no code is given, upserts the Referencias row, and rewrites the
 * product's ReferenciasCompuestos and referenciascomponentes rows. It also renames the product
 * wherever it appears as a component and commits. Only after the commit, and only when the Rappi
 * flag is set, does it start a background sync from fields kept on a clsReferencias instance.
 * GuardarCodigoBarra re-links one barcode in its own transaction, while the two flag methods each
 * send a single update through clsAccesoDatos. Failures are rethrown as new exceptions that carry
 * the original message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;

namespace SELRAZO.ReglasNegocio
{
    internal partial class clsReferencias
    {
        // The product as Guardar saves it: its connection, and the fields the platform sync sends
        // once the save is committed.
        private SqlConnection sqlCon;
        /// <summary>
        /// Starts as the code the caller passed. When that code is exactly "", Guardar overwrites
        /// it with the generated code, and this final value is what Guardar returns and what the
        /// sync sends.
        /// </summary>
        private string IdReferencia;
        private string Referencia;
        private double PrecioVentaRappi;
        private double Costo;
        /// <summary>
        /// Held as float because that is how Guardar receives it. The same value is sent to the
        /// Referencias row and to the sync.
        /// </summary>
        private float IVA;
        private float paraImpoconsumo;
        private bool Rappi;
        private bool Compuesto;
        /// <summary>
        /// Holds a reference to the caller's component table, not a copy. Guardar reads its rows
        /// for the inserts, and the background sync reads it again after Guardar has returned.
        /// </summary>
        private DataTable paradtComponentes;

        /// <summary>
        /// Reads only instance fields, so it must run on the instance Guardar built, and only after
        /// IdReferencia holds its final code. The double-to-decimal casts throw OverflowException
        /// for NaN, infinity or values outside decimal's range. Because Guardar calls this from a
        /// started task, that exception stays inside the task.
        /// </summary>
        private System.Threading.Tasks.Task SincronizarConRappi()
        {
            return clsRappiIntegration.SincronizarProductoConRappi(IdReferencia, Referencia, (decimal)PrecioVentaRappi, (decimal)Costo,
                IVA, paraImpoconsumo, Rappi, Compuesto, paradtComponentes);
        }

        /// <summary>
        /// Returns the product's code, either the one passed in or a newly generated one. New
        /// numbering happens only when IdReferencia is exactly "". A null code does not take that
        /// branch and goes straight to the upsert. Several parameters are passed straight to SQL
        /// parameters without checks. dtCompuesto must be non-null, because its rows are read and
        /// it is disposed in the finally block. paradtComponentes may be null.
        /// </summary>
        public static string Guardar(
             string IdReferencia, string Referencia, string IdGrupo, string UnidadMedida, float StockMinimo, float StockMaximo,
             double Costo, double PrecioVenta1, double PrecioVenta2, double PrecioVenta3, double PrecioVenta4, string Ubicacion,
             string IdCentroCosto, string RutaImagen, string ReferenciaProveedor, float IVA, float Descuento, bool Estado, bool Tipo,
             int Desde1, int Desde2, int Desde3, int Desde4, int Hasta1, int Hasta2, int Hasta3, int Hasta4, string IdConceptoContable,
             DataTable dtCompuesto, bool ManejaInventario, string Homologacion, bool PrecioVentaDolar, string GrupoIva,
            bool Compuesto, float Comision, string IdImpuesto, DataTable pdtatributos, List<string> plstatributos, DataTable paradtComponentes,
            string paraIdSubgrupo, float paraImpoconsumo, string pidlinea, string paraIdUnidadProduccion, int paraPorcRentabilidad, bool paraPreparacion,
            float paraPorcPrecioV1, float paraPorcPrecioV2, float paraPorcPrecioV3, float paraPorcPrecioV4, string paratipocosto, bool paraCacularPrecioVenta,
            string paramodelos, bool paramanejaseriales, bool parametalcontrolado, string paraidgrupocaracteristicas,
            TimeSpan parahorainicio, TimeSpan parahorafin, bool paralunes, bool paramartes, bool paramiercoles, bool parajueves, bool paraviernes,
            bool parasabado, bool paradomingo, int paralistapreciohorafeliz, bool paraproductoagotado, string paraColorBoton, string paraColorLetra,
            string paranombreimpresora, string paranombreimpresora2, int paranumtoquesmaximo, string bd_Empresa, bool paramodificaprecio, bool parapidevendedor, int paranumtoquesminimo, decimal pcostoreal,
            DateTime parafechavencimiento, string paraidbodega, bool paramanejalote, bool paramanejavencimiento, string parametodolote, string pararegistroinvima,
            string paraclasificacionimpuesto, string paraimpresora3, string paraimpresora4, string paraimpresora5, string paraimpresora6, string paraimpresora7,
            string paramanifiesto, string parafacturacompra,
            decimal paraipc, decimal paraicui, decimal paraibua, int paratarifaibua, decimal paracantidad_ml_ibua, bool paraprioridadimpresorasalon, string paraidsubcategoria,
            decimal paradesperdicio, bool Rappi, double PrecioVentaRappi)

        {
             // Guardar is static, so the values the post-commit sync needs are copied onto a new
             // instance. The lambda that starts the sync captures this instance, which keeps those
             // values available after Guardar returns. All other arguments stay as locals and are
             // used only within the transaction.
             var bdSelrazoSistem = new clsReferencias
            {
                 IdReferencia = IdReferencia,
                 Referencia = Referencia,
                 PrecioVentaRappi = PrecioVentaRappi,
                 Costo = Costo,
                 IVA = IVA,
                 paraImpoconsumo = paraImpoconsumo,
                 Rappi = Rappi,
                 Compuesto = Compuesto,
                 paradtComponentes = paradtComponentes
             };
            

            // The connection is created here, before the try block, so that the finally block can
            // always close and dispose it. The finally block also disposes the caller's
            // dtCompuesto.
            bdSelrazoSistem.sqlCon = new SqlConnection();
            

            // Stays null until BeginTransaction succeeds. The catch and finally blocks test for
            // null, so a failure while reading configuration or opening the connection skips the
            // rollback and the transaction dispose.
            SqlTransaction trans = null;
            // A single adapter, and its SelectCommand, runs every statement in Guardar, including
            // deletes, inserts and updates executed through ExecuteNonQuery. Only the counter read
            // uses the adapter's Fill.
            SqlDataAdapter sqlDA = new SqlDataAdapter();
            // Filled only in the numbering branch. For an existing code it stays empty and is
            // still disposed in the finally block.
            DataTable dtConsecutivo = new DataTable();

            // Everything from the code assignment to the component rows shares one transaction.
            // Only the Rappi sync runs after the commit.
            try
            {
                //Abrimos la conexión
                if (!string.IsNullOrEmpty(bd_Empresa))
                {
                    // bd_Empresa is treated as the path of a configuration file, which is opened
                    // in place of the application's own configuration for this save only.
                    var map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Empresa;

                    var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // The connection string indexer returns null when no "globalConexion" entry
                    // exists in the mapped file. Reading ConnectionString then throws
                    // NullReferenceException, which the catch block rethrows with an empty query
                    // text.
                    var connStr = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    bdSelrazoSistem.sqlCon.ConnectionString = connStr;
                }
                else
                {
                    // The same entry name is read from the application's own configuration when no
                    // company file is given.
                    bdSelrazoSistem.sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                // Opening must come before BeginTransaction, which requires an open connection.
                bdSelrazoSistem.sqlCon.Open();

                // BeginTransaction with no arguments uses the provider's default isolation level.
                // The explicit UPDLOCK and HOLDLOCK hints on the counter read supply the stronger
                // locking that the numbering needs.
                trans = bdSelrazoSistem.sqlCon.BeginTransaction();
                sqlDA.SelectCommand = new SqlCommand();
                sqlDA.SelectCommand.Connection = bdSelrazoSistem.sqlCon;
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command's Transaction is set. Every later statement reuses this
                // command, so all of them run inside this transaction.
                sqlDA.SelectCommand.Transaction = trans;

                // Consecutivo stays "" unless a counter row is found. The update below writes it
                // back as it stands.
                string Qry = "", Consecutivo = "";

                /*ESTABLECEMOS EL CONSECUTIVO*/
                if (bdSelrazoSistem.IdReferencia == "")
                {
                    // Only the Consecutivos row whose Formulario is 'I' is read. string.Format has
                    // no arguments here, so the text passes through unchanged.
                    Qry = string.Format("select Prefijo, Actual from Consecutivos WITH (UPDLOCK, HOLDLOCK) where Formulario='I'");
                    sqlDA.SelectCommand.CommandText = Qry;
                    // The counter is read and advanced inside the same transaction as the product
                    // insert. A failure later in the save therefore rolls back the number too, so
                    // no code is used up for a product that was never stored. The read locks the
                    // counter until the commit, so a second save waits and takes the next number.
                    sqlDA.Fill(dtConsecutivo);
                    // When several rows match, only the first supplies the prefix and counter,
                    // while the update below writes the new counter to every matching row.
                    if (dtConsecutivo.Rows.Count > 0)
                    {
                        // The new code is the prefix followed by the current counter, taken before
                        // it is incremented. With prefix "P" and counter "0099" the product gets
                        // "P0099", and "0100" is written back as the next value.
                        bdSelrazoSistem.IdReferencia = dtConsecutivo.Rows[0]["Prefijo"].ToString().Trim() + dtConsecutivo.Rows[0]["Actual"].ToString().Trim();
                        // Builds the next counter value while keeping the stored width. For
                        // example "0099" becomes 100 and is padded back to "0100". Once the number
                        // outgrows the width the string simply gets longer, so "9999" becomes
                        // "10000". A stored value that is not an integer makes int.Parse throw and
                        // rolls back the whole save.
                        Consecutivo = (int.Parse(dtConsecutivo.Rows[0]["Actual"].ToString().Trim()) + 1).ToString().PadLeft(dtConsecutivo.Rows[0]["Actual"].ToString().Trim().Length, '0');
                    }

                    // Runs even when no Consecutivos row was found. In that case Consecutivo is
                    // still empty, the update matches nothing, and IdReferencia stays empty. The
                    // product is then saved under an empty code.
                    Qry = string.Format("update Consecutivos set Actual='{0}' where formulario='I'", Consecutivo);
                    // The same command carries the counter update in the same transaction, so the
                    // new counter is committed or rolled back together with the product.
                    sqlDA.SelectCommand.CommandText = Qry;
                    // No parameters are attached at this point. Consecutivo is placed directly
                    // into the SQL text, so it always holds digits produced by the code above, or
                    // "".
                    sqlDA.SelectCommand.ExecuteNonQuery();
                }


                // Runs an update and then an insert guarded by NOT EXISTS in one batch, so a
                // single call either rewrites an existing product or creates it. When the row
                // already exists the insert adds nothing, and when it does not the update touches
                // no rows. Every column added to one statement has to be added to the other, or
                // new and edited products will disagree.
                Qry = string.Format(" update Referencias\r\n\t                                     set Referencia=@referencia,\r\n\t                                        IdGrupo=@idgrupo,\r\n                                            IdUnidad=@idunidad,\r\n                                            StockMinimo=@stockminimo,\r\n                                            StockMaximo=@stockmaximo,\r\n                                            PrecioVenta1=@precioventa1,\r\n                                            Ubicacion=@ubicacion,\r\n                                            IdCentroCosto=@idcentrocosto,\r\n                                            RutaImagen=@rutaimagen,\r\n                                            Estado=@estado,\r\n                                            Tipo=@tipo,\r\n                                            ReferenciaProveedor=@referenciaproveedor,\r\n                                            IVA=@iva,\r\n                                            Descuento=@descuento,\r\n                                            Costo=@costo,\r\n                                            PrecioVenta2=@precioventa2,\r\n                                            PrecioVenta3=@precioventa3,\r\n                                            PrecioVenta4=@precioventa4,\r\n                                            Desde1=@desde1,\r\n                                            Hasta1=@hasta1,\r\n                                            Desde2=@desde2,\r\n                                            Hasta2=@hasta2,\r\n                                            Desde3=@desde3,\r\n                                            Hasta3=@hasta3,\r\n                                            Desde4=@desde4,\r\n                                            Hasta4=@hasta4,\r\n                                            IdConceptoContable=@idconceptocontable,\r\n                                            ManejaInventario=@manejainventario,\r\n                                            Homologacion=@homologacion,\r\n                                            PrecioVentaDolar=@precioventadolar,\r\n                                            IdGrupoIva=@idgrupoiva,\r\n                                            Compuesto=@compuesto,\r\n                                            Comision=@comision,\r\n                                            idimpuesto=@idimpuesto,\r\n                                            idsubgrupo=@idsubgrupo,\r\n                                            impoconsumo=@impoconsumo,\r\n                                            idlinea=@idlinea,\r\n                                            IdUnidadpcc=@idunidadpcc,\r\n                                            porcrentabilidad=@porcrentabilidad,\r\n                                            preparacion=@preparacion,\r\n                                            porcpreciov1=@porcpreciov1,\r\n                                            porcpreciov2=@porcpreciov2,\r\n                                            porcpreciov3=@porcpreciov3,\r\n                                            porcpreciov4=@porcpreciov4,\r\n                                            tipocosto=@tipocosto,\r\n                                            calcularprecioventa=@calcularprecioventa,\r\n                                            modelos=@modelos,\r\n                                            manejaseriales=@manejaseriales,\r\n                                            metalcontrolado=@metalcontrolado,\r\n                                            idgrupocaracteristica=@idgrupocaracteristica,\r\n                                            horainicio=@horainicio,\r\n                                            horafin=@horafin,\r\n                                            lunes=@lunes,\r\n                                            martes=@martes,\r\n                                            miercoles=@miercoles,\r\n                                            jueves=@jueves,\r\n                                            viernes=@viernes,\r\n                                            sabado=@sabado,\r\n                                            domingo=@domingo,\r\n                                            listapreciohorafeliz=@listapreciohorafeliz,\r\n                                            productoagotado=@productoagotado,\r\n                                            colorboton=@colorboton,\r\n                                            colorletra=@colorletra,\r\n                                            nombreimpresora=@nombreimpresora,\r\n                                            nombreimpresora2=@nombreimpresora2,\r\n                                            numtoques=@numtoques,\r\n                                            modificaprecio=@modificaprecio,\r\n                                            pidevendedor=@pidevendedor,\r\n                                            numtoquesminimo=@numtoquesminimo,\r\n                                            fechavencimiento=@fechavencimiento,\r\n                                            idbodega=@idbodega, manejalotes=@manejalotes, metodolote=@metodolote, \r\n                                            manejavencimiento=@manejavencimiento, registroinvima=@registroinvima,\r\n                                            clasificacionimpuesto=@clasificacionimpuesto,\r\n                                            nombreimpresora3=@nombreimpresora3,\r\n                                            nombreimpresora4=@nombreimpresora4,\r\n                                            nombreimpresora5=@nombreimpresora5,\r\n                                            nombreimpresora6=@nombreimpresora6,\r\n                                            nombreimpresora7=@nombreimpresora7,\r\n                                            FechaCreacion=@fechacreacion, manifiesto=@manifiesto, facturacompra=@facturacompra,\r\n                                            ipc=@ipc, imp_icui=@imp_icui, imp_ibua=@imp_ibua, imp_ibua_tarifa=@imp_ibua_tarifa, imp_ibua_ml= @imp_ibua_ml,\r\n                                            prioridadimpresorasalon=@prioridadimpresorasalon, idsubcategoria=@idsubcategoria, desperdicio=@desperdicio, Rappi=@Rappi, PrecioVentaRappi=@precioventarappi\r\n                                           \r\n\t                                    where IdReferencia=@IdReferencia;\r\n                                  \r\n\t                                   insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, StockMinimo, StockMaximo, PrecioVenta1, Ubicacion, IdCentroCosto, RutaImagen, Estado, Tipo, ReferenciaProveedor, IVA, Descuento, FechaCreacion, Costo, PrecioVenta2, PrecioVenta3, PrecioVenta4, Desde1, Hasta1, Desde2, Hasta2, Desde3, Hasta3, Desde4, Hasta4, IdConceptoContable, ManejaInventario, Homologacion, PrecioVentaDolar, IdGrupoIva, Compuesto, Comision, idimpuesto, idsubgrupo, impoconsumo, idlinea, IdUnidadpcc, porcrentabilidad, preparacion, porcpreciov1, porcpreciov2, porcpreciov3, porcpreciov4, tipocosto, calcularprecioventa, modelos, manejaseriales, metalcontrolado, idgrupocaracteristica, horainicio, horafin, lunes, martes, miercoles, jueves, viernes, sabado, domingo, listapreciohorafeliz, productoagotado, colorboton, colorletra, nombreimpresora, nombreimpresora2, numtoques, modificaprecio, pidevendedor, numtoquesminimo, costoreal, fechavencimiento, idbodega, manejalotes, metodolote, manejavencimiento, registroinvima,\r\n                                        clasificacionimpuesto, nombreimpresora3, nombreimpresora4, nombreimpresora5, nombreimpresora6, nombreimpresora7, manifiesto, facturacompra, ipc, imp_icui, imp_ibua, imp_ibua_tarifa, imp_ibua_ml, prioridadimpresorasalon, idsubcategoria, desperdicio, Rappi, PrecioVentaRappi)\r\n\t                                    select  @IdReferencia, @referencia, @idgrupo, @idunidad, @stockminimo, @stockmaximo, @precioventa1, @ubicacion, @idcentrocosto, @rutaimagen, @estado, @tipo, @referenciaproveedor, @iva, @descuento, @fechacreacion, @costo, @precioventa2, @precioventa3, @precioventa4, @desde1, @hasta1, @desde2, @hasta2, @desde3, @hasta3, @desde4, @hasta4, @idconceptocontable, @manejainventario, @homologacion, @precioventadolar, @idgrupoiva, @compuesto, @comision, @idimpuesto, @idsubgrupo, @impoconsumo, @idlinea, @idunidadpcc, @porcrentabilidad, @preparacion, @porcpreciov1, @porcpreciov2, @porcpreciov3, @porcpreciov4, @tipocosto, @calcularprecioventa, @modelos, @manejaseriales, @metalcontrolado, @idgrupocaracteristica, @horainicio, @horafin, @lunes, @martes, @miercoles, @jueves, @viernes, @sabado, @domingo, @listapreciohorafeliz, @productoagotado,  @colorboton, @colorletra, @nombreimpresora, @nombreimpresora2, @numtoques, @modificaprecio, @pidevendedor, @numtoquesminimo, @costoreal, @fechavencimiento, @idbodega, @manejalotes, @metodolote, @manejavencimiento, @registroinvima,\r\n                                        @clasificacionimpuesto, @nombreimpresora3, @nombreimpresora4, @nombreimpresora5, @nombreimpresora6, @nombreimpresora7, @manifiesto, @facturacompra, @ipc, @imp_icui, @imp_ibua, @imp_ibua_tarifa, @imp_ibua_ml, @prioridadimpresorasalon, @idsubcategoria, @desperdicio, @Rappi, @precioventarappi\r\n                                        where NOT EXISTS(select IdReferencia from Referencias where IdReferencia=@IdReferencia);");

                // The batch refers to @IdReferencia in both statements and in the NOT EXISTS
                // check. One parameter value therefore drives the update, the insert and the
                // existence test.
                sqlDA.SelectCommand.CommandText = Qry;
                // The parameter names are given without "@". SqlClient matches them to the
                // @-placeholders in the batch, and each placeholder must have exactly one
                // parameter or the batch fails.
                sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", bdSelrazoSistem.IdReferencia);
                sqlDA.SelectCommand.Parameters.AddWithValue("referencia", bdSelrazoSistem.Referencia);
                sqlDA.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                // FechaCreacion is set to the current time on updates as well as inserts, so every
                // save resets it.
                sqlDA.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlDA.SelectCommand.Parameters.AddWithValue("idunidad", UnidadMedida);
                // AddWithValue infers the SQL type from the .NET type. Float arguments such as
                // StockMinimo go as real, doubles such as the prices go as float, and ints go as
                // int.
                sqlDA.SelectCommand.Parameters.AddWithValue("stockminimo", StockMinimo);
                sqlDA.SelectCommand.Parameters.AddWithValue("stockmaximo", StockMaximo);
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventa1", PrecioVenta1);
                // The Rappi price is read from the instance, the same value the sync later sends.
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventarappi", bdSelrazoSistem.PrecioVentaRappi);
                sqlDA.SelectCommand.Parameters.AddWithValue("ubicacion", Ubicacion);
                sqlDA.SelectCommand.Parameters.AddWithValue("idcentrocosto", IdCentroCosto);
                sqlDA.SelectCommand.Parameters.AddWithValue("rutaimagen", RutaImagen);
                sqlDA.SelectCommand.Parameters.AddWithValue("estado", Estado);
                sqlDA.SelectCommand.Parameters.AddWithValue("tipo", Tipo);
                sqlDA.SelectCommand.Parameters.AddWithValue("referenciaproveedor", ReferenciaProveedor);
                // IVA, costo, compuesto and impoconsumo are also read from the instance. These are
                // the stored values the sync reuses, so the database row and the sync payload
                // agree.
                sqlDA.SelectCommand.Parameters.AddWithValue("iva", bdSelrazoSistem.IVA);
                sqlDA.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                sqlDA.SelectCommand.Parameters.AddWithValue("costo", bdSelrazoSistem.Costo);
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventa2", PrecioVenta2);
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventa3", PrecioVenta3);
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventa4", PrecioVenta4);
                sqlDA.SelectCommand.Parameters.AddWithValue("desde1", Desde1);
                sqlDA.SelectCommand.Parameters.AddWithValue("hasta1", Hasta1);
                sqlDA.SelectCommand.Parameters.AddWithValue("desde2", Desde2);
                sqlDA.SelectCommand.Parameters.AddWithValue("hasta2", Hasta2);
                sqlDA.SelectCommand.Parameters.AddWithValue("desde3", Desde3);
                sqlDA.SelectCommand.Parameters.AddWithValue("hasta3", Hasta3);
                sqlDA.SelectCommand.Parameters.AddWithValue("desde4", Desde4);
                sqlDA.SelectCommand.Parameters.AddWithValue("hasta4", Hasta4);
                sqlDA.SelectCommand.Parameters.AddWithValue("idconceptocontable", IdConceptoContable);
                sqlDA.SelectCommand.Parameters.AddWithValue("manejainventario", ManejaInventario);
                sqlDA.SelectCommand.Parameters.AddWithValue("homologacion", Homologacion);
                sqlDA.SelectCommand.Parameters.AddWithValue("precioventadolar", PrecioVentaDolar);
                sqlDA.SelectCommand.Parameters.AddWithValue("idgrupoiva", GrupoIva);
                sqlDA.SelectCommand.Parameters.AddWithValue("compuesto", bdSelrazoSistem.Compuesto);
                sqlDA.SelectCommand.Parameters.AddWithValue("comision", Comision);
                sqlDA.SelectCommand.Parameters.AddWithValue("idimpuesto", IdImpuesto);
                sqlDA.SelectCommand.Parameters.AddWithValue("idsubgrupo", paraIdSubgrupo);
                sqlDA.SelectCommand.Parameters.AddWithValue("impoconsumo", bdSelrazoSistem.paraImpoconsumo);
                sqlDA.SelectCommand.Parameters.AddWithValue("idlinea", pidlinea);
                sqlDA.SelectCommand.Parameters.AddWithValue("idunidadpcc", paraIdUnidadProduccion);
                sqlDA.SelectCommand.Parameters.AddWithValue("porcrentabilidad", paraPorcRentabilidad);
                sqlDA.SelectCommand.Parameters.AddWithValue("preparacion", paraPreparacion);
                sqlDA.SelectCommand.Parameters.AddWithValue("porcpreciov1", paraPorcPrecioV1);
                sqlDA.SelectCommand.Parameters.AddWithValue("porcpreciov2", paraPorcPrecioV2);
                sqlDA.SelectCommand.Parameters.AddWithValue("porcpreciov3", paraPorcPrecioV3);
                sqlDA.SelectCommand.Parameters.AddWithValue("porcpreciov4", paraPorcPrecioV4);
                sqlDA.SelectCommand.Parameters.AddWithValue("tipocosto", paratipocosto);
                sqlDA.SelectCommand.Parameters.AddWithValue("calcularprecioventa", paraCacularPrecioVenta);
                sqlDA.SelectCommand.Parameters.AddWithValue("modelos", paramodelos);
                sqlDA.SelectCommand.Parameters.AddWithValue("manejaseriales", paramanejaseriales);
                sqlDA.SelectCommand.Parameters.AddWithValue("metalcontrolado", parametalcontrolado);
                sqlDA.SelectCommand.Parameters.AddWithValue("idgrupocaracteristica", paraidgrupocaracteristicas);
                // TimeSpan values are inferred as SQL time.
                sqlDA.SelectCommand.Parameters.AddWithValue("horainicio", parahorainicio);
                sqlDA.SelectCommand.Parameters.AddWithValue("horafin", parahorafin);
                sqlDA.SelectCommand.Parameters.AddWithValue("lunes", paralunes);
                sqlDA.SelectCommand.Parameters.AddWithValue("martes", paramartes);
                sqlDA.SelectCommand.Parameters.AddWithValue("miercoles", paramiercoles);
                sqlDA.SelectCommand.Parameters.AddWithValue("jueves", parajueves);
                sqlDA.SelectCommand.Parameters.AddWithValue("viernes", paraviernes);
                sqlDA.SelectCommand.Parameters.AddWithValue("sabado", parasabado);
                sqlDA.SelectCommand.Parameters.AddWithValue("domingo", paradomingo);
                // An int, so the price list used for the time window is stored as a plain number.
                sqlDA.SelectCommand.Parameters.AddWithValue("listapreciohorafeliz", paralistapreciohorafeliz);
                sqlDA.SelectCommand.Parameters.AddWithValue("productoagotado", paraproductoagotado);
                sqlDA.SelectCommand.Parameters.AddWithValue("colorboton", paraColorBoton);
                sqlDA.SelectCommand.Parameters.AddWithValue("colorletra", paraColorLetra);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora", paranombreimpresora);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora2", paranombreimpresora2);
                sqlDA.SelectCommand.Parameters.AddWithValue("numtoques", paranumtoquesmaximo);
                sqlDA.SelectCommand.Parameters.AddWithValue("numtoquesminimo", paranumtoquesminimo);
                sqlDA.SelectCommand.Parameters.AddWithValue("modificaprecio", paramodificaprecio);
                sqlDA.SelectCommand.Parameters.AddWithValue("pidevendedor", parapidevendedor);
                // costoreal appears only in the insert column list, not in the update. It is
                // therefore stored when the product is created and left unchanged when an existing
                // product is saved again.
                sqlDA.SelectCommand.Parameters.AddWithValue("costoreal",pcostoreal);
                // The expiry date is always sent, even when paramanejavencimiento is false.
                sqlDA.SelectCommand.Parameters.AddWithValue("fechavencimiento", parafechavencimiento);
                sqlDA.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                sqlDA.SelectCommand.Parameters.AddWithValue("manejalotes", paramanejalote);
                sqlDA.SelectCommand.Parameters.AddWithValue("metodolote", parametodolote);
                sqlDA.SelectCommand.Parameters.AddWithValue("manejavencimiento", paramanejavencimiento);
                sqlDA.SelectCommand.Parameters.AddWithValue("registroinvima", pararegistroinvima);
                sqlDA.SelectCommand.Parameters.AddWithValue("clasificacionimpuesto", paraclasificacionimpuesto);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora3", paraimpresora3);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora4", paraimpresora4);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora5", paraimpresora5);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora6", paraimpresora6);
                sqlDA.SelectCommand.Parameters.AddWithValue("nombreimpresora7", paraimpresora7);
                sqlDA.SelectCommand.Parameters.AddWithValue("manifiesto", paramanifiesto);
                sqlDA.SelectCommand.Parameters.AddWithValue("facturacompra", parafacturacompra);
                sqlDA.SelectCommand.Parameters.AddWithValue("ipc", paraipc);
                sqlDA.SelectCommand.Parameters.AddWithValue("imp_ibua", paraibua);
                sqlDA.SelectCommand.Parameters.AddWithValue("imp_icui", paraicui);
                sqlDA.SelectCommand.Parameters.AddWithValue("imp_ibua_tarifa", paratarifaibua);
                sqlDA.SelectCommand.Parameters.AddWithValue("imp_ibua_ml", paracantidad_ml_ibua);
                sqlDA.SelectCommand.Parameters.AddWithValue("idsubcategoria", paraidsubcategoria);
                sqlDA.SelectCommand.Parameters.AddWithValue("desperdicio", paradesperdicio);
                sqlDA.SelectCommand.Parameters.AddWithValue("prioridadimpresorasalon", paraprioridadimpresorasalon);
                sqlDA.SelectCommand.Parameters.AddWithValue("Rappi", bdSelrazoSistem.Rappi);
                // Runs the update-then-insert batch. The affected row count is not checked, so the
                // method cannot tell a new product from an edited one.
                sqlDA.SelectCommand.ExecuteNonQuery();
                // The parameters are cleared after each statement because the same command object
                // is reused. Leftover names would clash with the next statement's parameters.
                sqlDA.SelectCommand.Parameters.Clear();

                /*ORGANIZAMOS Y GUARDAMOS LOS COMPONENTES DE LA REFERENCIA*/
                sqlDA.SelectCommand.CommandText = string.Format(@"delete from ReferenciasCompuestos
                                                                    where IdCompuesto=@idcompuesto", Consecutivo);
                // Deletes every composition row in which this product is the composite. The rows
                // from dtCompuesto then replace them completely, so an empty dtCompuesto leaves
                // the product with no composition.
                sqlDA.SelectCommand.Parameters.AddWithValue("idcompuesto", bdSelrazoSistem.IdReferencia);
                sqlDA.SelectCommand.ExecuteNonQuery();
                sqlDA.SelectCommand.Parameters.Clear();
                // The count check only skips the loop. The delete above has already run whatever
                // the count.
                if (dtCompuesto.Rows.Count > 0)
                {
                    // Rows are inserted in table order, one statement per row, all inside the open
                    // transaction.
                    for (int ii = 0; ii < dtCompuesto.Rows.Count; ii++)
                    {
                        // The text is fixed and is reassigned on every pass, because the
                        // parameters are cleared at the end of each iteration.
                        Qry = string.Format(@"insert into ReferenciasCompuestos(ID, IdCompuesto, IdReferencia, Cantidad) values(@id, @idcompuesto ,@IdReferencia, @cantidad)");
                        sqlDA.SelectCommand.CommandText = Qry;
                        // The ID comes from the caller's row and is not generated here. A DBNull
                        // cell's ToString yields "", which is then stored as an empty ID.
                        sqlDA.SelectCommand.Parameters.AddWithValue("id", dtCompuesto.Rows[ii]["ID"].ToString());
                        sqlDA.SelectCommand.Parameters.AddWithValue("idcompuesto", bdSelrazoSistem.IdReferencia);
                        // IdReferencia here is the component's code from the row, not the
                        // composite's code, which goes in idcompuesto.
                        sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", dtCompuesto.Rows[ii]["IdReferencia"].ToString());
                        // Quantities are stored rounded to four decimals, so 1.23456 becomes
                        // 1.2346. A value that is empty or not numeric makes decimal.Parse throw
                        // and rolls back the save.
                        sqlDA.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtCompuesto.Rows[ii]["Cantidad"].ToString()), 4));
                        // Any failing row, for example one that breaks a database constraint,
                        // throws and rolls back the whole save, including the product row and the
                        // counter.
                        sqlDA.SelectCommand.ExecuteNonQuery();
                        sqlDA.SelectCommand.Parameters.Clear();
                    }
                }

                /*ORGANIZAMOS Y GUARDAMOS LOS COMPONENTES DE LA REFERENCIA*/
                sqlDA.SelectCommand.CommandText = string.Format("delete from referenciascomponentes where IdReferencia=@IdReferencia", Consecutivo);
                // Clears every component row owned by this product. The loop below rebuilds them
                // from paradtComponentes.
                sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", bdSelrazoSistem.IdReferencia);
                sqlDA.SelectCommand.ExecuteNonQuery();
                sqlDA.SelectCommand.Parameters.Clear();
                // A null table skips the inserts. The delete above has already run, so the product
                // ends with no component rows.
                if (bdSelrazoSistem.paradtComponentes != null)
                {
                    for (int ii = 0; ii < bdSelrazoSistem.paradtComponentes.Rows.Count; ii++)
                    {
                        // Every column is sent as a parameter. The shared IdReferencia ties all
                        // the rows to this product.
                        sqlDA.SelectCommand.CommandText = string.Format(@"insert into referenciascomponentes (IdReferencia, idcomponente, componente, cantidad, obligatorio, estado, valor, nivel, idconector, numtoquesmaximo, numtoquesminimo) 
                                                                                                                values(@IdReferencia, @idcomponente, @componente, @cantidad, @obligatorio, @estado, @valor, @nivel, @idconector, @numtoquesmaximo, @numtoquesminimo)");
                        sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", bdSelrazoSistem.IdReferencia);
                        sqlDA.SelectCommand.Parameters.AddWithValue("idcomponente", bdSelrazoSistem.paradtComponentes.Rows[ii]["idcomponente"].ToString());
                        sqlDA.SelectCommand.Parameters.AddWithValue("componente", bdSelrazoSistem.paradtComponentes.Rows[ii]["componente"].ToString());
                        // decimal.Parse uses the current culture, so a decimal separator that does
                        // not match the culture throws or gives a different number. The same
                        // applies to the cantidad in the composition loop.
                        sqlDA.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(bdSelrazoSistem.paradtComponentes.Rows[ii]["cantidad"].ToString()));
                        // An empty valor becomes 0, an empty nivel becomes 1 and empty numtoques
                        // limits become 0. A cantidad field has no such default, so it must always
                        // hold a number.
                        sqlDA.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse((bdSelrazoSistem.paradtComponentes.Rows[ii]["valor"].ToString()=="" ? "0" : bdSelrazoSistem.paradtComponentes.Rows[ii]["valor"].ToString())));
                        // DBNull.ToString() returns "". A null cell therefore gets the same
                        // default as an empty one, so a null nivel is stored as 1.
                        sqlDA.SelectCommand.Parameters.AddWithValue("nivel", int.Parse((bdSelrazoSistem.paradtComponentes.Rows[ii]["nivel"].ToString() == "" ? "1" : bdSelrazoSistem.paradtComponentes.Rows[ii]["nivel"].ToString())));
                        // obligatorio is passed as the raw cell value, so its SQL type follows the
                        // cell's .NET type. A DBNull cell is sent as a database null.
                        sqlDA.SelectCommand.Parameters.AddWithValue("obligatorio", bdSelrazoSistem.paradtComponentes.Rows[ii]["obligatorio"]);
                        // ToString turns a null connector into "", so an empty string is stored
                        // rather than a null.
                        sqlDA.SelectCommand.Parameters.AddWithValue("idconector", bdSelrazoSistem.paradtComponentes.Rows[ii]["idconector"].ToString());
                        // Like obligatorio, estado is passed as the raw cell value.
                        sqlDA.SelectCommand.Parameters.AddWithValue("estado", bdSelrazoSistem.paradtComponentes.Rows[ii]["estado"]);
                        // A null or empty limit becomes 0. Any other text that is not an integer
                        // throws and rolls back the save.
                        sqlDA.SelectCommand.Parameters.AddWithValue("numtoquesmaximo", int.Parse((bdSelrazoSistem.paradtComponentes.Rows[ii]["numtoquesmaximo"].ToString() == "" ? "0" : bdSelrazoSistem.paradtComponentes.Rows[ii]["numtoquesmaximo"].ToString())));
                        sqlDA.SelectCommand.Parameters.AddWithValue("numtoquesminimo", int.Parse((bdSelrazoSistem.paradtComponentes.Rows[ii]["numtoquesminimo"].ToString() == "" ? "0" : bdSelrazoSistem.paradtComponentes.Rows[ii]["numtoquesminimo"].ToString())));
                        sqlDA.SelectCommand.ExecuteNonQuery();
                        sqlDA.SelectCommand.Parameters.Clear();
                    }
                }
                // Keeps the stored component name in step with this product's current name
                // wherever this product appears as a component of other products. It runs after
                // the product's own rows are rewritten, inside the same transaction.
                sqlDA.SelectCommand.CommandText = string.Format("update referenciascomponentes set componente=@componente where idcomponente=@idcomponente ");
                // Matches rows where this product is the component, whatever the owning product
                // is. Rows for this product that were just inserted are also rewritten to the
                // current name.
                sqlDA.SelectCommand.Parameters.AddWithValue("idcomponente", bdSelrazoSistem.IdReferencia);
                sqlDA.SelectCommand.Parameters.AddWithValue("componente", bdSelrazoSistem.Referencia);
                sqlDA.SelectCommand.ExecuteNonQuery();
                sqlDA.SelectCommand.Parameters.Clear();


                // The commit has to come before the Rappi sync, so that the sync reads the product
                // as it was just saved.
                trans.Commit();
                
                // Read from the instance, so the sync starts only for products saved with the
                // Rappi flag set.
                if (bdSelrazoSistem.Rappi)
                {
                    try
                    {
                        // Fire-and-forget: the task is not awaited, so errors from SincronizarConRappi never reach
                        // this catch or the caller. The catch only covers a failure to start the
                        // task. The save is already committed whatever the sync does.
                        System.Threading.Tasks.Task.Factory.StartNew(async () => await bdSelrazoSistem.SincronizarConRappi());
                    }
                    catch (Exception err)
                    {
                        // Failures to start the sync are written to the console only. Guardar
                        // still returns the committed code.
                        Console.WriteLine(string.Format("Error al iniciar sincronización con Rappi: {0}", err.Message));
                    }
                }
                // The caller needs this value for a new product, because only here does it learn
                // the generated code.
                return bdSelrazoSistem.IdReferencia;

            }
            catch (Exception e)
            {
                // Captures the text of the statement that failed before rolling back, and adds it
                // to the message so the failing step can be identified. Only the inner exception
                // is carried over, not e itself, so the original stack trace is lost.
                var p = sqlDA.SelectCommand != null ? General.GetQuery(sqlDA.SelectCommand) : "";
                // A rollback only happens while the transaction is still open. All work after the
                // commit is the sync start, which has its own try/catch.
                if (trans != null) trans.Rollback();
                // The statement text is added to the message. If the original exception had no
                // inner exception, the new one has none either.
                throw new Exception(e.Message + ". QUERY ERROR: "+p, e.InnerException);
            }
            finally
            {
                //Se libera la instancia
                if (bdSelrazoSistem.sqlCon.State == ConnectionState.Open) bdSelrazoSistem.sqlCon.Close();
                // The connection is closed before it is disposed. Both run on success and on
                // failure.
                bdSelrazoSistem.sqlCon.Dispose();
                // Disposing the adapter comes after the connection is closed, and the command it
                // holds is not used again.
                sqlDA.Dispose();
                // trans is null when the failure came before BeginTransaction.
                if (trans != null) trans.Dispose();
                // The caller's dtCompuesto is disposed on every path, so it should not be reused
                // after Guardar returns. paradtComponentes is not disposed here, and the
                // background sync may still read it.
                dtCompuesto.Dispose();
                // Always created and disposed, even when the numbering branch did not run.
                dtConsecutivo.Dispose();
            }
        }
        /// <summary>
        /// Adds one barcode to a product. The matching pair is deleted first, so saving the same
        /// barcode twice leaves a single row instead of a duplicate. Always returns "OK" and throws
        /// on any failure. This method always uses the default "globalConexion" connection.
        /// </summary>
        public static string GuardarCodigoBarra(string paraIdReferencia, string paraCodigoBarra)
        {
            // A plain SqlConnection, disposed in the finally block on every path.
            var builder = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter sqlDA = new SqlDataAdapter();
            // Both statements share one transaction, so the delete and the insert are committed
            // together or not at all.
            try
            {
                // Unlike Guardar, this method has no company configuration file option.
                builder.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                builder.Open();
                // A connection with an open transaction requires every command to be enlisted,
                // which the next three lines do.
                transaction = builder.BeginTransaction();
                sqlDA.SelectCommand = new SqlCommand();                
                sqlDA.SelectCommand.Connection = builder;
                sqlDA.SelectCommand.Transaction = transaction;
                string paraDBEmpresa = ConfigurationManager.AppSettings["bdAdmitivo"];


                // Only an exact pair of barcode and product is deleted. The same barcode linked to
                // a different product is left in place.
                sqlDA.SelectCommand.CommandText = string.Format(@"delete from  CodigoBarras where Barcode=@barcode and IdReferencia=@IdReferencia");
                sqlDA.SelectCommand.Parameters.AddWithValue("barcode", paraCodigoBarra);
                sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia);
                // Deletes zero or one rows depending on whether the pair already exists. Either
                // way, the insert that follows leaves exactly one row for this pair.
                sqlDA.SelectCommand.ExecuteNonQuery();
                sqlDA.SelectCommand.Parameters.Clear();

                sqlDA.SelectCommand.CommandText = string.Format(@"insert into CodigoBarras (Barcode, IdReferencia) values(@barcode, @IdReferencia)");
                // The parameters are matched by name, so adding them in a different order from the
                // delete does not matter.
                sqlDA.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia);
                sqlDA.SelectCommand.Parameters.AddWithValue("barcode", paraCodigoBarra);
                // A failure here, for example a database constraint on Barcode, throws and rolls
                // back the delete as well.
                sqlDA.SelectCommand.ExecuteNonQuery();
                sqlDA.SelectCommand.Parameters.Clear();
               
                // Only after the commit is "OK" returned, so callers can take that value as proof
                // that the row was written.
                transaction.Commit();
                return "OK";
            }
            catch (Exception e)
            {
                // Rolls back only when the transaction was started, so a failure to open the
                // connection goes straight to the rethrow.
                if (transaction != null) transaction.Rollback();
                // The rethrow keeps the message and the original inner exception, but not the
                // exception that was caught.
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                //Se libera la instancia
                if (builder.State == ConnectionState.Open) builder.Close();
                builder.Dispose();
                sqlDA.Dispose();
                // The transaction object is disposed only when BeginTransaction was reached.
                if (transaction != null) transaction.Dispose();

            }
        }
        /// <summary>
        /// Clears the sold-out flag. The value is built into the SQL text, so single quotes are
        /// doubled and a null becomes an empty code. The first format argument is not used by the
        /// query.
        /// </summary>
        public static void LiberarProductoAgotado(string paraIdReferencia)
        {
            // The statement runs through clsAccesoDatos, which supplies its own connection. No
            // explicit transaction is opened here.
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {
                string paraDBEmpresa = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Escaping doubles each quote, so a code AB'1 is sent as 'AB''1' and matches the
                // stored value AB'1. A code that matches no row updates nothing and raises no
                // error.
                accesoDatos.EjecutarQry(string.Format(@"update Referencias 
                                                        set productoagotado =0
                                                     where IdReferencia='{1}' ", paraDBEmpresa, (paraIdReferencia ?? "").Replace("'", "''")));
            }
            catch (Exception e)
            {
                // Rethrows with the original message and inner exception, but not the caught
                // exception itself.
                throw new Exception(e.Message, e.InnerException);
            }
        }
        /// <summary>
        /// Sets the sold-out flag, escaping quotes in the same way as LiberarProductoAgotado. A
        /// code that matches no row changes nothing and raises no error.
        /// </summary>
        public static void MarcarProductoComoAgotado(string paraIdReferencia)
        {
            // Uses a new clsAccesoDatos for this single statement, in the same way as
            // LiberarProductoAgotado.
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {

                string paraDBEmpresa = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Sets productoagotado to 1. The code is placed inside quotes in the SQL text and
                // builds the statement in the same way as LiberarProductoAgotado.
                accesoDatos.EjecutarQry(string.Format(@"update Referencias 
                                                        set productoagotado =1
                                                     where IdReferencia='{1}' ", paraDBEmpresa, (paraIdReferencia ?? "").Replace("'", "''")));
            }
            catch (Exception e)
            {
                // Failures are rethrown in the same way as in LiberarProductoAgotado.
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
