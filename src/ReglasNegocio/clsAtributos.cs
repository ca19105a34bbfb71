using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Each attribute row in Atributos1 has a matching varchar(50) column in Referencias, named
    /// after its description. Its options are stored in Atributos2.
    /// </summary>
    class clsAtributos
    {
        /// <summary>
        /// Valida si existe el atributo en la base de datos
        /// </summary>
        /// <param name="Codigo">Código del atributo de la referencia</param>        
        /// <returns>Si existe el articulo en la base de datos debe retornar verdadero, sino falso</returns>
        public static bool ExisteAtributo(string Codigo)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select IdAtributo 
                                                            from Atributos1
                                                            where IdAtributo=@codigo ", bdAdmitivo),
                                             new SqlParameter[] { new SqlParameter("@codigo", Codigo ?? "") });

                // Any matching row counts. Duplicate IdAtributo values still return true.
                if (dtAuxiliar.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                // Setting Ado to null does not dispose it. dtAuxiliar is disposed, but a DataTable
                // stays readable after Dispose.
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Selecciona los codigos de atributo de los arituclos en la base de datos
        /// </summary>
        /// <returns>Retorna un datatablecon el codigo del atributo y nombre del atributo</returns>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                // Returns every attribute, both active and inactive, in no defined order.
                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select *
                                                             from Atributos1"));

                return dtAuxiliar;
            }
            catch (Exception ex)
            {               
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado.Dispose();
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Selecciona los datos de acuerdo al codigo del atributo ingresado
        /// </summary>
        /// <returns>Retorna un datatablecon el codigo del atributo y nombre del atributo</returns>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select *
                                                            from Atributos1
                                                            where IdAtributo=@codigo", bdAdmitivo),
                                             new SqlParameter[] { new SqlParameter("@codigo", Codigo ?? "") });

                return dtAuxiliar;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Selecciona los datos de Detalle de acuerdo al codigo del atributo ingresado arrojando un datatable 
        /// </summary>
        /// <param name="Numero"> este valor es el IdAtributo que identifica los datos a buscar</param>
        /// <returns></returns>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string SqlScript = string.Format(@"select * from Atributos2 where IdAtributo=@idatributo", bdAdmitivo);

                dtAuxiliar = Ado.EjecutarQry(SqlScript, new SqlParameter[] { new SqlParameter("@idatributo", Numero ?? "") });

                return dtAuxiliar;
            }
            catch (Exception ex)
            {
                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Selecciona los datos de Detalle de acuerdo al codigo del atributo y al codigo del detalle arrojando un datatable 
        /// </summary>
        /// <param name="pidatributo"> este valor es el IdAtributo que identifica los datos a buscar</param>
        /// <param name="pidcodigo"> codigo del detalle a buscar</param>
        /// <returns></returns>
        public static DataTable SeleccionarDetalle(string pidatributo, string pidcodigo)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string SqlScript = string.Format(@"select * from Atributos2 where IdAtributo=@idatributo AND codigo=@codigo", bdAdmitivo);

                dtAuxiliar = Ado.EjecutarQry(SqlScript, new SqlParameter[] { new SqlParameter("@idatributo", pidatributo ?? ""), new SqlParameter("@codigo", pidcodigo ?? "") });

                return dtAuxiliar;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }
        /// <summary>
        /// Metodo que identifica el primer registro de la tabla Atributos1
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                // Ordered by IdAtributo, so "first" is the lowest IdAtributo.
                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select top 1 * from Atributos1 order by IdAtributo", bdAdmitivo));

                return dtAuxiliar;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Metodo que identifica el ultimo registro basado en el IdAtributo de la tabla Atributos1
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select top 1 * from Atributos1 order by IdAtributo desc", bdAdmitivo));

                return dtAuxiliar;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Metodo que identifica el siguiente registro basado en el IdAtributo de la tabla Atributos1
        /// </summary>
        /// <param name="Codigo">Este valor es el codigo que identifica la posicion del registro</param>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                // The comparison uses the column's type. With a string Codigo against a varchar
                // column, "10" sorts before "9". The ascending order makes the row returned the
                // nearest next one.
                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select top 1 * from Atributos1 where IdAtributo >@codigo order by IdAtributo", bdAdmitivo),
                                             new SqlParameter[] { new SqlParameter("@codigo", Codigo ?? "") });

                return dtAuxiliar;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Metodo que identifica el anterior registro basado en el IdAtributo de la tabla Atributos1
        /// </summary>
        /// <param name="Codigo">Este valor es el codigo que identifica la posicion del registro</param>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                // The descending order makes this the closest lower IdAtributo, under the same
                // collation rules as the next-record query.
                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select top 1 * from Atributos1 where IdAtributo <@codigo order by IdAtributo desc", bdAdmitivo),
                                             new SqlParameter[] { new SqlParameter("@codigo", Codigo ?? "") });

                return dtAuxiliar;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {                
                Ado = null;
                dtAuxiliar.Dispose();
            }
        }

        /// <summary>
        /// Guarda el atributo, su columna en Referencias y su detalle
        /// </summary>
        /// <param name="Codigo">Codigo del atributo a Grabar</param>        
        /// <param name="Descripcion">Descripcion del atributo a poner</param>        
        /// <returns>Retorna el codigo del atributo guardado</returns>
        public static string Guardar(string Codigo, string Descripcion, bool Estado, DataTable dtDetalle)
        {
            // 0 means a new attribute, and a new column is added to Referencias. 2 means an
            // existing attribute, and its column is renamed.
            int bandera = 0;
            SqlConnection myConnection = new SqlConnection();
            SqlTransaction _SqlTransaction = null;
            SqlDataAdapter own_SqlCommand = new SqlDataAdapter();
            DataTable dtDatos = new DataTable();

            try
            {
                myConnection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                myConnection.Open();

                // Everything from here to Commit runs in one transaction. That includes the ALTER
                // TABLE or rename, so a failure rolls back the schema change too.
                _SqlTransaction = myConnection.BeginTransaction();

                own_SqlCommand.SelectCommand = new SqlCommand();
                own_SqlCommand.SelectCommand.Connection = myConnection;
                own_SqlCommand.SelectCommand.Transaction = _SqlTransaction;

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string sqlScrip = "";

                // ExisteAtributo uses its own connection outside this transaction, so it cannot
                // see uncommitted work in this one.
                if (ExisteAtributo(Codigo))
                    bandera = 2;

                switch (bandera)
                {
                    case 0: // INSERTAR CAMPO                        
                        // The column name cannot be a parameter, so it is bracket-quoted with "]"
                        // doubled. For example, a]b becomes [a]]b]. The existence check itself
                        // uses the parameter.
                        sqlScrip = string.Format(
                                                @"IF NOT EXISTS(
                                                SELECT *
                                                FROM sys.columns 
                                                WHERE Name      = @nombrecolumna
                                                    AND Object_ID = Object_ID(N'Referencias '))
                                            BEGIN
                                                ALTER TABLE Referencias
	                                            ADD [{1}] varchar(50) NULL
                                            END", bdAdmitivo, Descripcion.Replace("]", "]]"));

                        own_SqlCommand.SelectCommand.CommandText = sqlScrip;
                        // A null Descripcion would already have failed at the Replace call above,
                        // before reaching here.
                        own_SqlCommand.SelectCommand.Parameters.AddWithValue("nombrecolumna", Descripcion);
                        own_SqlCommand.SelectCommand.ExecuteNonQuery();
                        own_SqlCommand.SelectCommand.Parameters.Clear();
                        break;

                    case 2: // EDITAR CAMPO
                        DataTable dt = new DataTable();

                        // The current name must be read before Atributos1 is updated below,
                        // because that row holds the old column name that the rename needs.
                        dt = Seleccionar(Codigo);

                        if (dt.Rows.Count > 0 && dt.Rows[0]["Atributo"].ToString() != Descripcion)
                        {                             
                            // Single quotes are quadrupled because the names pass through two
                            // levels of string literal: the outer execute('...') and the inner
                            // sp_rename arguments. For example, O'B becomes O''''B, then O''B,
                            // then O'B. The rename runs only when the Atributos1 row was found
                            // and the description differs from the current column name.
                            sqlScrip = string.Format(@"execute('USE {0} EXEC sp_RENAME ''Referencias.[{1}]'', ''{2}'', ''COLUMN''')", bdAdmitivo,
                                                     dt.Rows[0]["Atributo"].ToString().Replace("]", "]]").Replace("'", "''''"),
                                                     (Descripcion ?? "").Replace("'", "''''"));
                            own_SqlCommand.SelectCommand.CommandText = sqlScrip;
                            own_SqlCommand.SelectCommand.ExecuteNonQuery();
                            own_SqlCommand.SelectCommand.Parameters.Clear();
                        }
                        break;
                }

                // This is an upsert in one statement, so the same text serves both new and
                // existing attributes.
                sqlScrip = string.Format(@"if exists(select IdAtributo from Atributos1 where IdAtributo=@idatributo) 
                                                update Atributos1
	                                                set Atributo=@atributo,                                                       
                                                        Estado=@estado                                                        
	                                            where IdAtributo=@idatributo
                                                else
	                                            insert into Atributos1(IdAtributo, Atributo, Estado)
	                                            values (@idatributo, @atributo, @estado)", bdAdmitivo);


                own_SqlCommand.SelectCommand.CommandText = sqlScrip;
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("idatributo", Codigo);
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("atributo", Descripcion);
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("estado", Estado);
                own_SqlCommand.SelectCommand.ExecuteNonQuery();
                own_SqlCommand.SelectCommand.Parameters.Clear();

                // All detail rows are deleted and reinserted on every save, so Atributos2 IDs
                // change each time the attribute is saved.
                sqlScrip = string.Format(@"delete Atributos2 where IdAtributo=@idatributo", bdAdmitivo);

                own_SqlCommand.SelectCommand.CommandText = sqlScrip;
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("idatributo", Codigo);
                own_SqlCommand.SelectCommand.ExecuteNonQuery();
                own_SqlCommand.SelectCommand.Parameters.Clear();

                // dtDetalle must have a "Descripcion" column. A null table throws here, after the
                // column work, and everything is rolled back.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // The row index is appended as text to the code, then "_" and 8 hex
                    // characters. For example, Codigo "05" and i = 3 give "053_" plus 8
                    // characters. Because of this, "05" with index 12 and "051" with index 2 share
                    // the prefix "0512".
                    string ID = GenerarID(Codigo + i, 8);

                    sqlScrip = string.Format(@"insert into Atributos2(ID, IdAtributo, Descripcion)
                                                values(@ID, @idatributo, @descripcion)", bdAdmitivo);

                    // Parameters are cleared after each row, so each insert gets a fresh set.
                    own_SqlCommand.SelectCommand.Parameters.AddWithValue("ID", ID);
                    own_SqlCommand.SelectCommand.Parameters.AddWithValue("idatributo", Codigo);
                    own_SqlCommand.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalle.Rows[i]["Descripcion"]);
                    own_SqlCommand.SelectCommand.CommandText = sqlScrip;
                    own_SqlCommand.SelectCommand.ExecuteNonQuery();
                    own_SqlCommand.SelectCommand.Parameters.Clear();

                }

                _SqlTransaction.Commit();

                return Codigo;
            }
            catch (Exception ex)
            {                
                // The rollback also undoes the ADD COLUMN or rename, because DDL in SQL Server
                // joins the transaction.
                if (_SqlTransaction != null)
                    _SqlTransaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open)
                    myConnection.Close();

                myConnection.Dispose();
                own_SqlCommand.Dispose();
                if (_SqlTransaction != null)
                    _SqlTransaction.Dispose();
            }
        }

        /// <summary>
        /// Genera un ID para el atributo basado en el numero de codigo del producto
        /// </summary>
        /// <param name="Numero">Codigo del producto que va anteceder al ID para el atributo</param>
        /// <returns></returns>
        private static string GenerarID(string Numero, int longitud)
        {
            // El id corresponde al numero del producto + "_" + la cadena creada con los 8 primeros datos de una guid generada aleatoriamente

            string ID = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);

            // This retries with a fresh GUID until the ID is unused. The check reads committed
            // data on another connection, so it cannot see IDs inserted earlier in the same
            // uncommitted save.
            if (ValidaExisteID(ID))
                ID = GenerarID(Numero, longitud);

            return ID;
        }

        /// <summary>
        /// Valida si existe un ID en la tabla Atributos2
        /// </summary>
        /// <param name="ID">Identificacion que se genera con el numero de la referencia y una GUID</param>
        /// <returns></returns>
        private static bool ValidaExisteID(string ID)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dtAuxiliar = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                dtAuxiliar = Ado.EjecutarQry(string.Format(@"select ID from Atributos2 where ID=@id ", bdAdmitivo),
                                             new SqlParameter[] { new SqlParameter("@id", ID ?? "") });

                if (dtAuxiliar.Rows.Count == 0)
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
                Ado = null;
            }
        }
    }
}
