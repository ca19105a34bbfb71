/*
 * Gives the program static access to customer data: single-field lookups, free-text searches,
 * first/last/next/previous navigation, receivable and credit balances, pending order and remission
 * quantities, freezer rows and student fingerprints. Reads send a parameterized SQL string to the
 * data-access helper's EjecutarQry and turn the returned DataTable into the result, falling back
 * to an empty string, zero, false or null when nothing matches. Guardar and the two Excel imports
 * open their own SqlConnection and transaction, so the statements of one call commit or roll back
 * together. Each method creates its own data objects, so calls share no state and need no set
 * order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Data.OleDb;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Clase para gestionar los clientes 
    /// </summary>
    class clsClientes
    {

        /// <summary>
        /// Answers whether a customer id is already stored. TOP 1 lets the server stop at the first
        /// matching row, since only the presence of a row matters and no column value is read. An
        /// id that matches nothing gives false rather than an exception.
        /// </summary>
        public static bool ExisteCliente(string IdCliente)
        {
            // Each call builds its own data-access helper, so nothing carries over from one call
            // to the next; the helper's EjecutarQry hands back the query result as a DataTable.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // string.Format is called with no arguments, so the text passes through unchanged,
                // but any brace added to this SQL would be read as a format item and make the call
                // throw. The id itself travels as the idcliente parameter, so quotes in it never
                // change the statement.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"SELECT TOP 1 IdCliente 
                                                            FROM Clientes 
                                                            WHERE IdCliente = @idcliente"),
                                                            new SqlParameter("idcliente", IdCliente));

                if (dtbClientes.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception Ex)
            {
                // All methods here rethrow in this form: a new base Exception carrying the
                // original message and the original's own inner exception. Callers see the same
                // message text but have to catch Exception rather than SqlException or another
                // specific type.
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar todos los clientes almacenados en la base de datos
        /// </summary>
        /// <returns>Retorna un datatable con los registros seleccionados</returns>
        public static DataTable Seleccionar()
        {

            // Lists every customer regardless of Estado, with the id exposed under the alias
            // Documento, so code reading this table finds the id in a column named Documento, not
            // IdCliente. An empty Clientes table yields an empty DataTable, not null.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select IdCliente AS Documento, Nombres, Telefono, Direccion, Celular, Email, Contacto  
                                                             from Clientes "));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar los congeladores
        /// </summary>
        /// <returns>Retorna un datatable con los registros seleccionados</returns>
        public static DataTable SeleccionarCongeladores(string nit)
        {

            // Reads the freezer rows stored for one nit. The column names are the same ones
            // Guardar reads from its dtcongeladores table, so a table loaded here and edited in
            // memory fits what Guardar expects when it deletes and rewrites the whole set. An
            // unknown nit returns an empty table.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(@"select nit, placa, tipo, tamaño, tipoestablecimiento, clientecompartido, canal, lunes, martes, miercoles, jueves, viernes, sabado
                                                             from clientescongeladores where nit=@nit ",
                                                            new SqlParameter("nit", nit));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Lists the students linked to one customer, with their creation date and stored
        /// fingerprint bytes; these are the rows GuardarEstudiantesHuellas writes and
        /// EliminarEstudiantesHuellas removes.
        /// </summary>
        public static DataTable SeleccionarEstudiantes(string nit)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // nombres comes from a correlated subquery that looks the student id up as an id
                // in Clientes itself, so a student shows a name only if it is also stored as a
                // customer; otherwise the column is NULL. TOP 1 keeps the subquery to a single
                // value, so a duplicated id can't make the statement fail.
                dtbClientes = objClientes.EjecutarQry(@"select ce.idcliente, ce.idestudiante, (SELECT TOP 1 nombres from clientes c where c.idcliente=ce.idestudiante) as nombres, fechacreacion, huellas
                                                             from clientesestudiantes ce where ce.idcliente=@nit ",
                                                            new SqlParameter("nit", nit));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        public static DataTable SeleccionarHuellasEstudiantes()
        {
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // Returns the customer id, student id and fingerprint bytes of every row in
                // clientesestudiantes with no filter, so one call loads every stored fingerprint
                // and the result grows with the whole table.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select  idcliente,  idestudiante, huellas
                                                                from clientesestudiantes "));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }


        /// <summary>
        /// Reports the autoretenedor flag of one customer, and false when the id matches no row.
        /// </summary>
        public static bool SeleccionarAutoretenedor(string paraidcliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select autoretenedor AS autoretenedor
                                                             from Clientes
                                                             where idcliente=@nit "
                                                            ),
                                                            new SqlParameter("nit", paraidcliente));

                // The value is converted through its text: a bit column reads as True or False,
                // which bool.Parse accepts, while a NULL reads as an empty string, which
                // bool.Parse rejects with a FormatException that the catch rethrows.
                if (dtbClientes.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(dtbClientes.Rows[0]["autoretenedor"].ToString());
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Gives the number of credit days for one customer. ISNULL turns a NULL DiasCredito into 0
        /// on the server, and an unknown id returns 0 through the Rows.Count check, so both cases
        /// look the same to the caller.
        /// </summary>
        public static int SeleccionarDiasCredito(string paranit)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select ISNULL(DiasCredito,0) AS DiasCredito 
                                                                  from Clientes 
                                                                  where IdCliente=@nit "),
                                                           new SqlParameter("nit", paranit));
                // Convert.ToInt16 narrows the value before it is widened back to int: a stored 30
                // returns 30, but anything outside -32768 to 32767 throws OverflowException.
                if (dtbClientes.Rows.Count == 0)
                    return 0;
                else
                    return Convert.ToInt16(dtbClientes.Rows[0]["DiasCredito"]);
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                dtbClientes.Dispose();
                objClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar un cliente por su numero del documento
        /// </summary>
        /// <param name="IdCliente"></param>
        /// <returns></returns>
        public static DataTable Seleccionar(string IdCliente)
        {

            // Loads the full record of one customer for editing. The list includes fecharetiro and
            // idpais, which Guardar never writes, and leaves out conductor, which Guardar sets
            // only when it inserts a new row. An unknown id gives an empty table.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // ISNULL makes a NULL tipo come back as 'RS' here, whereas SeleccionarTipoEmpresa
                // returns the raw value and therefore an empty string for the same row.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select IdCliente AS Documento, Nombres, Telefono, Direccion, Celular, Email, Estado, FechaNacimiento, IdCiudad, IdDepartamento, IdTipoTercero, IdActividadEconomica, Contacto, CxC, ListaPrecio,  Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, ISNULL(tipo, 'RS') AS tipo, autoretenedor, tratamientodatos, fechainicio, fechalicencia, fecharetiro, usuariositio, clavesitio, fechacreacion, grupo, codigolectura, numerointerno, idproveedor, idpais, nombrecomercial, tipopersona, PrecioTransmision
                                                             from Clientes
                                                             where IdCliente=@idcliente "
                                                            ),
                                                            new SqlParameter("idcliente", IdCliente));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// A reduced read for one customer with only the id (as Documento), name, Estado and
        /// ListaPrecio; an empty table means the id is unknown.
        /// </summary>
        public static DataTable SeleccionarFacturador(string IdCliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select IdCliente AS Documento, Nombres, Estado,  ListaPrecio
                                                             from Clientes
                                                             where IdCliente=@idcliente "
                                                            ),
                                                            new SqlParameter("idcliente", IdCliente));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }

        public static string SeleccionarNombres(string IdCliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select Nombres
                                                             from Clientes
                                                             where IdCliente=@idcliente "
                                                            ),
                                                            new SqlParameter("idcliente", IdCliente));
                // An unknown id and a NULL Nombres both give an empty string, because
                // DBNull.ToString returns an empty string, so callers can't tell the two cases
                // apart from the result.
                if (dtbClientes.Rows.Count > 0)
                    return dtbClientes.Rows[0]["Nombres"].ToString();
                else
                    return "";
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as SeleccionarNombres for the email column: the stored text, or an empty
        /// string when the customer is missing or has no email.
        /// </summary>
        public static string Email(string paraNit)
        {
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select email
                                                                from Clientes 
                                                                where IdCliente=@idcliente "),
                                                            new SqlParameter("idcliente", paraNit));

                if (dtbClientes.Rows.Count > 0)
                    return dtbClientes.Rows[0]["email"].ToString();
                else
                    return "";
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }


        /// <summary>
        /// Returns the stored usuariositio text for one customer, or an empty string when the id is
        /// unknown or the value is NULL.
        /// </summary>
        public static string SeleccionarUsuarioSitio(string IdCliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select usuariositio
                                                             from Clientes
                                                           where IdCliente= @idcliente "
                                                            ),
                                                            new SqlParameter("idcliente", IdCliente));
                if (dtbClientes.Rows.Count > 0)
                    return dtbClientes.Rows[0]["usuariositio"].ToString();
                else
                    return "";
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Returns clavesitio exactly as stored, with no transformation in this method, or an empty
        /// string when the id is unknown or the value is NULL.
        /// </summary>
        public static string SeleccionarContraseñaSitio(string IdCliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select clavesitio
                                                             from Clientes
                                                           where IdCliente= @idcliente "
                                                            ),
                                                            new SqlParameter("idcliente", IdCliente));
                if (dtbClientes.Rows.Count > 0)
                    return dtbClientes.Rows[0]["clavesitio"].ToString();
                else
                    return "";
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar el primer registro de la tabla clientes
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarPrimerRegistro()
        {

            // TOP 1 with ascending order on IdCliente yields the row with the lowest id, with
            // every column of Clientes, more than Seleccionar(string) returns; an empty Clientes
            // table yields an empty DataTable.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();

            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"SELECT TOP 1 * from Clientes order by IdCliente"));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar el ultimo registro de la tabla clientes
        /// </summary>
        /// <returns></returns>
        public static DataTable SeleccionarUltimoRegistro()
        {

            // Mirror of SeleccionarPrimerRegistro: descending order gives the row with the highest
            // IdCliente, again with all columns.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();

            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"SELECT TOP 1  * from Clientes order by IdCliente desc"));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para retornar el siguiente dato a partir del enviado
        /// </summary>
        /// <param name="IdCliente"></param>
        /// <returns></returns>
        public static DataTable SeleccionarSiguienteRegistro(string IdCliente)
        {
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();

            try
            {
                // Moves forward one record: the smallest IdCliente strictly greater than the one
                // given. With ids 100, 200 and 300, input 200 gives 300, and input 300 gives an
                // empty table, marking the end. The ordering is the database's ORDER BY ordering
                // on IdCliente, the same one the first and last methods use, so the four
                // navigation methods agree.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"SELECT TOP 1  * from Clientes where IdCliente > @idcliente order by IdCliente"),
                                                            new SqlParameter("idcliente", IdCliente));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para retornar el anterior dato a partir del enviado
        /// </summary>
        /// <param name="IdCliente"></param>
        /// <returns></returns>
        public static DataTable SeleccionarAnteriorRegistro(string IdCliente)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();

            try
            {
                // Moves back one record: the largest IdCliente strictly less than the one given,
                // so input 200 over ids 100, 200 and 300 gives 100, and input 100 gives an empty
                // table.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"SELECT TOP 1  * from Clientes where IdCliente < @idcliente  order by IdCliente desc"),
                                                            new SqlParameter("idcliente", IdCliente));
                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Reads the tipo of the Clientes row whose idcliente equals the given value; despite the
        /// parameter name, the match is made against Clientes.
        /// </summary>
        public static string SeleccionarTipoEmpresa(string paraidproveedor)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select tipo
                                                             from Clientes
                                                             where idcliente=@nit "
                                                            ),
                                                            new SqlParameter("nit", paraidproveedor));

                // No row and a NULL tipo both give an empty string; no default is applied here.
                if (dtbClientes.Rows.Count == 0)
                    return "";
                else
                    return dtbClientes.Rows[0]["tipo"].ToString();
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }

        public static float SeleccionarImpIndustriaComercio(string paraidproveedor)
        {

            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // A rate is found only when the customer's idactividadeconomica matches an
                // ActividadEconomicas row and the customer's idciudad, iddepartamento and tipo
                // meet the fixed conditions in the WHERE clause; any other customer produces no
                // row and the method returns 0. ISNULL turns a NULL TarifaPorcentual into 0.
                // Example: a customer meeting the conditions with TarifaPorcentual 9.66 returns
                // 9.66, and the same customer with tipo 'GC' returns 0.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select ISNULL(ae.TarifaPorcentual,0) AS impindustriacomercio
                                                             from Clientes c
	                                                             INNER JOIN ActividadEconomicas ae ON c.idactividadeconomica=ae.IdActividadEconomica
                                                             where c.IdCliente=@nit 
	                                                             AND c.idciudad='001'
                                                                 AND c.iddepartamento='11'
                                                                 AND c.tipo<>'GC'"
                                                                ),
                                                            new SqlParameter("nit", paraidproveedor));

                // float.Parse reads the text that ToString wrote under the same current culture,
                // so the decimal separator round-trips; the value is narrowed to float precision.
                if (dtbClientes.Rows.Count == 0)
                    return 0;
                else
                    return float.Parse(dtbClientes.Rows[0]["impindustriacomercio"].ToString());
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo encargado de consultar los clientes
        /// </summary>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public static DataTable ConsultarCliente(string Filtro)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtbClientes = new DataTable();
            try
            {
                // Searches active customers (Estado=1) for the filter anywhere in the id, name,
                // trade name, phone or internal number. '%' + @filtro + '%' builds the LIKE
                // pattern on the server, so filter 300 matches phone 3001234567 and id 9003001.
                // ISNULL on nombrecomercial and numerointerno keeps a NULL there from making that
                // test unknown. An empty filter gives '%%', which matches every active row with a
                // non-NULL id, and a % or _ typed in the filter acts as a LIKE wildcard.
                dtbClientes = objAccesoDatos.EjecutarQry(string.Format(@"select  idCliente as IdCliente, Nombres, NombreComercial as NombreComercial, Telefono, celular as Celular, Direccion, Estado, vendedor, numerointerno
                                                                from Clientes	                                               
                                                                where Estado=1 and ( idCliente  like '%' + @filtro + '%' or Nombres  like '%' + @filtro + '%'  or ISNULL(nombrecomercial,'')  like '%' + @filtro + '%'  or Telefono like '%' + @filtro + '%' or ISNULL(numerointerno,'') like '%' + @filtro + '%')"),
                                                                    new SqlParameter("filtro", Filtro)
                                                            );

                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objAccesoDatos.Dispose();
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo encargado de consultar los clientes
        /// </summary>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public static DataTable ConsultarClienteTodos(string Filtro)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtbClientes = new DataTable();
            try
            {
                // Same search as ConsultarCliente without the Estado=1 condition, so inactive
                // customers come back too and the Estado column tells them apart.
                dtbClientes = objAccesoDatos.EjecutarQry(string.Format(@"select  idCliente as IdCliente, Nombres, NombreComercial as NombreComercial, Telefono, celular as Celular, Direccion, Estado, vendedor, numerointerno
                                                                from Clientes	                                               
                                                                where  ( idCliente  like '%' + @filtro + '%' or Nombres  like '%' + @filtro + '%' or ISNULL(nombrecomercial,'')  like '%' + @filtro + '%'  or Telefono like '%' + @filtro + '%' or ISNULL(numerointerno,'') like '%' + @filtro + '%')"), new SqlParameter("filtro", Filtro));

                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objAccesoDatos.Dispose();
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo encargado de consultar los clientes
        /// </summary>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public static DataTable ConsultarClienteProveedor(string Filtro)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos objAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtbClientes = new DataTable();
            try
            {
                // The inner join on Proveedores keeps only customers whose IdCliente also appears
                // as a supplier Nit; the search covers only the id and name, and the results come
                // back as Nit and RazonSocial.
                dtbClientes = objAccesoDatos.EjecutarQry(string.Format(@"select  c.IdCliente as Nit, c.Nombres as RazonSocial, c.Telefono, c.celular, c.Direccion
                                                                from Clientes c
                                                                inner join Proveedores p on c.IdCliente=p.Nit	                                                     
                                                                where c.Estado=1 and (c.idCliente like '%' + @filtro + '%' or  c.Nombres like '%' + @filtro + '%'  )"),
                                                                    new SqlParameter("filtro", Filtro)
                                                            );

                return dtbClientes;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objAccesoDatos.Dispose();
                dtbClientes.Dispose();
            }
        }

        public static void ActualizarCupo(string paraNit, decimal paraCupo)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                // Adds to the stored credit limit rather than replacing it. ISNULL treats a NULL
                // cupo as 0, so starting from NULL, a call with 500 leaves 500 and a later call
                // with -200 leaves 300. An id with no row updates nothing and raises no error.
                objCxc.EjecutarQry(@"update clientes
                                                            set cupo=ISNULL(cupo,0) + @valor
                                                            where idcliente=@nit       ",
                                                        new SqlParameter("nit", paraNit), new SqlParameter("valor", paraCupo));
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }

        public static decimal SaldoInicialFactura(string paraNit, string paraFactura)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                // Sums SaldoInicial over the non-annulled cxc rows that share this nit and invoice
                // number, so two rows for the same invoice holding 100 and 50 give 150.
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select ISNULL(sum(cxc.SaldoInicial),0) AS SaldoInicial
                                                                 from cxc                                                                 
                                                                 where cxc.Nit=@nit      
                                                                   AND cxc.Anulado=0 AND cxc.Numero=@factura"),
                                                        new SqlParameter("nit", paraNit), new SqlParameter("factura", paraFactura));
                // An aggregate without GROUP BY always returns one row, so this branch is taken
                // whenever the query succeeds, and ISNULL supplies the 0 when nothing matches.
                if (dtbCxc.Rows.Count > 0)
                    return decimal.Parse(dtbCxc.Rows[0]["SaldoInicial"].ToString());
                else
                    return 0;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc.Dispose();
                dtbCxc.Dispose();
            }
        }

        public static decimal SaldoCupo(string paraNit)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();
            decimal Saldo = 0;

            try
            {
                // Available credit is cupo minus the outstanding balance, where each row's balance
                // is SaldoInicial - Creditos + Debitos. Example: cupo 1000 with rows 300 - 100 + 0
                // and 200 - 0 + 0 gives 1000 - 400 = 600. The LEFT JOIN keeps customers with no
                // cxc rows: their NULL Anulado passes ISNULL(cxc.Anulado,0)=0 and their NULL sum
                // becomes 0, so they get the full cupo. A NULL cupo makes the whole expression
                // NULL, and the outer ISNULL returns 0.
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select ISNULL((Clientes.cupo - ISNULL(sum(cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0)),0) AS Saldo
                                                                from Clientes 
                                                                left join cxc on Clientes.IdCliente=cxc.Nit      
                                                                where Clientes.IdCliente=@nit                                                                    
                                                                AND ISNULL(cxc.Anulado,0)=0
                                                                group by Clientes.cupo"),
                                                        new SqlParameter("nit", paraNit));
                // GROUP BY gives one row for an existing customer; an unknown nit gives no row,
                // and Saldo keeps its starting value of 0.
                if (dtbCxc.Rows.Count > 0)
                    Saldo = decimal.Parse(dtbCxc.Rows[0]["Saldo"].ToString());

                return Saldo;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }
        
        public static decimal Saldo(string paraNit)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();
            decimal Saldo = 0;

            try
            {
                // Outstanding balance over the customer's non-annulled cxc rows, each counted as
                // SaldoInicial - Creditos + Debitos: rows 300 - 100 + 20 and 50 - 50 + 0 give 220.
                // The inner join drops rows whose Nit has no Clientes row. The extra paraNit
                // argument to string.Format has no placeholder to fill, so the value reaches the
                // query only through the nit parameter.
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select ISNULL(sum(cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0) AS Saldo
                                                                 from cxc 
                                                                 inner join Clientes on cxc.Nit=Clientes.IdCliente      
                                                                 where cxc.Nit=@nit      
                                                                   AND cxc.Anulado=0", paraNit),
                                                        new SqlParameter("nit", paraNit));
                // The aggregate always yields one row, with ISNULL supplying 0 when no rows match,
                // so Saldo is overwritten on every successful query.
                if (dtbCxc.Rows.Count > 0)
                    Saldo = decimal.Parse(dtbCxc.Rows[0]["Saldo"].ToString());

                return Saldo;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }

        public static DataTable SaldoFacturas(string paraNit)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                // Porfa no volverle a colocar *, no existe la columna Factura en la tabla cxc
                dtbCxc = objCxc.EjecutarQry(
                        string.Format(@"SELECT cxc.Numero as Factura, 
                   cxc.Fecha, 
                   ISNULL((cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0) AS Saldo, 
                   DATEDIFF(day, CAST(cxc.vencimiento AS DATE), CAST(@fechaactual AS DATE)) as Dias_Vencida, 
                   0 as Abona
            FROM cxc 
            INNER JOIN Clientes ON UPPER(cxc.Nit) = UPPER(Clientes.IdCliente)
            WHERE cxc.Nit = @nit      
              AND cxc.Anulado = 0 
              AND ISNULL((cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0) <> 0
            ORDER BY cxc.Fecha"),
                        new SqlParameter("nit", paraNit),
                        new SqlParameter("fechaactual", DateTime.Now));
                // @fechaactual takes DateTime.Now from the machine running this code, not the
                // database server's clock. The join compares UPPER(Nit) with UPPER(IdCliente), so
                // ids that differ only in letter case still pair up.
                return dtbCxc;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }
        
        /// <summary>
        /// Looks an invoice up by number alone, across all customers, and returns its Nit and
        /// balance. Because Numero is not combined with Nit, the table can hold several rows when
        /// different customers have an invoice with the same number, and a row still appears when
        /// the balance is zero.
        /// </summary>
        public static DataTable SaldoFactura(string paraFactura)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                // Porfa no volverle a colocar *, no existe la columna Factura en la tabla cxc
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select cxc.Numero as Factura, cxc.Nit,  ISNULL((cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0) AS Saldo
                                                                 from cxc  
                                                                 where  cxc.Anulado=0 and cxc.Numero=@factura"),
                                                        new SqlParameter("factura", paraFactura));
                return dtbCxc;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }

        /// <summary>
        /// Pending invoices of one customer: only non-annulled rows with a balance strictly above
        /// zero, oldest first. The constant columns Abona, CodigoRetencion, Porcentaje, Base,
        /// ValorRetencion and Valor come back as 0 or an empty string on every row.
        /// </summary>
        public static DataTable SaldoFacturasCliente(string paraNit)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                // Porfa no volverle a colocar *, no existe la columna Factura en la tabla cxc
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select cxc.Numero as Factura, cxc.Fecha, ISNULL((cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0) AS Saldo,  DATEDIFF(DAY,cxc.vencimiento,GETDATE()) as Dias_Vencida, 0 as Abona, '' as CodigoRetencion, 0 as Porcentaje, 0 as Base, 0 as ValorRetencion, 0 as Valor
                                                                 from cxc 
                                                                 inner join Clientes on cxc.Nit=Clientes.IdCliente
                                                                 where cxc.Nit=@nit      
                                                                   AND cxc.Anulado=0 and ISNULL((cxc.SaldoInicial - cxc.Creditos + cxc.Debitos),0)  > 0
                                                                    order by cxc.Fecha"),
                                                        new SqlParameter("nit", paraNit));
                // Dias_Vencida here uses the server's GETDATE() and DATEDIFF on the raw values,
                // which counts the day boundaries crossed: due at 23:00 on the 10th and read at
                // 01:00 on the 11th already counts 1.
                return dtbCxc;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }

        public static DataTable DetalleFacturasPendientes(string paraNit)
        {
            var objCxc = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbCxc = new DataTable();

            try
            {
                string Bd = ConfigurationManager.AppSettings["bdAdmitivo"];                

                // Returns every cxc column of the customer's open invoices plus the computed
                // Saldo, keeping only balances above zero and ordering by fecha. Because of the *,
                // the column set follows whatever the cxc table holds at the time.
                dtbCxc = objCxc.EjecutarQry(string.Format(@"select *, (SaldoInicial - Creditos + Debitos) as Saldo
                                                            from cxc 
                                                            where Nit=@nit      
	                                                            AND Anulado=0
	                                                            AND (SaldoInicial - Creditos + Debitos)>0
                                                            order by fecha"),
                                                        new SqlParameter("nit", paraNit));

                return dtbCxc;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objCxc = null;
                dtbCxc.Dispose();
            }
        }

        public static DataTable SaldosPedidos(string paraNit)
        {
            var objSaldosPedidos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbSaldosPedidos = new DataTable();

            try
            {
                // An empty nit means all customers: the first query drops the Nit condition and
                // orders the whole set by customer name, while any other value limits the rows to
                // that customer's orders.
                if (paraNit == "")
                {
                    // A pending quantity is cantidad + entradas - salidas from saldosPedidos, kept
                    // only when above zero: cantidad 10, entradas 2 and salidas 5 give 7. Only
                    // orders with Anulado=0 count, and the inner join on Clientes drops orders
                    // whose Nit has no customer row. Cantidad is a constant 0 column.
                    dtbSaldosPedidos = objSaldosPedidos.EjecutarQry(string.Format(@"select  sped.ID, sped.numero, sped.mes, ped1.Nit, c.Nombres, sped.referencia AS IdReferencia, ped2.Descripcion as Referencia, sped.cantidad+sped.entradas-sped.salidas AS Saldo, 0 AS Cantidad, ped2.Valor, ped2.Descuento, ped2.IVA, ped1.vendedor 
                                                 from Pedidos1 ped1
                                                    inner join Pedidos2 ped2 ON ped1.Numero=ped2.Numero
                                                    inner join saldosPedidos sped ON ped2.ID=sped.ID
                                                    inner join Clientes C on ped1.Nit=C.IdCliente                                                        
                                                 where  ped1.Anulado=0	                                                
                                                    AND sped.cantidad+sped.entradas-sped.salidas > 0
                                                    order by c.Nombres asc"));
                }
                else
                {
                    dtbSaldosPedidos = objSaldosPedidos.EjecutarQry(string.Format(@"select  sped.ID, sped.numero, sped.mes, ped1.Nit, c.Nombres, sped.referencia AS IdReferencia, ped2.Descripcion as Referencia, sped.cantidad+sped.entradas-sped.salidas AS Saldo, 0 AS Cantidad, ped2.Valor, ped2.Descuento, ped2.IVA, ped1.vendedor 
                                                 from Pedidos1 ped1
                                                    inner join Pedidos2 ped2 ON ped1.Numero=ped2.Numero
                                                    inner join saldosPedidos sped ON ped2.ID=sped.ID
                                                    inner join Clientes C on ped1.Nit=C.IdCliente                                                        
                                                 where ped1.Nit=@nit                                                  
                                                    AND ped1.Anulado=0	                                                
                                                    AND sped.cantidad+sped.entradas-sped.salidas > 0
                                                    order by c.Nombres asc"),
                                                        new SqlParameter("nit", paraNit));
                }

                // A newly added column holds DBNull in every existing row, so the loop sets each
                // row's Activo to false explicitly, leaving a boolean false in every row instead
                // of DBNull.
                dtbSaldosPedidos.Columns.Add("Activo", typeof(bool));
                for (int i = 0; i < dtbSaldosPedidos.Rows.Count; i++)
                {
                    dtbSaldosPedidos.Rows[i]["Activo"] = false;
                }

                // SetOrdinal(0) moves Activo to the front, so it becomes the first column of the
                // returned table, ahead of ID.
                dtbSaldosPedidos.Columns["Activo"].SetOrdinal(0);

                return dtbSaldosPedidos;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objSaldosPedidos = null;
                dtbSaldosPedidos.Dispose();
            }
        }

        public static DataTable SaldosPedidos(string paraNit, string paraID)
        {
            var objSaldosPedidos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbSaldosPedidos = new DataTable();

            try
            {                
                // Single-line variant: the row of one ID within one customer's orders. Unlike the
                // list overload, it keeps any nonzero pending quantity, negative ones included,
                // and it omits Nit, Nombres and vendedor because it has no join on Clientes. An ID
                // that doesn't belong to the nit gives an empty table.
                dtbSaldosPedidos = objSaldosPedidos.EjecutarQry(string.Format(@"select  sped.ID, sped.numero, sped.mes, sped.referencia AS IdReferencia, ped2.Descripcion as Referencia, sped.cantidad+sped.entradas-sped.salidas AS Saldo, 0 AS Cantidad, ped2.Valor, ped2.Descuento, ped2.IVA
                                                 from  Pedidos1 ped1
                                                    inner join  Pedidos2 ped2 ON ped1.Numero=ped2.Numero
                                                    inner join  saldosPedidos sped ON ped2.ID=sped.ID                                                    
                                                 where ped1.Nit=@nit                                                       
                                                    AND sped.ID=@id
                                                    AND ped1.Anulado=0	                                                
                                                    AND sped.cantidad+sped.entradas-sped.salidas<>0"),
                                                    new SqlParameter("nit", paraNit), new SqlParameter("id", paraID));

                // Adds the same false-valued Activo column and moves it to the first position, so
                // this result also starts with Activo.
                dtbSaldosPedidos.Columns.Add("Activo", typeof(bool));
                for (int i = 0; i < dtbSaldosPedidos.Rows.Count; i++)
                {
                    dtbSaldosPedidos.Rows[i]["Activo"] = false;
                }

                dtbSaldosPedidos.Columns["Activo"].SetOrdinal(0);

                return dtbSaldosPedidos;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objSaldosPedidos = null;
                dtbSaldosPedidos.Dispose();
            }
        }

        public static DataTable SaldosRemisiones(string paraNit)
        {
            var objSaldosRemisiones = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbSaldosRemisiones = new DataTable();

            try
            {
                // Same empty-nit convention as SaldosPedidos: an empty string lists the pending
                // remissions of all customers, and any other value lists only that customer's.
                if (paraNit == "")
                {
                    // The pending quantity is cantidad + entradas - salidas, kept only above zero.
                    // Both the header (rem1) and the line (rem2) must have Anulado=0, so a
                    // cancelled line under an active remission drops out. The rows also carry the
                    // lote of each line.
                    dtbSaldosRemisiones = objSaldosRemisiones.EjecutarQry(string.Format(@"select  srem.ID, srem.numero, srem.mes, rem1.Nit, C.Nombres, srem.referencia AS IdReferencia, rem2.Descripcion as Referencia, rem2.lote, srem.cantidad+srem.entradas-srem.salidas AS Saldo, 0 AS Cantidad, rem2.Valor, rem2.Descuento, rem2.IVA
                                             from Remisiones1 rem1
	                                            inner join Remisiones2 rem2 ON rem1.Numero=rem2.Numero
	                                            inner join SaldosRemisiones srem ON rem2.ID=srem.ID  
                                                inner join Clientes C on rem1.Nit=C.IdCliente                                            
                                             where  rem1.Anulado=0
	                                            AND rem2.Anulado=0
	                                            AND srem.cantidad+srem.entradas-srem.salidas > 0
                                                order by C.Nombres asc"));
                }
                else
                {
                    dtbSaldosRemisiones = objSaldosRemisiones.EjecutarQry(string.Format(@"select  srem.ID, srem.numero, srem.mes, rem1.Nit, C.Nombres, srem.referencia AS IdReferencia, rem2.Descripcion as Referencia, rem2.lote, srem.cantidad+srem.entradas-srem.salidas AS Saldo, 0 AS Cantidad, rem2.Valor, rem2.Descuento, rem2.IVA
                                             from Remisiones1 rem1
	                                            inner join Remisiones2 rem2 ON rem1.Numero=rem2.Numero
	                                            inner join SaldosRemisiones srem ON rem2.ID=srem.ID  
                                                inner join Clientes C on rem1.Nit=C.IdCliente                                            
                                             where rem1.Nit=@nit                                           
	                                            AND rem1.Anulado=0
	                                            AND rem2.Anulado=0
	                                            AND srem.cantidad+srem.entradas-srem.salidas > 0
                                                order by C.Nombres asc"),
                                                   new SqlParameter("nit", paraNit));
                }

                // As in SaldosPedidos, Activo is added as a false-valued boolean column and moved
                // to the first position.
                dtbSaldosRemisiones.Columns.Add("Activo", typeof(bool));

                for (int i = 0; i < dtbSaldosRemisiones.Rows.Count; i++)
                {
                    dtbSaldosRemisiones.Rows[i]["Activo"] = false;
                }

                dtbSaldosRemisiones.Columns["Activo"].SetOrdinal(0);
                return dtbSaldosRemisiones;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objSaldosRemisiones = null;
                dtbSaldosRemisiones.Dispose();
            }
        }

        public static DataTable SaldosRemisiones(string paraNit, string paraID)
        {
            var objSaldosRemisiones = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbSaldosRemisiones = new DataTable();

            try
            {
                // Single-line variant for one ID. It tests only rem1.Anulado, keeps negative as
                // well as positive pending quantities through the <> 0 condition, and returns no
                // lote or customer columns.
                dtbSaldosRemisiones = objSaldosRemisiones.EjecutarQry(string.Format(@"select   srem.ID, srem.numero, srem.mes, srem.referencia AS IdReferencia, rem2.Descripcion as Referencia, srem.cantidad+srem.entradas-srem.salidas AS Saldo, 0 AS Cantidad, rem2.Valor, rem2.Descuento, rem2.IVA
                                                         from Remisiones1 rem1
	                                                        inner join Remisiones2 rem2 ON rem1.Numero=rem2.Numero
	                                                        inner join SaldosRemisiones srem ON rem2.ID=srem.ID                                           
                                                         where rem1.Nit=@nit	                                                       
                                                            AND srem.ID =@id 
	                                                        AND rem1.Anulado=0	                                            
	                                                        AND srem.cantidad+srem.entradas-srem.salidas<>0"), new SqlParameter("nit", paraNit), new SqlParameter("id", paraID));

                dtbSaldosRemisiones.Columns.Add("Activo", typeof(bool));

                for (int i = 0; i < dtbSaldosRemisiones.Rows.Count; i++)
                {
                    dtbSaldosRemisiones.Rows[i]["Activo"] = false;
                }

                dtbSaldosRemisiones.Columns["Activo"].SetOrdinal(0);
                return dtbSaldosRemisiones;
            }

            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objSaldosRemisiones = null;
                dtbSaldosRemisiones.Dispose();
            }
        }

        /// <summary>
        /// Metodo que permite guardar un cliente
        /// </summary>
        /// <param name="IdCliente"></param>
        /// <param name="Nombres"></param>
        /// <param name="Telefono"></param>
        /// <param name="Direccion"></param>
        /// <param name="Celular"></param>
        /// <param name="Email"></param>
        /// <param name="Estado"></param>
        /// <param name="FechaNacimiento"></param>
        /// <param name="IdCiudad"></param>
        /// <param name="IdDepartamento"></param>
        /// <param name="IdTipoDocumento"></param>
        /// <param name="IdActividadEconomica"></param>
        public static void Guardar(string IdCliente, string Nombres, string Telefono, string Direccion, string Celular, string Email, bool Estado, DateTime FechaNacimiento, string IdCiudad, string IdDepartamento, string IdTipoDocumento, string tipopersona, string IdActividadEconomica, string CxC, string Contacto, int ListaPrecio, string Nombre1, string Nombre2, string Apellido1, string Apellido2, string DV, DataTable dtSucursales, bool Retefuente, string vendedor, double paracupo, int paraDiasCredito, string paratipo, bool paraautoretenedor, bool paratratamientodatos, DateTime paraFechaInicio, DateTime paraFechaLicencia, bool paraconductor, string parausuariositio, string paraclavesitio, DateTime paraFechaCreacion, string paragrupo, string paracodigolectura, string paranumerointerno, string paraidproveedor, string paranombrecomercial, double PrecioTransmision, DataTable dtcongeladores)
        {
            // Saves one customer with its branches and, when supplied, its freezers in a single
            // transaction. The customer row is updated or inserted first, then the branch rows are
            // deleted and rewritten, then the freezer rows are deleted and rewritten only when a
            // freezer table is passed. A failure in any statement rolls back the earlier ones.
            var conexion = new SqlConnection();
            // Starts as null so the catch block can tell whether a transaction was ever begun; if
            // opening the connection fails, there is nothing to roll back.
            SqlTransaction trans = null;
            // The adapter serves only as a holder for its SelectCommand, which runs every
            // statement with ExecuteNonQuery; Fill is never called.
            var comando = new SqlDataAdapter();

            try
            {
                // The connection string is read by name from the application configuration; a
                // missing globalConexion entry throws here, before any transaction exists.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                conexion.Open();

                trans = conexion.BeginTransaction();

                // Every statement below reuses this one command, so all of them run on the same
                // connection inside the same transaction; a SqlCommand on a connection with an
                // open transaction has to carry that transaction to execute.
                comando.SelectCommand = new SqlCommand();
                comando.SelectCommand.Connection = conexion;
                comando.SelectCommand.Transaction = trans;

                string sql = "";

                // Upsert in one batch: the UPDATE changes the row when IdCliente exists, and the
                // INSERT ... WHERE NOT EXISTS adds it only when it doesn't. Saving an existing id
                // therefore updates it, and saving a new id inserts it, with no separate existence
                // check. conductor appears only in the INSERT, so it is written when the customer
                // is created and left unchanged on later saves.
                sql = string.Format(@"update Clientes
	                                        set Nombres=@nombre,
                                                Telefono=@telefono,
                                                Direccion=@direccion,
                                                Celular=@celular,
                                                Email=@email,
	                                            Estado=@estado,
                                                FechaNacimiento=@fechanacimiento,
                                                IdCiudad=@idciudad,
                                                IdDepartamento=@iddepartamento,
                                                IdTipoTercero=@idtercero,
                                                IdActividadEconomica=@idactividadeconomica,
                                                CxC=@cxc,
                                                Contacto=@contacto,
                                                ListaPrecio=@listaprecio,
                                                Nombre1 = @nombre1,
                                                Nombre2 = @nombre2,
                                                Apellido1=@apellido1,
                                                Apellido2=@apellido2,
                                                DV=@dv,
                                                retefuente=@retefuente,
                                                vendedor=@vendedor,
                                                cupo=@cupo,
                                                diascredito=@diascredito,
                                                tipo=@tipo,
                                                autoretenedor=@autoretenedor,
                                                tratamientodatos=@tratamientodatos,
                                                fechainicio=@fechainicio,
                                                fechalicencia=@fechalicencia,
                                                usuariositio=@usuariositio,
                                                clavesitio=@clavesitio,
                                                fechacreacion=@fechacreacion,
                                                grupo=@grupo,
                                                codigolectura=@codigolectura,
                                                numerointerno=@numerointerno,
                                                idproveedor=@idproveedor,
                                                nombrecomercial=@nombrecomercial,
                                                tipopersona=@tipopersona,
                                                PrecioTransmision=@PrecioTransmision


	                                    where IdCliente=@idcliente;
                               
	                                    insert into Clientes(IdCliente, Nombres, Telefono, Direccion, Celular, Email, Estado, FechaNacimiento, IdCiudad, IdDepartamento, IdTipoTercero, IdActividadEconomica, CxC, Contacto, ListaPrecio, Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, tipo, autoretenedor, tratamientodatos, fechainicio, fechalicencia, conductor, usuariositio, clavesitio, fechacreacion, grupo, codigolectura, numerointerno, idproveedor, nombrecomercial, tipopersona, PrecioTransmision)
	                                    select @idcliente, @nombre, @telefono, @direccion, @celular, @email, @estado, @fechanacimiento, @idciudad, @iddepartamento, @idtercero, @idactividadeconomica, @cxc, @contacto, @listaprecio, @nombre1, @nombre2, @apellido1, @apellido2, @dv, @retefuente, @vendedor, @cupo, @diascredito, @tipo, @autoretenedor, @tratamientodatos, @fechainicio, @fechalicencia, @conductor, @usuariositio, @clavesitio, @fechacreacion, @grupo, @codigolectura, @numerointerno, @idproveedor, @nombrecomercial, @tipopersona, @PrecioTransmision
                                        where NOT EXISTS(select IdCliente from Clientes where  IdCliente=@idcliente);");

                // AddWithValue infers each SQL type from the .NET value: the bool flags go as bit,
                // the DateTime values as datetime, the double values cupo and PrecioTransmision as
                // float, and the strings as nvarchar.
                comando.SelectCommand.Parameters.AddWithValue("idcliente", IdCliente);
                comando.SelectCommand.Parameters.AddWithValue("nombre", Nombres);
                comando.SelectCommand.Parameters.AddWithValue("telefono", Telefono);
                comando.SelectCommand.Parameters.AddWithValue("direccion", Direccion);
                comando.SelectCommand.Parameters.AddWithValue("celular", Celular);
                comando.SelectCommand.Parameters.AddWithValue("email", Email);
                comando.SelectCommand.Parameters.AddWithValue("estado", Estado);
                comando.SelectCommand.Parameters.AddWithValue("fechanacimiento", FechaNacimiento);
                comando.SelectCommand.Parameters.AddWithValue("idciudad", IdCiudad);
                comando.SelectCommand.Parameters.AddWithValue("iddepartamento", IdDepartamento);
                comando.SelectCommand.Parameters.AddWithValue("idtercero", IdTipoDocumento);
                comando.SelectCommand.Parameters.AddWithValue("tipopersona", tipopersona);
                comando.SelectCommand.Parameters.AddWithValue("idactividadeconomica", IdActividadEconomica);
                comando.SelectCommand.Parameters.AddWithValue("cxc", CxC);
                comando.SelectCommand.Parameters.AddWithValue("contacto", Contacto);
                comando.SelectCommand.Parameters.AddWithValue("listaprecio", ListaPrecio);
                comando.SelectCommand.Parameters.AddWithValue("nombre1", Nombre1);
                comando.SelectCommand.Parameters.AddWithValue("nombre2", Nombre2);
                comando.SelectCommand.Parameters.AddWithValue("apellido1", Apellido1);
                comando.SelectCommand.Parameters.AddWithValue("apellido2", Apellido2);
                comando.SelectCommand.Parameters.AddWithValue("dv", DV);
                comando.SelectCommand.Parameters.AddWithValue("retefuente", Retefuente);
                comando.SelectCommand.Parameters.AddWithValue("vendedor", vendedor);
                comando.SelectCommand.Parameters.AddWithValue("cupo", paracupo);
                comando.SelectCommand.Parameters.AddWithValue("diascredito", paraDiasCredito);
                comando.SelectCommand.Parameters.AddWithValue("tipo", paratipo);
                comando.SelectCommand.Parameters.AddWithValue("autoretenedor", paraautoretenedor);
                comando.SelectCommand.Parameters.AddWithValue("tratamientodatos", paratratamientodatos);
                comando.SelectCommand.Parameters.AddWithValue("fechainicio", paraFechaInicio);
                comando.SelectCommand.Parameters.AddWithValue("fechalicencia", paraFechaLicencia);
                comando.SelectCommand.Parameters.AddWithValue("conductor", paraconductor);
                comando.SelectCommand.Parameters.AddWithValue("usuariositio", parausuariositio);
                comando.SelectCommand.Parameters.AddWithValue("clavesitio", paraclavesitio);
                comando.SelectCommand.Parameters.AddWithValue("fechacreacion", paraFechaCreacion);
                comando.SelectCommand.Parameters.AddWithValue("grupo", paragrupo);
                comando.SelectCommand.Parameters.AddWithValue("codigolectura", paracodigolectura);
                comando.SelectCommand.Parameters.AddWithValue("numerointerno", paranumerointerno);
                comando.SelectCommand.Parameters.AddWithValue("idproveedor", paraidproveedor);
                comando.SelectCommand.Parameters.AddWithValue("nombrecomercial", paranombrecomercial);
                comando.SelectCommand.Parameters.AddWithValue("PrecioTransmision", PrecioTransmision);

                comando.SelectCommand.CommandText = sql;
                comando.SelectCommand.ExecuteNonQuery();
                // Parameters.Clear empties the shared command before the next statement, so each
                // statement is sent with only the values it names; without it, the earlier values
                // would stay attached and the names added next would repeat.
                comando.SelectCommand.Parameters.Clear();



                // All existing branches of the customer are deleted unconditionally, so the
                // supplied table is the complete new set: a null dtSucursales leaves the customer
                // with no branches at all, and any branch missing from the table is removed.
                comando.SelectCommand.CommandText = string.Format(@"delete from  Sucursales where  idcliente=@idcliente");
                comando.SelectCommand.Parameters.AddWithValue("idcliente", IdCliente);
                comando.SelectCommand.ExecuteNonQuery();
                comando.SelectCommand.Parameters.Clear();

                if (dtSucursales != null)
                {
                    // Each branch row is inserted under the customer's id. The values are read
                    // from columns named Codigo, Descripcion, telefono, Contacto, Direccion,
                    // IdDepartamento, IdCiudad, Estado and Email, and a table lacking any of them
                    // throws, which rolls back the whole save.
                    for (int i = 0; i < dtSucursales.Rows.Count; i++)
                    {
                        sql = string.Format(@"insert into Sucursales(IdCliente, Codigo, Descripcion, Telefono, Direccion, Contacto, IdDepartamento, IdCiudad, Estado, Email)
                                                values(@idcliente, @codigo, @descripcion, @telefono, @direccion, @contacto, @iddepartamento, @idciudad, @estado, @email)");
                        comando.SelectCommand.Parameters.AddWithValue("idcliente", IdCliente);
                        comando.SelectCommand.Parameters.AddWithValue("codigo", dtSucursales.Rows[i]["Codigo"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("descripcion", dtSucursales.Rows[i]["Descripcion"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("telefono", dtSucursales.Rows[i]["telefono"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("contacto", dtSucursales.Rows[i]["Contacto"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("direccion", dtSucursales.Rows[i]["Direccion"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("iddepartamento", dtSucursales.Rows[i]["IdDepartamento"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("idciudad", dtSucursales.Rows[i]["IdCiudad"].ToString());
                        // An empty Estado cell counts as active, because the empty text is
                        // replaced by True before bool.Parse. True or False in any letter case
                        // parses, and any other text throws FormatException and rolls back the
                        // save.
                        comando.SelectCommand.Parameters.AddWithValue("estado", bool.Parse(dtSucursales.Rows[i]["Estado"].ToString()==""? "True": dtSucursales.Rows[i]["Estado"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("email", dtSucursales.Rows[i]["Email"].ToString());
                        comando.SelectCommand.CommandText = sql;

                        comando.SelectCommand.ExecuteNonQuery();
                        comando.SelectCommand.Parameters.Clear();
                    }
                }



                // Unlike branches, freezers are touched only when a table is passed: null keeps
                // the stored rows as they are, while an empty table deletes them all and inserts
                // none.
                if (dtcongeladores != null)
                {
                    comando.SelectCommand.CommandText = string.Format(@"delete from  clientescongeladores where  nit=@nit");
                    comando.SelectCommand.Parameters.AddWithValue("nit", IdCliente);
                    comando.SelectCommand.ExecuteNonQuery();
                    comando.SelectCommand.Parameters.Clear();

                    for (int i = 0; i < dtcongeladores.Rows.Count; i++)
                    {
                        sql = string.Format(@"insert into clientescongeladores(nit, placa, tipo, tamaño, tipoestablecimiento, clientecompartido, canal, lunes, martes, miercoles, jueves, viernes, sabado)
                                                                             values(@nit, @placa, @tipo, @tamaño, @tipoestablecimiento, @clientecompartido, @canal, @lunes, @martes, @miercoles, @jueves, @viernes, @sabado)");
                        comando.SelectCommand.Parameters.AddWithValue("nit", IdCliente);
                        comando.SelectCommand.Parameters.AddWithValue("placa", dtcongeladores.Rows[i]["placa"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("tipo", dtcongeladores.Rows[i]["tipo"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("tamaño", dtcongeladores.Rows[i]["tamaño"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("tipoestablecimiento", dtcongeladores.Rows[i]["tipoestablecimiento"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("clientecompartido", dtcongeladores.Rows[i]["clientecompartido"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("canal", dtcongeladores.Rows[i]["canal"].ToString());
                        // Each weekday flag defaults to False when its cell is empty, the opposite
                        // of the branch Estado default; otherwise it has to parse as a boolean.
                        // One row is inserted for every row in the table, exactly as given.
                        comando.SelectCommand.Parameters.AddWithValue("lunes", bool.Parse(dtcongeladores.Rows[i]["lunes"].ToString()==""? "False" : dtcongeladores.Rows[i]["lunes"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("martes", bool.Parse(dtcongeladores.Rows[i]["martes"].ToString()==""?"False": dtcongeladores.Rows[i]["martes"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("miercoles", bool.Parse(dtcongeladores.Rows[i]["miercoles"].ToString()==""?"False": dtcongeladores.Rows[i]["miercoles"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("jueves", bool.Parse(dtcongeladores.Rows[i]["jueves"].ToString()==""?"False": dtcongeladores.Rows[i]["jueves"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("viernes", bool.Parse(dtcongeladores.Rows[i]["viernes"].ToString()==""?"False": dtcongeladores.Rows[i]["viernes"].ToString()));
                        comando.SelectCommand.Parameters.AddWithValue("sabado", bool.Parse(dtcongeladores.Rows[i]["sabado"].ToString()==""?"False": dtcongeladores.Rows[i]["sabado"].ToString()));
                        comando.SelectCommand.CommandText = sql;

                        comando.SelectCommand.ExecuteNonQuery();
                        comando.SelectCommand.Parameters.Clear();
                    }
                }

                // Commit is reached only after every statement above has succeeded; an exception
                // anywhere skips it and lands in the rollback below.
                trans.Commit();
            }
            catch (Exception Ex)
            {
                // trans is non-null only once BeginTransaction has returned, so a failure while
                // opening the connection skips the rollback; the rethrow follows the pattern used
                // across the class.
                if (trans != null) trans.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Close is called only on an open connection. The connection, adapter and
                // transaction are then disposed whether the save committed, rolled back or never
                // started.
                if (conexion.State == System.Data.ConnectionState.Open) conexion.Close();
                conexion.Dispose();
                comando.Dispose();
                if (trans != null) trans.Dispose();
            }
        }


        /// <summary>
        /// Metodo encargado generar el id de la sucursal
        /// </summary>
        /// <param name="Numero"></param>
        /// <param name="longitud"></param>
        /// <returns></returns>
        private static string GenerarID(string Numero, int longitud)
        {
            // Builds an id from the given number, an underscore and the first longitud hex digits
            // of a new GUID in N format (32 digits, no hyphens): Numero 900 with longitud 6 yields
            // 900_ followed by six random hex digits. A longitud above 32 or below 0 makes
            // Substring throw ArgumentOutOfRangeException.
            var Id = Numero + "_" + System.Guid.NewGuid().ToString("N").Substring(0, longitud);
            // When the candidate already exists as an ID in Sucursales, the method calls itself
            // with a fresh GUID, repeating until an unused id appears. Each attempt costs one
            // database query, and the recursion goes one level deeper per collision.
            if (ValidaExisteID(Id)) return GenerarID(Numero, longitud);
            return Id;
        }

        /// <summary>
        /// Metodo encargado de validar si el ID de la sucursal existe
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private static bool ValidaExisteID(string ID)
        {
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();

            try
            {
                string Bd = ConfigurationManager.AppSettings["bdAdmitivo"];
                // True when Sucursales already holds a row with exactly this ID, and false
                // otherwise; only the existence of a row is checked.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select ID from Sucursales where ID=@id "), new SqlParameter("id", ID));

                if (dtbClientes.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes = null;
                dtbClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para importar los clientes desde excel
        /// </summary>
        public static bool ImportarClientes(string RutaArchivoExcel)
        {
            // Creates or refreshes customers from a spreadsheet in one transaction. Each row with
            // a non-blank IdCliente is upserted with the same UPDATE-then-INSERT batch as Guardar,
            // taking contact fields from the sheet and fixed values for the rest. Returns false
            // when the sheet has no rows and true after committing; on the first failing row it
            // throws and rolls back every row.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var conexion = new SqlConnection();
            var comando = new SqlDataAdapter();
            SqlTransaction trans = null;
            DataTable dtbClientes = new DataTable();

            try
            {

                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                // The transaction begins before the file is read. When the sheet is empty, the
                // method returns false without committing, and closing the connection in finally
                // rolls back the pending transaction.
                trans = conexion.BeginTransaction();
                
                // The sheet must supply columns named IdCliente, Nombres, Telefono, Direccion,
                // Celular and email (or 'E mail'); a missing one throws at the first row that
                // reads it.
                dtbClientes = General.leerExcelDataReader(RutaArchivoExcel);

                if (dtbClientes.Rows.Count == 0) return false;

                comando.SelectCommand = new SqlCommand("", conexion, trans);
                string sql = "";

                string paraIdCliente = "";

                // A header written as 'E mail' is renamed to Email. The later lookup of "email"
                // still finds it, because DataTable column names are matched without regard to
                // case when no exact match exists.
                if (dtbClientes.Columns.Contains("E mail")) dtbClientes.Columns["E mail"].ColumnName = "Email";

                for (int i = 0; i < dtbClientes.Rows.Count; i++)
                {
                    // Trim removes leading and trailing whitespace, and .NET counts the no-break
                    // space U+00A0 as whitespace, so one at either end is stripped here; rows
                    // whose id is empty after trimming are skipped without an error.
                    paraIdCliente = dtbClientes.Rows[i]["IdCliente"].ToString().Trim();

                    if (paraIdCliente.Trim() == "")
                        continue;

                    // A no-break space left inside the id stops the import. An id typed as 900,
                    // then U+00A0, then 123 throws this message, and the catch rolls back every
                    // row written so far; a no-break space only at an end never reaches this test.
                    if (paraIdCliente.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception($"El cliente {paraIdCliente} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución");                                                
                    }

                        // Existing customers get only Nombres, Telefono, Direccion, Celular,
                        // Email, Estado, FechaNacimiento, IdCiudad and IdDepartamento overwritten,
                        // and every other column keeps its stored value. New customers are
                        // inserted with the full column list, most of it filled with the fixed
                        // defaults set below.
                        sql = string.Format(@"update Clientes
	                                        set Nombres=@nombre,
                                                Telefono=@telefono,
                                                Direccion=@direccion,
                                                Celular=@celular,
                                                Email=@email,
	                                            Estado=@estado,
                                                FechaNacimiento=@fechanacimiento,
                                                IdCiudad=@idciudad,
                                                IdDepartamento=@iddepartamento                                                                                                                        
                                           

	                                    where IdCliente=@idcliente;
                               
	                                    insert into Clientes(IdCliente, Nombres, Telefono, Direccion, Celular, Email, Estado, FechaNacimiento, IdCiudad, IdDepartamento, IdTipoTercero, IdActividadEconomica, CxC, Contacto, ListaPrecio, Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, tipo, autoretenedor, tratamientodatos, fechainicio, fechalicencia, conductor, usuariositio, clavesitio, fechacreacion)
	                                    select @idcliente, @nombre, @telefono, @direccion, @celular, @email, @estado, @fechanacimiento, @idciudad, @iddepartamento, @idtercero, @idactividadeconomica, @cxc, @contacto, @listaprecio, @nombre1, @nombre2, @apellido1, @apellido2, @dv, @retefuente, @vendedor, @cupo, @diascredito, @tipo, @autoretenedor, @tratamientodatos, @fechainicio, @fechalicencia, @conductor, @usuariositio, @clavesitio, @fechacreacion 
                                        where NOT EXISTS(select IdCliente from Clientes where  IdCliente=@idcliente);");

                        comando.SelectCommand.Parameters.AddWithValue("idcliente", paraIdCliente);
                        comando.SelectCommand.Parameters.AddWithValue("nombre", dtbClientes.Rows[i]["Nombres"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("telefono", dtbClientes.Rows[i]["Telefono"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("direccion", dtbClientes.Rows[i]["Direccion"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("celular", dtbClientes.Rows[i]["Celular"].ToString());
                        comando.SelectCommand.Parameters.AddWithValue("email", dtbClientes.Rows[i]["email"].ToString());
                        // Every imported customer is marked active. FechaNacimiento, fechainicio,
                        // fechalicencia and fechacreacion all take the moment of import, so
                        // re-importing an existing customer also overwrites its FechaNacimiento
                        // with that time.
                        comando.SelectCommand.Parameters.AddWithValue("estado", true);
                        comando.SelectCommand.Parameters.AddWithValue("fechanacimiento", DateTime.Now);
                        // City, department and tercero type take the same fixed codes for every
                        // row, and these replace the stored city and department of existing
                        // customers.
                        comando.SelectCommand.Parameters.AddWithValue("idciudad", "001");
                        comando.SelectCommand.Parameters.AddWithValue("iddepartamento", "05");
                        comando.SelectCommand.Parameters.AddWithValue("idtercero", "13");
                        comando.SelectCommand.Parameters.AddWithValue("idactividadeconomica", "");
                        comando.SelectCommand.Parameters.AddWithValue("cxc", "");
                        comando.SelectCommand.Parameters.AddWithValue("contacto", "");
                        comando.SelectCommand.Parameters.AddWithValue("listaprecio", "1");
                        comando.SelectCommand.Parameters.AddWithValue("nombre1", "");
                        comando.SelectCommand.Parameters.AddWithValue("nombre2", "");
                        comando.SelectCommand.Parameters.AddWithValue("apellido1", "");
                        comando.SelectCommand.Parameters.AddWithValue("apellido2", "");
                        comando.SelectCommand.Parameters.AddWithValue("dv", "");
                        // These flags and amounts are passed as strings such as "0" and "1", and
                        // SQL Server converts them to each column's type when the row is inserted.
                        comando.SelectCommand.Parameters.AddWithValue("retefuente", "0");
                        comando.SelectCommand.Parameters.AddWithValue("vendedor", "");
                        comando.SelectCommand.Parameters.AddWithValue("cupo", "0");
                        comando.SelectCommand.Parameters.AddWithValue("diascredito", "0");
                        comando.SelectCommand.Parameters.AddWithValue("tipo", "");
                        comando.SelectCommand.Parameters.AddWithValue("autoretenedor", "0");
                        comando.SelectCommand.Parameters.AddWithValue("tratamientodatos", "0");
                        comando.SelectCommand.Parameters.AddWithValue("fechainicio", DateTime.Now);
                        comando.SelectCommand.Parameters.AddWithValue("fechalicencia", DateTime.Now);
                        comando.SelectCommand.Parameters.AddWithValue("conductor", "");
                        comando.SelectCommand.Parameters.AddWithValue("usuariositio", "");
                        comando.SelectCommand.Parameters.AddWithValue("clavesitio", "");
                        comando.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                        comando.SelectCommand.CommandText = sql;

                        comando.SelectCommand.ExecuteNonQuery();
                        comando.SelectCommand.Parameters.Clear();
                    }
                    // Commit is reached only after every row has run, so the import is all or
                    // nothing.
                    trans.Commit();
                    return true;
                }
            catch (Exception Ex)
            {
                if (trans != null) trans.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                if (conexion.State == System.Data.ConnectionState.Open) conexion.Close();

                conexion.Dispose();
                comando.Dispose();
                dtbClientes.Dispose();
                objClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para realizar la importacion del archivo excel de las CxC iniciales
        /// </summary>
        /// <param name="RutaArchivoExcel"></param>
        /// <returns></returns>
        public static bool ImportarCxC(string RutaArchivoExcel)
        {
            // Loads opening receivables from a spreadsheet into CxC, inserting one row per sheet
            // row inside a single transaction. Returns false for an empty sheet and true after
            // committing, and rolls back every row on the first failure. There is no existence
            // check, so importing the same file twice inserts every invoice twice.
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var conexion = new SqlConnection();
            var comando = new SqlDataAdapter();
            SqlTransaction trans = null;
            DataTable dtbCxC = new DataTable();
            try
            {
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                trans = conexion.BeginTransaction();

                // The file is read with General.leerExcel, a different reader from the one
                // ImportarClientes uses. The sheet must have Numero, Nit, Anulado, Fecha,
                // Vencimiento, SaldoInicial, Debitos and Creditos columns.
                dtbCxC = General.leerExcel(RutaArchivoExcel);

                if (dtbCxC.Rows.Count == 0) return false;

                comando.SelectCommand = new SqlCommand("", conexion, trans);

                string sql = "";

                for (int i = 0; i < dtbCxC.Rows.Count; i++)
                {
                    sql = string.Format(@" insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                         select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, @debitos, @creditos   ");

                    comando.SelectCommand.Parameters.AddWithValue("numero", dtbCxC.Rows[i]["Numero"].ToString());
                    // Mes is the same fixed value for every row and is not derived from the row's
                    // Fecha.
                    comando.SelectCommand.Parameters.AddWithValue("mes", "201303");
                    comando.SelectCommand.Parameters.AddWithValue("nit", dtbCxC.Rows[i]["Nit"].ToString());
                    // Each cell is converted in .NET before the insert. Anulado has to read True
                    // or False, so 1 or 0 fails bool.Parse. Dates and amounts are parsed with the
                    // current culture, so a sheet using another date order or decimal separator
                    // either fails or is read differently. Any parse failure aborts and rolls back
                    // the whole import.
                    comando.SelectCommand.Parameters.AddWithValue("anulado", bool.Parse(dtbCxC.Rows[i]["Anulado"].ToString()));
                    comando.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Parse(dtbCxC.Rows[i]["Fecha"].ToString()));
                    comando.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Parse(dtbCxC.Rows[i]["Vencimiento"].ToString()));
                    comando.SelectCommand.Parameters.AddWithValue("saldoinicial", decimal.Parse(dtbCxC.Rows[i]["SaldoInicial"].ToString()));
                    comando.SelectCommand.Parameters.AddWithValue("debitos", decimal.Parse(dtbCxC.Rows[i]["Debitos"].ToString()));
                    comando.SelectCommand.Parameters.AddWithValue("creditos", decimal.Parse(dtbCxC.Rows[i]["Creditos"].ToString()));
                    comando.SelectCommand.CommandText = sql;

                    comando.SelectCommand.ExecuteNonQuery();
                    comando.SelectCommand.Parameters.Clear();
                }

                // Rows stored this way feed the SaldoInicial - Creditos + Debitos formula used by
                // the balance queries above: a row with SaldoInicial 500, Debitos 0 and Creditos
                // 200 shows there with a balance of 300.
                trans.Commit();
                return true;
            }
            catch (Exception Ex)
            {
                if (trans != null) trans.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                if (conexion.State == System.Data.ConnectionState.Open) conexion.Close();

                conexion.Dispose();
                comando.Dispose();
                dtbCxC.Dispose();
                objClientes.Dispose();
            }
        }

        /// <summary>
        /// Metodo para seleccionar la huella
        /// </summary>
        /// <param name="idcliente"></param>
        /// <param name="idestudiante"></param>
        /// <returns></returns>
        public static byte[] SeleccionarHuella(string idcliente, string idestudiante)
        {
            var objClientes = new SELRAZO.AccesoDatos.clsAccesoDatos();
            var dtbClientes = new DataTable();
            try
            {
                // Reads the fingerprint bytes for one customer and student pair.
                dtbClientes = objClientes.EjecutarQry(string.Format(@"select huellas
                                                from clientesestudiantes
                                                where idcliente=@idcliente  and idestudiante=@idestudiante  "),
                                                          new SqlParameter("idcliente", idcliente),
                                                          new SqlParameter("idestudiante", idestudiante));

                if (dtbClientes.Rows.Count > 0)
                {
                    // DBNull.ToString gives an empty string, so a NULL huellas returns null just
                    // like a missing row. A stored value reads as the text System.Byte[], which is
                    // not empty, so it goes on to the cast.
                    if (!string.IsNullOrEmpty(dtbClientes.Rows[0]["huellas"].ToString()))
                    {
                        // The cast expects the column as byte[], which is how SqlClient returns
                        // binary columns; a zero-length stored value comes back as an empty array,
                        // not null.
                        return (byte[])dtbClientes.Rows[0]["huellas"];
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                objClientes.Dispose();
                dtbClientes.Dispose();
            }
        }


        /// <summary>
        /// Metodo que permite guardar la huella de un estudiante
        /// </summary>
        /// <param name="idcliente"></param>
        /// <param name="idestudiante"></param>
        /// <param name="streamHuella"></param>
        public static void GuardarEstudiantesHuellas(string idcliente, string idestudiante, byte[] streamHuella)
        {
            var objventas = new AccesoDatos.clsAccesoDatos();
            try
            {
                string sql = "";

                // Upsert for one customer and student pair: an existing row gets only its huellas
                // replaced and keeps its fechacreacion, while a missing pair is inserted with the
                // current time as fechacreacion. Both statements travel in one batch through
                // EjecutarQry.
                sql = string.Format(@" update clientesestudiantes
	                                    set  huellas=@huellas 
                                           
	                                where idcliente=@idcliente   and idestudiante=@idestudiante  ; 
                                
	                                insert into clientesestudiantes(idcliente, idestudiante, fechacreacion, huellas)
	                                select @idcliente,  @idestudiante,  @fechacreacion, @huellas 
                                    where NOT EXISTS(select idcliente from clientesestudiantes where idcliente=@idcliente    and idestudiante=@idestudiante );");

                objventas.EjecutarQry(sql,
                                            new SqlParameter("idcliente", idcliente),
                                            new SqlParameter("idestudiante", idestudiante),
                                            new SqlParameter("huellas", streamHuella),
                                            new SqlParameter("fechacreacion", DateTime.Now));
            }

            catch (Exception Ex)
            {
                // Unlike the rest of the class, this catch puts the original stack trace, not its
                // message, into the new exception's message, so callers reading Message see stack
                // text.
                throw new Exception(Ex.StackTrace, Ex.InnerException);
            }
            finally
            {
                objventas.Dispose();
            }
        }



        /// <summary>
        /// Metodo que permite eliminar un estudiante de un cliente
        /// </summary>
        /// <param name="idcliente"></param>
        /// <param name="idestudiante"></param>
        public static void EliminarEstudiantesHuellas(string idcliente, string idestudiante)
        {
            var objventas = new AccesoDatos.clsAccesoDatos();
            try
            {
                string sql = "";

                // Deletes the link between a customer and a student, fingerprint included. UPPER
                // on both sides makes the student id match regardless of letter case, while
                // idcliente is compared as given. When no row matches, nothing is deleted and no
                // error is raised.
                sql = string.Format(@" delete from  clientesestudiantes 
	                                           where idcliente=@idcliente and UPPER(idestudiante) = UPPER(@idestudiante); ");

                objventas.EjecutarQry(sql,
                                            new SqlParameter("idcliente", idcliente),
                                            new SqlParameter("idestudiante", idestudiante));
            }

            catch (Exception Ex)
            {
                // As in GuardarEstudiantesHuellas, the rethrown exception carries the stack trace
                // as its message.
                throw new Exception(Ex.StackTrace, Ex.InnerException);
            }
            finally
            {
                objventas.Dispose();
            }
        }
    }
}
