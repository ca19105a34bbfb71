/*
 * Manages printer records in two tables. The impresoras table maps a name to a target printer, a
 * redirect flag, a brand and an on-screen order flag. The configurarimpresoras table holds a paper
 * width, a shared name and an extra line count for each name. Single reads and the navigation
 * helpers run parameterized queries through clsAccesoDatos.EjecutarQry, while the deletes and the
 * batch save open their own connection from the globalConexion connection string and run inside a
 * transaction. NombreImpresoraAsociada resolves a name to a physical printer, matching against the
 * printers installed on this machine when redirected, and registers unknown names through Guardar.
 * Reads that find no row return fixed defaults instead of failing.
 */
namespace SELRAZO.ReglasNegocio
{
    using AccesoDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing.Printing;

    internal class clsImpresoras
    {

        /// <summary>
        /// True when at least one impresoras row has nombre equal to Codigo. A null Codigo is sent
        /// as the empty string, so it matches only a row whose name is empty.
        /// </summary>
        public static bool ExisteImpresora(string Codigo)
        //*************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"select nombre 
                                                             from impresoras 
                                                             where nombre=@nombre "),
                                                   new SqlParameter[] { new SqlParameter("nombre", Codigo ?? "") });

                if (dtDatos.Rows.Count > 0 ) return true;
                return false;

            }
            catch (Exception ex)
            {
                // The rethrown exception keeps the caught message and its inner exception; the
                // original stack trace is not carried into it.
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                oAD.Dispose();
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR TODOS
        // <summary>
        public static DataTable Seleccionar()
        //****************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // No filter and no ORDER BY, so the row order is whatever the server returns.
                dtDatos = oAD.EjecutarQry(String.Format(@"select * from impresoras"));

                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR POR ID
        // <summary>
        public static DataTable Seleccionar( string nombre)
        //*****************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // Returns every column of the rows whose nombre equals the argument, or an empty
                // table when none does.
                dtDatos = oAD.EjecutarQry(String.Format(@"select * from impresoras where nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", nombre) });

                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Resolves the physical printer for a logical name. With a stored row, the result is its
        /// impresora column, which is empty when that column is NULL. When redireccionada is true,
        /// that text is instead matched against the installed printers. With no row, the name is
        /// saved as a new entry that points to itself and is returned unchanged.
        /// </summary>
        public static string NombreImpresoraAsociada(string nombre)
        //***************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT ISNULL(impresora,'') as impresora, 
                                                   redireccionada 
                                            FROM impresoras 
                                            WHERE nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", nombre) });
                String impresora = "";
                if (dtDatos.Rows.Count > 0)
                {
                    impresora = dtDatos.Rows[0]["impresora"].ToString();
                    // redireccionada is read as text. An empty value, from NULL, skips the
                    // redirect; any other value must be accepted by bool.Parse, such as "True" or
                    // "False".
                    if (dtDatos.Rows[0]["redireccionada"].ToString() != "" && bool.Parse(dtDatos.Rows[0]["redireccionada"].ToString()))
                    {
                        System.Data.DataTable QmispClaves;
                        System.Data.DataRow[] rmispClaves;
                        string sClave;

                        // The installed printer names are copied into a one-column table so that
                        // DataTable.Select can filter them with a LIKE pattern.
                        QmispClaves = new System.Data.DataTable();
                        QmispClaves.Columns.Add("nombre", typeof(System.String));

                        for (var i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                        {
                            sClave = PrinterSettings.InstalledPrinters[i];
                            QmispClaves.Rows.Add(sClave);
                        }

                        QmispClaves.AcceptChanges();

                        // The stored value is wrapped in % on both sides, so a stored "Cocina"
                        // matches both "\\srv\Cocina" and "Cocina 2". An empty stored value
                        // matches every installed printer.
                        rmispClaves = QmispClaves.Select(string.Format("nombre like '%{0}%'", impresora));

                        // Each match overwrites impresora, so the last row returned by Select
                        // wins. When nothing matches, the stored value is kept.
                        foreach (DataRow row in rmispClaves)
                        {
                            if (row == null) return impresora;
                            impresora = row["nombre"].ToString();
                        }
                        QmispClaves.Dispose();
                        rmispClaves = null;
                    }

                }
                else
                {
                    // An unknown name is registered with itself as the target, no redirect, an
                    // empty brand and on-screen orders off, so the next call finds the row and
                    // takes the branch above.
                    Guardar(nombre, nombre, false, "", false);
                    impresora = nombre;
                }
                // Without a redirect this is the stored impresora text, or the empty string when
                // that column was NULL.
                return impresora;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }


        /// <summary>
        /// Returns the marca of the first matching row, or the empty string when no row exists or
        /// the column is NULL.
        /// </summary>
        public static string MarcaImpresora(string nombre)
        //***************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT ISNULL(marca,'') as marca 
                                            FROM impresoras 
                                            WHERE nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", nombre) });
                String marca = "";
                if (dtDatos.Rows.Count > 0)
                {
                    marca = dtDatos.Rows[0]["marca"].ToString();
                    
                }
              
                return marca;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        public static bool ComandaEnPantalla(string pnombre)
        //*****************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"select comandaenpantalla from impresoras where nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", pnombre) });

                // A NULL column reads as the empty string and is treated as False; any other text
                // must be parseable by bool.Parse. A name with no row also yields false.
                if (dtDatos.Rows.Count > 0) return bool.Parse(
                    dtDatos.Rows[0]["comandaenpantalla"].ToString()==""? "False" : dtDatos.Rows[0]["comandaenpantalla"].ToString()); 
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR PRIMER REGISTRO
        // <summary>
        public static DataTable SeleccionarPrimerRegistro()
        //***********************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                // The lowest nombre in sort order, or an empty table when impresoras has no rows.
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from impresoras 
                                                             order by nombre"));

                return dtDatos;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                oAD.Dispose();
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR ÚLTIMO REGISTRO
        // <summary>
        public static DataTable SeleccionarUltimoRegistro()
        //**********************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                // The highest nombre, because the rows are sorted descending before TOP 1 takes
                // the first one.
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT TOP 1 * 
                                                             from impresoras 
                                                             order by nombre desc"));

                return dtDatos;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                oAD.Dispose();
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR SIGUIENTE REGISTRO
        // <summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        //********************************************************
        {
            // A null Codigo is sent as the empty string, so every nonempty nombre is larger and
            // the first record comes back. At the last record the table is empty.
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                // The next record is the closest larger nombre, because the rows are sorted
                // ascending before TOP 1.
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from impresoras 
                                                             where nombre > @nombre 
                                                             order by nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", Codigo ?? "") }
                                     );

                return dtDatos;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                oAD.Dispose();
                dtDatos.Dispose();
            }
        }


        // <summary>
        // SELECCIONAR ANTERIOR REGISTRO
        // <summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        //**********************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                // The previous record is the closest smaller nombre, because the rows are sorted
                // descending before TOP 1. At the first record, or for a null Codigo sent as the
                // empty string, no nombre is smaller and the table comes back empty.
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT TOP 1  * 
                                                             from impresoras 
                                                             where nombre < @nombre 
                                                             order by nombre desc"),
                                                   new SqlParameter[] { new SqlParameter("nombre", Codigo ?? "") }
                                     );

                return dtDatos;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                oAD.Dispose();
                dtDatos.Dispose();
            }
        }

        // <summary>
        // GUARDAR
        // <summary>
        public static void Guardar(string nombre, string impresora, bool redireccionada, 
                                    string marca, bool comandaenpantalla )
        //**************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();

            try
            {
                string sSQLQry = "";
                // Update-then-insert in one batch. The update changes the row with this nombre if
                // one exists, and the insert adds a row only when NOT EXISTS finds none. Saving
                // the same nombre twice therefore adds no second row; the second call overwrites
                // the values of the first.
                sSQLQry = String.Format(
                            @" update impresoras
	                                    set nombre=@nombre,
                                            impresora=@impresora,
                                            redireccionada=@redireccionada,
                                            marca=@marca,
                                            comandaenpantalla=@comandaenpantalla                                          

	                                where nombre=@nombre;
                                  
	                                insert into impresoras(nombre, impresora, redireccionada, marca, comandaenpantalla)
	                                select @nombre, @impresora, @redireccionada, @marca, @comandaenpantalla
                                    where NOT EXISTS(select nombre from impresoras where nombre=@nombre);"
                                 );

                // Parameters are bound by name, so their order in this array does not need to
                // follow the order in the SQL.
                oAD.EjecutarQry( sSQLQry, new SqlParameter[] { new SqlParameter("nombre", nombre),
                                                               new SqlParameter("impresora", impresora),
                                                               new SqlParameter("marca", marca),
                                                               new SqlParameter("redireccionada", redireccionada),
                                                               new SqlParameter("comandaenpantalla", comandaenpantalla)
                });

                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD.Dispose();
            }


        }


        // <summary>
        // ELIMINAR
        // <summary>
        public static void Eliminar(string pnombre)
        //**********************************************
        {
            // Deletes the impresoras rows with this nombre in a transaction on a connection of its
            // own. Rows in configurarimpresoras with the same name stay in place.
            clsAccesoDatos oAD = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
               // If globalConexion is missing from the config, the lookup returns null and reading
               // ConnectionString throws. The catch block then sees sqlTrans still null and only
               // rethrows.
               sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
               sqlCon.Open();
               sqlTrans = sqlCon.BeginTransaction();

                // The command gets both the connection and the open transaction, because SqlClient
                // refuses to run a command on a connection with a pending local transaction unless
                // the command is enlisted in it.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;

                //******************Delete principal
               string sSQLQry = "";
                sSQLQry = String.Format(
                        @" delete from impresoras where nombre=@nombre");

                sqlAdapt.SelectCommand.CommandText = sSQLQry;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("nombre", pnombre);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                // The commit happens only after the delete succeeds. Deleting zero rows is not an
                // error and still commits.
                sqlTrans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback only runs if the transaction was begun. A failure while opening the
                // connection leaves sqlTrans null and goes straight to the rethrow.
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Closes the connection only if it is open, then disposes the connection, the
                // adapter and, if it was created, the transaction.
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqlCon.Dispose(); sqlAdapt.Dispose(); if (sqlTrans != null) sqlTrans.Dispose();
            }
        }




        /// configurar impresoras

        public static DataTable SeleccionarConfiguracionImpresoras()
        //****************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // numlineasadicional is returned as 0 when NULL; anchopapel and nombrecompartida
                // are returned as stored.
                dtDatos = oAD.EjecutarQry(String.Format(@"SELECT nombre, 
                                                   anchopapel, 
                                                   nombrecompartida, 
                                                   ISNULL(numlineasadicional,0) as numlineasadicional 
                                            FROM configurarimpresoras"));

                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        public static int margeimpresora(string pnombre)
        //*****************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"select anchopapel from configurarimpresoras where nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", pnombre) });

                // Returns the paper width for the name. It is 39 when there is no row or the
                // column is empty (NULL); otherwise the text must parse as an int, or the call
                // throws.
                if (dtDatos.Rows.Count > 0) return int.Parse(
                    dtDatos.Rows[0]["anchopapel"].ToString() == "" ? "39" : dtDatos.Rows[0]["anchopapel"].ToString() );
                return int.Parse("39");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        public static int cantidadlineas(string pnombre)
        //*****************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"select numlineasadicional from configurarimpresoras where nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", pnombre) });

                // Returns the extra line count, which is 0 when there is no row or the column is
                // NULL. Other text must parse as an int.
                if (dtDatos.Rows.Count > 0) return int.Parse(
                    dtDatos.Rows[0]["numlineasadicional"].ToString() == "" ? "0" : dtDatos.Rows[0]["numlineasadicional"].ToString());
                return int.Parse("0");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        public static string nombreimpresoracompartida(string pnombre)
        //*****************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = oAD.EjecutarQry(String.Format(@"select nombrecompartida from configurarimpresoras where nombre=@nombre"),
                                                   new SqlParameter[] { new SqlParameter("nombre", pnombre) });

                // A NULL nombrecompartida reads as the empty string, the same result as a missing
                // row.
                if (dtDatos.Rows.Count > 0) return dtDatos.Rows[0]["nombrecompartida"].ToString() ;
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }
        // <summary>
        // GUARDAR
        // <summary>
        public static void Guardar(DataTable paradtdetalle)
        //**************************************************
        {
            // Upserts each row of paradtdetalle into configurarimpresoras within one transaction,
            // so a failure on any row rolls back every row written before it. The table must have
            // nombre, nombrecompartida, anchopapel and numlineasadicional columns. An empty table
            // commits without changes.
            clsAccesoDatos oAD = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                sqlTrans = sqlCon.BeginTransaction();

                ////******************* Detelle
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;

                string sSQLQry = "";

                for (int i = 0; i < paradtdetalle.Rows.Count; i++)
                {
                    // Same update-then-insert pattern as the impresoras save: an existing nombre
                    // is overwritten, and a new one is inserted once.
                    sSQLQry = String.Format(
                            @" update configurarimpresoras
	                                    set anchopapel=@anchopapel,
                                            nombrecompartida=@nombrecompartida, numlineasadicional=@numlineasadicional
                                           
	                                where nombre=@nombre;
                                  
	                                insert into configurarimpresoras(nombre, anchopapel, nombrecompartida, numlineasadicional)
	                                select @nombre, @anchopapel, @nombrecompartida, @numlineasadicional
                                    where NOT EXISTS(select nombre from configurarimpresoras where nombre=@nombre);"
                                 );

                    sqlAdapt.SelectCommand.CommandText = sSQLQry;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nombre", paradtdetalle.Rows[i]["nombre"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nombrecompartida", paradtdetalle.Rows[i]["nombrecompartida"].ToString());                    
                    // anchopapel must parse as an int, so an empty value throws and rolls back the
                    // whole batch, whereas an empty numlineasadicional is stored as 0.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anchopapel", int.Parse(paradtdetalle.Rows[i]["anchopapel"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numlineasadicional", int.Parse(  paradtdetalle.Rows[i]["numlineasadicional"].ToString()==""?"0": paradtdetalle.Rows[i]["numlineasadicional"].ToString() ));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    // The one command is reused for every row. Without clearing, the next row
                    // would add a second @nombre, and the server would reject the batch for
                    // declaring the same variable twice.
                    sqlAdapt.SelectCommand.Parameters.Clear();


                }
                // The commit happens only after every row has been written, so readers never see a
                // partial save.
                sqlTrans.Commit();
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqlCon.Dispose(); sqlAdapt.Dispose(); if (sqlTrans != null) sqlTrans.Dispose();
            }


        }



        // <summary>
        // ELIMINAR
        // <summary>
        public static void EliminarImpresoras(string pnombre)
        //**********************************************
        {
            // Removes the configurarimpresoras rows for pnombre in a transaction; the impresoras
            // table is untouched.
            clsAccesoDatos oAD = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                sqlTrans = sqlCon.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;

                /////******************Delete principal
                string sSQLQry = "";
                sSQLQry = String.Format(
                        @" delete from configurarimpresoras where nombre=@nombre");

                sqlAdapt.SelectCommand.CommandText = sSQLQry;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("nombre", pnombre);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                sqlTrans.Commit();
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqlCon.Dispose(); sqlAdapt.Dispose(); if (sqlTrans != null) sqlTrans.Dispose();
            }
        }

        public static void EliminarImpresoras()
        //**********************************************
        {
            // Removes every row of configurarimpresoras in one transaction. The impresoras table
            // is untouched.
            clsAccesoDatos oAD = new clsAccesoDatos();
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();
                sqlTrans = sqlCon.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlCon;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;

                /////******************Delete principal
                string sSQLQry = "";
                sSQLQry = String.Format(
                        @" delete from configurarimpresoras");

                sqlAdapt.SelectCommand.CommandText = sSQLQry;

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                sqlTrans.Commit();
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqlCon.Dispose(); sqlAdapt.Dispose(); if (sqlTrans != null) sqlTrans.Dispose();
            }
        }
    }
}
