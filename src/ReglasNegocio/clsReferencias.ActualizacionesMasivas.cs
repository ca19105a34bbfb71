/*
 * Bulk-loads item data into the Referencias table from spreadsheets and writes per-item printer
 * names, each operation inside one SQL transaction on its own connection built from the
 * globalConexion connection string. ActualizarReferencias normalizes headers and cell values row
 * by row, then runs an update-then-insert batch for each row. SubirOrdenReferencias only updates
 * ordengrupo, and ActualizarImpresoras only updates the printer columns from a table the caller
 * supplies. All three reuse one SqlCommand bound to the transaction and clear its parameters after
 * each row. Any exception rolls everything back and is rethrown, and the connection is closed in
 * finally.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.OleDb;
using SELRAZO.AccesoDatos;
namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {

          /// <summary>
          /// Returns false for a sheet with no rows, and true after every non-blank row has been
          /// written and committed; any other outcome is an exception after a rollback.
          /// </summary>
          public static bool ActualizarReferencias(string RutaArchivoExcel)
        {

            clsAccesoDatos cAccesoDatos = new clsAccesoDatos();
            SqlConnection cConnectionSql = new SqlConnection();
            SqlDataAdapter cDataAdapterSql = new SqlDataAdapter();
            SqlTransaction cTransaccionSql = null;
            DataTable dtConsulta = new DataTable();
            DataTable dtPlantilla = new DataTable();
            DataTable dtCargue = new DataTable();

            try
            {

               

                // The whole sheet is loaded into memory before the database is touched, so a file
                // that cannot be read fails before any connection is opened.
                dtCargue = General.leerExcelDataReader(RutaArchivoExcel);

                // The connection is opened here and not through clsAccesoDatos, because every row
                // has to run on this one connection to share a transaction.
                cConnectionSql.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cConnectionSql.Open();
                // Every statement below runs inside this one transaction, which is what lets the
                // catch undo all rows at once.
                cTransaccionSql = cConnectionSql.BeginTransaction();

               

                // The empty check comes after the transaction has begun; returning here leaves it
                // uncommitted, and closing the connection in finally discards it.
                if (dtCargue.Rows.Count == 0) return false;

                // Spreadsheet headers with spaces are renamed to the names read below; a header
                // already written without spaces passes through untouched, and a header missing in
                // both forms makes the row lookup throw.
                if (dtCargue.Columns.Contains("Id Referencia"))
                    dtCargue.Columns["Id Referencia"].ColumnName = "IdReferencia";
                // Each rename is guarded by Contains, so a sheet that already uses the compact
                // names skips the rename and is read with the same names below.
                if (dtCargue.Columns.Contains("Id Grupo"))
                    dtCargue.Columns["Id Grupo"].ColumnName = "IdGrupo";
                if (dtCargue.Columns.Contains("Id Unidad"))
                    dtCargue.Columns["Id Unidad"].ColumnName = "IdUnidad";
                if (dtCargue.Columns.Contains("Stock Minimo"))
                    dtCargue.Columns["Stock Minimo"].ColumnName = "StockMinimo";
                 if (dtCargue.Columns.Contains("Stock Maximo"))
                     dtCargue.Columns["Stock Maximo"].ColumnName = "StockMaximo";
                if (dtCargue.Columns.Contains("Id Centro Costo"))
                    dtCargue.Columns["Id Centro Costo"].ColumnName = "IdCentroCosto";
                if (dtCargue.Columns.Contains("Fecha Creacion"))
                    dtCargue.Columns["Fecha Creacion"].ColumnName = "FechaCreacion";
                if (dtCargue.Columns.Contains("Ruta Imagen"))
                    dtCargue.Columns["Ruta Imagen"].ColumnName = "RutaImagen";
                 if (dtCargue.Columns.Contains("Precio Venta1"))
                     dtCargue.Columns["Precio Venta1"].ColumnName = "PrecioVenta1";
                 if (dtCargue.Columns.Contains("Precio Venta2"))
                     dtCargue.Columns["Precio Venta2"].ColumnName = "PrecioVenta2";
                if (dtCargue.Columns.Contains("Precio Venta3"))
                    dtCargue.Columns["Precio Venta3"].ColumnName = "PrecioVenta3";
                if (dtCargue.Columns.Contains("Precio Venta4"))
                    dtCargue.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";
                if (dtCargue.Columns.Contains("Precio Venta4"))
                    dtCargue.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";
                if (dtCargue.Columns.Contains("Precio Venta4"))
                    dtCargue.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";
                 if (dtCargue.Columns.Contains("Precio Venta4"))
                                   dtCargue.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";
                if (dtCargue.Columns.Contains("Precio Venta4"))
                     dtCargue.Columns["Precio Venta4"].ColumnName = "PrecioVenta4";
                if (dtCargue.Columns.Contains("Requiere Produccion"))
                    dtCargue.Columns["Requiere Produccion"].ColumnName = "RequiereProduccion";
                if (dtCargue.Columns.Contains("Id Concepto Contable"))
                    dtCargue.Columns["Id Concepto Contable"].ColumnName = "IdConceptoContable";
               
                // IdSubcategoria is renamed like the others and is read later as the
                // idsubcategoria parameter.
                if (dtCargue.Columns.Contains("Id Subcategoria"))
                    dtCargue.Columns["Id Subcategoria"].ColumnName = "IdSubcategoria";


                // The command is created once with both the connection and the transaction;
                // SqlClient rejects a command on a connection that has a pending local transaction
                // unless the command carries that transaction.
                cDataAdapterSql.SelectCommand = new SqlCommand("", cConnectionSql, cTransaccionSql);

                string sConsulta = "";
                string strIdRferencia="";
                // Rows are written one at a time in sheet order, and each write stays uncommitted
                // until the loop ends.
                for(int i=0; i< dtCargue.Rows.Count; i++)
                {
                    // A DBNull cell turns into an empty string through ToString, so a blank
                    // IdReferencia cell reaches the skip below.
                    strIdRferencia = dtCargue.Rows[i]["IdReferencia"].ToString();
                    // Rows with a blank or whitespace-only IdReferencia are skipped rather than
                    // failing the load, so trailing empty spreadsheet rows are harmless.
                    if (strIdRferencia.Trim() == "")continue;
                    // Character 160 is the non-breaking space; the row is rejected, and because
                    // this throws inside the transaction every row already written in this run is
                    // rolled back too.
                    if (strIdRferencia.IndexOf(Convert.ToChar(160)) >=0)
                    {
                        throw new Exception(string.Format("La referencia {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución",strIdRferencia));
                    }
                
                    // The update runs first and the insert only when no row with this IdReferencia
                    // exists, so one statement both refreshes existing items and creates new ones;
                    // FechaCreacion, ReferenciaProveedor and the other insert-only columns are set
                    // only for new rows and are left untouched on existing ones.
                    sConsulta = string.Format(" update Referencias\r\n\t                                     set Referencia=@referencia,\r\n\t                                        IdGrupo=@idgrupo,\r\n                                            IdUnidad=@idunidad,\r\n                                            StockMinimo=@stockminimo,\r\n                                            StockMaximo=@stockmaximo,\r\n                                            PrecioVenta1=@precioventa1,\r\n                                            Ubicacion=@ubicacion,\r\n                                            IdCentroCosto=@idcentrocosto,\r\n                                            RutaImagen=@rutaimagen, \r\n                                            Tipo=@tipo, \r\n                                            IVA=@iva,\r\n                                            Descuento=@descuento,\r\n                                            Costo=@costo,\r\n                                            PrecioVenta2=@precioventa2,\r\n                                            PrecioVenta3=@precioventa3,\r\n                                            PrecioVenta4=@precioventa4,\r\n                                            Desde1=@desde1,\r\n                                            Hasta1=@hasta1,\r\n                                            Desde2=@desde2,\r\n                                            Hasta2=@hasta2,\r\n                                            Desde3=@desde3,\r\n                                            Hasta3=@hasta3,\r\n                                            Desde4=@desde4,\r\n                                            Hasta4=@hasta4, \r\n                                            ManejaInventario=@manejainventario, \r\n                                            Compuesto=@compuesto,\r\n                                            Comision=@comision, \r\n                                            idsubgrupo=@idsubgrupo,\r\n                                            impoconsumo=@impoconsumo,\r\n                                            idlinea=@idlinea,  \r\n                                            idgrupocaracteristica=@idgrupocaracteristica,     \r\n                                            colorboton=@colorboton,\r\n                                            colorletra=@colorletra,\r\n                                            nombreimpresora=@nombreimpresora,\r\n                                            nombreimpresora2=@nombreimpresora2,\r\n                                            numtoques=@numtoques,\r\n                                            modificaprecio=@modificaprecio, \r\n                                            numtoquesminimo=@numtoquesminimo,   manejalotes=@manejalotes, metodolote=@metodolote, \r\n                                            manejavencimiento=@manejavencimiento, registroinvima=@registroinvima,\r\n                                            clasificacionimpuesto=@clasificacionimpuesto,\r\n                                            nombreimpresora3=@nombreimpresora3,\r\n                                            nombreimpresora4=@nombreimpresora4,\r\n                                            nombreimpresora5=@nombreimpresora5,\r\n                                            nombreimpresora6=@nombreimpresora6,\r\n                                            nombreimpresora7=@nombreimpresora7,\r\n                                            ordengrupo=@ordengrupo,  \r\n                                            Estado=@estado,\r\n                                            IdConceptoContable=@idconceptocontable,\r\n                                            idsubcategoria=@idsubcategoria\r\n\r\n                                           \r\n\t                                    where IdReferencia=@idreferencia;\r\n                                  \r\n\t                                   insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, StockMinimo, StockMaximo, PrecioVenta1, Ubicacion, IdCentroCosto, RutaImagen, Estado, Tipo, ReferenciaProveedor, IVA, Descuento, FechaCreacion, Costo, PrecioVenta2, PrecioVenta3, PrecioVenta4, Desde1, Hasta1, Desde2, Hasta2, Desde3, Hasta3, Desde4, Hasta4, IdConceptoContable, ManejaInventario, Homologacion, PrecioVentaDolar, IdGrupoIva, Compuesto, Comision, idimpuesto, idsubgrupo, impoconsumo, idlinea, IdUnidadpcc, porcrentabilidad, preparacion, porcpreciov1, porcpreciov2, porcpreciov3, porcpreciov4, tipocosto, calcularprecioventa, modelos, manejaseriales, metalcontrolado, idgrupocaracteristica, horainicio, horafin, lunes, martes, miercoles, jueves, viernes, sabado, domingo, listapreciohorafeliz, productoagotado, colorboton, colorletra, nombreimpresora, nombreimpresora2, numtoques, modificaprecio, pidevendedor, numtoquesminimo, costoreal, fechavencimiento, idbodega, manejalotes, metodolote, manejavencimiento, registroinvima,\r\n                                        clasificacionimpuesto, nombreimpresora3, nombreimpresora4, nombreimpresora5, nombreimpresora6, nombreimpresora7, ordengrupo, idsubcategoria)\r\n\t                                    select  @idreferencia, @referencia, @idgrupo, @idunidad, @stockminimo, @stockmaximo, @precioventa1, @ubicacion, @idcentrocosto, @rutaimagen, @estado, @tipo, @referenciaproveedor, @iva, @descuento, @fechacreacion, @costo, @precioventa2, @precioventa3, @precioventa4, @desde1, @hasta1, @desde2, @hasta2, @desde3, @hasta3, @desde4, @hasta4, @idconceptocontable, @manejainventario, @homologacion, @precioventadolar, @idgrupoiva, @compuesto, @comision, @idimpuesto, @idsubgrupo, @impoconsumo, @idlinea, @idunidadpcc, @porcrentabilidad, @preparacion, @porcpreciov1, @porcpreciov2, @porcpreciov3, @porcpreciov4, @tipocosto, @calcularprecioventa, @modelos, @manejaseriales, @metalcontrolado, @idgrupocaracteristica, @horainicio, @horafin, @lunes, @martes, @miercoles, @jueves, @viernes, @sabado, @domingo, @listapreciohorafeliz, @productoagotado,  @colorboton, @colorletra, @nombreimpresora, @nombreimpresora2, @numtoques, @modificaprecio, @pidevendedor, @numtoquesminimo, @costoreal, @fechavencimiento, @idbodega, @manejalotes, @metodolote, @manejavencimiento, @registroinvima,\r\n                                        @clasificacionimpuesto, @nombreimpresora3, @nombreimpresora4, @nombreimpresora5, @nombreimpresora6, @nombreimpresora7, @ordengrupo, @idsubcategoria\r\n                                        where NOT EXISTS(select IdReferencia from Referencias where IdReferencia=@idreferencia);");
                // string.Format is called without arguments and the text holds no braces, so the
                // batch text is used unchanged; it runs through ExecuteNonQuery even though it
                // sits in SelectCommand.
                cDataAdapterSql.SelectCommand.CommandText = sConsulta;
                 // The untrimmed value is sent, so spaces around an IdReferencia become part of
                 // the key even though the blank test above trims them.
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idreferencia", strIdRferencia);
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("referencia", dtCargue.Rows[i]["Referencia"].ToString());
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idgrupo", dtCargue.Rows[i]["IdGrupo"].ToString());     
                 // FechaCreacion appears only in the insert column list, so this timestamp is
                 // stored for new items only.
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);     
                 
                // Id-like columns are sent as text, and the server converts them to the column
                // types.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idunidad", dtCargue.Rows[i]["IdUnidad"].ToString());
                // decimal.Parse uses the current culture and throws on an empty cell, so
                // StockMinimo and the other numeric columns parsed this way must always be filled;
                // only Comision, numtoques, numtoquesminimo and ordengrupo default an empty cell
                // to 0.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("stockminimo", decimal.Parse(dtCargue.Rows[i]["StockMinimo"].ToString()));   
                // Example: a cell "10" gives 10m; an empty or non-numeric cell makes decimal.Parse
                // throw, and the whole load is rolled back.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("stockmaximo", decimal.Parse(dtCargue.Rows[i]["StockMaximo"].ToString()));   
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("precioventa1",decimal.Parse(dtCargue.Rows[i]["PrecioVenta1"].ToString()));   
                // Ubicacion, IdCentroCosto and RutaImagen pass through as text, and an empty cell
                // is stored as an empty string.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("ubicacion", dtCargue.Rows[i]["Ubicacion"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idcentrocosto", dtCargue.Rows[i]["IdCentroCosto"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("rutaimagen", dtCargue.Rows[i]["RutaImagen"].ToString());
                // Accepts both Spanish and English spellings of the spreadsheet booleans; any
                // other text, including an empty cell, makes the item active.
                switch (dtCargue.Rows[i]["Estado"].ToString().ToUpper())
                {
                    // The cell is upper-cased before matching, so "falso", "False" and "FALSO" all
                    // choose false.
                    case "FALSO":
                    case "FALSE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("estado", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("estado", true);
                        break;
                    default:
                       cDataAdapterSql.SelectCommand.Parameters.AddWithValue("estado", true);
                        break;
                }
                // Unlike Estado, an unrecognized or empty Tipo defaults to false.
                switch (dtCargue.Rows[i]["Tipo"].ToString().ToUpper())
                {
                    case "FALSO":
                    case "FALSE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("tipo", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("tipo", true);
                        break;
                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("tipo", false);
                        break;
                }

                // ReferenciaProveedor is only in the insert list, so new items get an empty value
                // and existing ones keep theirs.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("referenciaproveedor", "");
                // IVA, Descuento, Costo and the other price columns parsed on the following lines
                // need a number in every row.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtCargue.Rows[i]["IVA"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtCargue.Rows[i]["Descuento"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(dtCargue.Rows[i]["Costo"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("precioventa2", decimal.Parse(dtCargue.Rows[i]["PrecioVenta2"].ToString()));    
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("precioventa3", decimal.Parse(dtCargue.Rows[i]["PrecioVenta3"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("precioventa4", decimal.Parse(dtCargue.Rows[i]["PrecioVenta4"].ToString()));
                // The four Desde/Hasta pairs are parsed one by one in the same way, and each cell
                // must hold a number.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("desde1", decimal.Parse(dtCargue.Rows[i]["Desde1"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("hasta1", decimal.Parse(dtCargue.Rows[i]["Hasta1"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("desde2", decimal.Parse(dtCargue.Rows[i]["Desde2"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("hasta2", decimal.Parse(dtCargue.Rows[i]["Hasta2"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("desde3", decimal.Parse(dtCargue.Rows[i]["Desde3"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("hasta3", decimal.Parse(dtCargue.Rows[i]["Hasta3"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("desde4", decimal.Parse(dtCargue.Rows[i]["Desde4"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("hasta4", decimal.Parse(dtCargue.Rows[i]["Hasta4"].ToString()));
                 // IdConceptoContable and IdSubcategoria are read under the names set by the
                 // renames above, so those headers must arrive in one of the two forms.
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idconceptocontable", dtCargue.Rows[i]["IdConceptoContable"].ToString());
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idsubcategoria", dtCargue.Rows[i]["IdSubcategoria"].ToString());
               

                // The spreadsheet column RequiereProduccion is what fills ManejaInventario; an
                // unrecognized value counts as false.
                switch (dtCargue.Rows[i]["RequiereProduccion"].ToString().ToUpper())
                {
                    case "FALSO":
                    case "FALSE":
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejainventario", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejainventario", true);
                        break;
                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejainventario", false);
                        break;
                }
                 // This constant, like the other fixed values below (empty text, false, zero),
                 // feeds only columns that appear in the insert. They set defaults for new items
                 // and never overwrite existing ones, except manejavencimiento, which is also in
                 // the update.
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("homologacion", "");
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("precioventadolar", false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idgrupoiva", "");
                // Compuesto is in the update list, so reloading a sheet can switch an existing
                // item between true and false.
                switch (dtCargue.Rows[i]["Compuesto"].ToString().ToUpper())
                {
                    case "FALSO":
                    case "FALSE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("compuesto", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("compuesto", true);
                        break;
                    default:
                     cDataAdapterSql.SelectCommand.Parameters.AddWithValue("compuesto", false);
                        break;
                }

                // An empty Comision becomes 0 instead of making decimal.Parse throw.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("comision",decimal.Parse( dtCargue.Rows[i]["Comision"].ToString()==""?"0":dtCargue.Rows[i]["Comision"].ToString()));
                // idimpuesto is insert-only and always starts empty.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idimpuesto","");
                // idsubgrupo, impoconsumo and idlinea are read under their lower-case header
                // names, and none of them is renamed above.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idsubgrupo",dtCargue.Rows[i]["idsubgrupo"].ToString());
                // Unlike Comision, impoconsumo gets no empty-cell default, so an empty cell
                // throws.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("impoconsumo",decimal.Parse(dtCargue.Rows[i]["impoconsumo"].ToString()));
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idlinea", dtCargue.Rows[i]["idlinea"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idunidadpcc","");
                // decimal.Parse("0") yields 0m; the percentage columns of new items start at zero.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("porcrentabilidad",decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("preparacion",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("porcpreciov1", decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("porcpreciov2", decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("porcpreciov3", decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("porcpreciov4", decimal.Parse("0"));
                // tipocosto receives the text "2" for every new item.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("tipocosto", "2");
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("calcularprecioventa",false);
                // The modelos column receives the raw metodolote text as typed, while the
                // metodolote parameter below is normalized.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("modelos",dtCargue.Rows[i]["metodolote"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejaseriales",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("metalcontrolado", false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idgrupocaracteristica", dtCargue.Rows[i]["idgrupocaracteristica"].ToString());
                // For new rows the schedule times and the expiry date are set to the moment of
                // loading; they are not in the update list, so existing rows keep theirs.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("horainicio",DateTime.Now);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("horafin",DateTime.Now);
                // All weekday flags start false for new items; they are not in the update list.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("lunes",false);
              
                 cDataAdapterSql.SelectCommand.Parameters.AddWithValue("martes",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("miercoles",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("jueves",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("viernes",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("sabado",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("domingo",false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("listapreciohorafeliz", decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("productoagotado",false);
            
                // Colors and the first two printer names are in the update list, so an empty cell
                // clears an existing value to an empty string.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("colorboton", dtCargue.Rows[i]["colorboton"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("colorletra", dtCargue.Rows[i]["colorletra"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora", dtCargue.Rows[i]["nombreimpresora"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora2", dtCargue.Rows[i]["nombreimpresora2"].ToString());
                // Only an exactly empty cell gets the 0 default: "" becomes 0 and "3" becomes 3,
                // but a cell holding only spaces still fails parsing and rolls the load back.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("numtoques", decimal.Parse(dtCargue.Rows[i]["numtoques"].ToString()==""?"0":dtCargue.Rows[i]["numtoques"].ToString()));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("numtoquesminimo",decimal.Parse(dtCargue.Rows[i]["numtoquesminimo"].ToString()==""?"0":dtCargue.Rows[i]["numtoquesminimo"].ToString()));

                // Besides the boolean words, "1" and "0" are accepted here, and an empty cell
                // counts as false.
                switch (dtCargue.Rows[i]["modificaprecio"].ToString().ToUpper())
                {
                    case "FALSO":
                    case "FALSE":
                       case "":
                       case "0":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("modificaprecio", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                    case "1":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("modificaprecio", true);
                        break;
                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("modificaprecio", false);
                        break;
                }

                // pidevendedor, costoreal, fechavencimiento and idbodega are insert-only defaults.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("pidevendedor", false);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("costoreal", decimal.Parse("0"));
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("fechavencimiento",DateTime.Now);
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("idbodega", "");
                // "1" and "0" are accepted as well; an empty or unknown value counts as false.
                switch (dtCargue.Rows[i]["manejalotes"].ToString().ToUpper())
                {
                    case "FALSO":
                    case "FALSE":
                        case "0":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejalotes", false);
                        break;

                    case "VERDADERO":
                    case "TRUE":
                    case "1":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejalotes", true);
                        break;
                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejalotes", false);
                        break;
                }
                // Only L, F or N, compared without regard to case and stored upper-cased, are
                // kept; anything else, including an empty cell, is stored as N.
                switch (dtCargue.Rows[i]["metodolote"].ToString().ToUpper())
                {
                    case "L":
                    case "F":
                    case "N":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("metodolote", dtCargue.Rows[i]["metodolote"].ToString().ToUpper());
                        break;

                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("metodolote", "N");
                        break;
                }
                // manejavencimiento is in the update list, so every loaded row, new or existing,
                // is set to false.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("manejavencimiento", false);
                // registroinvima is also updated, so an empty cell clears the stored value.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("registroinvima",dtCargue.Rows[i]["registroinvima"].ToString());
                // An empty cell, "n" or "gravado" are all stored as "n"; any other value is stored
                // lower-cased as typed.
                switch (dtCargue.Rows[i]["clasificacionimpuesto"].ToString().ToLower())
                {
                    case "":
                    case "n":
                    case "gravado":
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("clasificacionimpuesto", "n");
                        break;
                    default:
                        cDataAdapterSql.SelectCommand.Parameters.AddWithValue("clasificacionimpuesto", dtCargue.Rows[i]["clasificacionimpuesto"].ToString().ToLower());
                        break;
                }
                // Printer names 3 to 7 are updated from the sheet like the first two, with empty
                // cells stored as empty strings.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora3", dtCargue.Rows[i]["nombreimpresora3"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora4", dtCargue.Rows[i]["nombreimpresora4"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora5", dtCargue.Rows[i]["nombreimpresora5"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora6", dtCargue.Rows[i]["nombreimpresora6"].ToString());
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora7", dtCargue.Rows[i]["nombreimpresora7"].ToString());
                // An empty ordengrupo becomes 0, so the display order set here can later be
                // overwritten by SubirOrdenReferencias.
                cDataAdapterSql.SelectCommand.Parameters.AddWithValue("ordengrupo", decimal.Parse(dtCargue.Rows[i]["ordengrupo"].ToString()==""?"0":dtCargue.Rows[i]["ordengrupo"].ToString()));
               
                // For each row the batch either updates the matching item or inserts a new one;
                // the affected-row count is not checked.
                cDataAdapterSql.SelectCommand.ExecuteNonQuery();
                // The same command object is reused for every row, so its parameters must be
                // cleared after each execution; otherwise the next AddWithValue would add
                // duplicate names.
                cDataAdapterSql.SelectCommand.Parameters.Clear();

            }

           
            
                // Commit happens only after every row succeeded, so a single bad row leaves the
                // database as it was before the run.
                cTransaccionSql.Commit();


                // True is returned only after the commit has succeeded.
                return true;
            }
            catch (Exception ex)
            {

                // Any failure, including a parse error in one cell, rolls back the whole load
                // before the error is passed on.
                if (cTransaccionSql != null) cTransaccionSql.Rollback();
                // The new exception keeps the message and inner exception but not the original
                // stack trace.
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                // This runs after a commit, a rollback or the early return alike, so the
                // connection is never left open.
                if (cConnectionSql.State == ConnectionState.Open) cConnectionSql.Close();
                cConnectionSql.Dispose();
                cDataAdapterSql.Dispose();
                dtCargue.Dispose();
                cAccesoDatos.Dispose();



            }


        }

          /// <summary>
          /// Sets the display order of existing items from a second spreadsheet with IdReferencia
          /// and orden columns; rows whose IdReferencia matches no item change nothing and no item
          /// is created.
          /// </summary>
          public static bool SubirOrdenReferencias(string RutaArchivoExcel)
          {

              clsAccesoDatos cAccesoDatos = new clsAccesoDatos();
              SqlConnection cConnectionSql = new SqlConnection();
              SqlDataAdapter cDataAdapterSql = new SqlDataAdapter();
              SqlTransaction cTransaccionSql = null;
              DataTable dtConsulta = new DataTable();
              DataTable dtPlantilla = new DataTable();
              DataTable dtCargue = new DataTable();

              try
              {



                  // Unlike ActualizarReferencias, the transaction is opened before the sheet is
                  // read, so a file that cannot be read rolls back an empty transaction.
                  cConnectionSql.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                  cConnectionSql.Open();


                  cTransaccionSql = cConnectionSql.BeginTransaction();

                  dtCargue = General.leerExcelDataReader(RutaArchivoExcel);

                  // An empty sheet returns false, and nothing has been written.
                  if (dtCargue.Rows.Count == 0) return false;


                  // This is the same single command tied to the transaction, reused for every row.
                  cDataAdapterSql.SelectCommand = new SqlCommand("", cConnectionSql, cTransaccionSql);

                  string sConsulta = "";
                  string strIdRferencia = "";
                  for (int i = 0; i < dtCargue.Rows.Count; i++)
                  {
                      // No header renaming is done in this method, so the sheet must already carry
                      // IdReferencia and orden columns, or the lookup throws.
                      strIdRferencia = dtCargue.Rows[i]["IdReferencia"].ToString();
                      if (strIdRferencia.Trim() == "") continue;

                      // The same non-breaking-space check as the main load: one bad key rolls back
                      // every order already written in this run.
                      if (strIdRferencia.IndexOf(Convert.ToChar(160)) >=0)
                      {
                          throw new Exception(string.Format("La referencia {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", strIdRferencia));
                      }
                      // A literal "NULL" or an empty orden leaves that item's current order
                      // unchanged rather than clearing it.
                      if (dtCargue.Rows[i]["orden"].ToString()=="NULL")continue;
                      if (dtCargue.Rows[i]["orden"].ToString()=="")continue;

                      // Only ordengrupo is touched, so running this after ActualizarReferencias
                      // overrides the order that was loaded there.
                      sConsulta = string.Format(@"update Referencias
	                                                set ordengrupo=@ordengrupo
	                                                where IdReferencia=@IdReferencia ;");

                      cDataAdapterSql.SelectCommand.CommandText = sConsulta;
                      // The key is sent untrimmed, matching how ActualizarReferencias stored it.
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("IdReferencia", strIdRferencia);
                      // The empty-cell fallback to "1" never applies because empty cells were
                      // skipped above; the value is passed as text and converted by the server.
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("ordengrupo", dtCargue.Rows[i]["orden"].ToString()==""?"1":dtCargue.Rows[i]["orden"].ToString());

                      // An IdReferencia with no match updates zero rows and the loop goes on
                      // without error.
                      cDataAdapterSql.SelectCommand.ExecuteNonQuery();
                      cDataAdapterSql.SelectCommand.Parameters.Clear();

                  }



                  // Orders become visible only after every row has run.
                  cTransaccionSql.Commit();


                  return true;
              }
              catch (Exception ex)
              {

                  // The Rollback undoes every order written so far, then the error is passed on.
                  if (cTransaccionSql != null) cTransaccionSql.Rollback();
                  throw new Exception(ex.Message, ex.InnerException);

              }
              finally
              {
                  if (cConnectionSql.State == ConnectionState.Open) cConnectionSql.Close();
                  cConnectionSql.Dispose();
                  cDataAdapterSql.Dispose();
                  dtCargue.Dispose();
                  cAccesoDatos.Dispose();



              }


          }

          /// <summary>
          /// Writes the seven printer names for each row of the given table in one transaction;
          /// values are passed as they are in the table, so DBNull cells are written as NULL.
          /// </summary>
          public static bool ActualizarImpresoras(DataTable dtInfoReferencia)
          {
              SqlConnection cConnectionSql = new SqlConnection();
              SqlDataAdapter cDataAdapterSql = new SqlDataAdapter();
              SqlTransaction cTransaccionSql = null;

              try
              {
                 

                  // Uses the same connection string as the two spreadsheet loads, on a connection
                  // of its own.
                  cConnectionSql.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                  cConnectionSql.Open();
                  cTransaccionSql = cConnectionSql.BeginTransaction();

                  // Each update joins the transaction through this shared command.
                  cDataAdapterSql.SelectCommand = new SqlCommand("", cConnectionSql, cTransaccionSql);
                  string sConsulta = "";

                  // An empty table still opens and commits an empty transaction and returns true.
                  for (int i = 0; i < dtInfoReferencia.Rows.Count; i++)
                  {
                      // Only the seven printer columns change; rows whose IdReferencia matches
                      // nothing are left alone.
                      sConsulta = string.Format(@"update Referencias
	                                                set nombreimpresora=@nombreimpresora, nombreimpresora2=@nombreimpresora2,
                                                            nombreimpresora3=@nombreimpresora3,
                                                            nombreimpresora4=@nombreimpresora4,
                                                            nombreimpresora5=@nombreimpresora5,
                                                            nombreimpresora6=@nombreimpresora6,
                                                            nombreimpresora7=@nombreimpresora7 

	                                                where IdReferencia=@IdReferencia ;");

                      cDataAdapterSql.SelectCommand.CommandText = sConsulta;
                      // The key is converted to text, while the printer values are passed as raw
                      // cell objects.
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("IdReferencia", dtInfoReferencia.Rows[i]["IdReferencia"].ToString());
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora", dtInfoReferencia.Rows[i]["nombreimpresora"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora2", dtInfoReferencia.Rows[i]["nombreimpresora2"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora3", dtInfoReferencia.Rows[i]["nombreimpresora3"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora4", dtInfoReferencia.Rows[i]["nombreimpresora4"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora5", dtInfoReferencia.Rows[i]["nombreimpresora5"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora6", dtInfoReferencia.Rows[i]["nombreimpresora6"]);
                      cDataAdapterSql.SelectCommand.Parameters.AddWithValue("nombreimpresora7", dtInfoReferencia.Rows[i]["nombreimpresora7"]);

                      // Parameters are cleared after each run so that the same names can be added
                      // again for the next row.
                      cDataAdapterSql.SelectCommand.ExecuteNonQuery();
                      cDataAdapterSql.SelectCommand.Parameters.Clear();

                  }



                  // The printer changes for all rows become visible together at this commit.
                  cTransaccionSql.Commit();


                  return true;
              }
              catch (Exception ex)
              {

                  // A failure on any row undoes the printer updates of every earlier row.
                  if (cTransaccionSql != null) cTransaccionSql.Rollback();
                  throw new Exception(ex.Message, ex.InnerException);

              }
              finally
              {
                  // The connection is closed and disposed whether the updates committed or were
                  // rolled back.
                  if (cConnectionSql.State == ConnectionState.Open) cConnectionSql.Close();
                  cConnectionSql.Dispose();
                  cDataAdapterSql.Dispose();
                  // The caller's table is disposed here, so it should not be used after this call.
                  dtInfoReferencia.Dispose();


              }


          }





    }
}
