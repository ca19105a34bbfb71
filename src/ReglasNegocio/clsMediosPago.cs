/*
 * Reads and saves payment-method rows in the MediosPago table, keyed by Codigo. Most methods
 * create a clsAccesoDatos, run one parameterized statement through EjecutarQry, and return either
 * the table or a flag read from its first row. muevebancos instead borrows the caller's
 * SqlDataAdapter, so its lookup runs on whatever connection the caller has set on that adapter.
 * Flags are turned into bool by mapping an empty value to false before bool.Parse. The first,
 * last, next and previous reads order by Codigo, letting a form walk the records by passing back
 * the code it is showing.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsMediosPago
    {
        /// <summary>
        /// Returns true when at least one MediosPago row has this Codigo, and false when none does.
        /// </summary>
        public static bool ExisteMediospago(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttEliminar = new DataTable();
            try
            {
                dttEliminar = ObjetoAD.EjecutarQry(string.Format(@"SELECT Codigo 
                                                             FROM MediosPago
                                                             WHERE Codigo=@codigo "), new SqlParameter("codigo", Codigo));
                if (dttEliminar.Rows.Count > 0) return true;else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttEliminar.Dispose();
            }
        }

        /// <summary>
        /// Reads the validapagoqr flag for one payment method. A missing code returns false, as
        /// does a null column, whose text is empty. Any other text must parse as a boolean such as
        /// "True" or "False"; otherwise bool.Parse throws and the catch rewraps the error.
        /// </summary>
        public static bool validapagoqr(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttvalidapagoqr = new DataTable();
            try
            {
                dttvalidapagoqr = ObjetoAD.EjecutarQry(string.Format(@"select validapagoqr 
                                                             from MediosPago
                                                             where Codigo=@codigo "), new SqlParameter("codigo", Codigo));


                if (dttvalidapagoqr.Rows.Count > 0) return bool.Parse(dttvalidapagoqr.Rows[0]["validapagoqr"].ToString() == "" ? "False" : dttvalidapagoqr.Rows[0]["validapagoqr"].ToString()); else return false;
            }
            catch (Exception ex)
            {
                // Only the message and inner exception are kept in the new exception; the caught
                // exception object itself is not attached.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttvalidapagoqr.Dispose();
            }
        }

        /// <summary>
        /// Uses the same lookup and parsing as validapagoqr, applied to the validasaldoconsumo
        /// column: no row or an empty value gives false.
        /// </summary>
        public static bool validasaldoconsumo(string Codigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttvalidasaldoconsumo = new DataTable();
            try
            {
                dttvalidasaldoconsumo = ObjetoAD.EjecutarQry(string.Format(@"select validasaldoconsumo 
                                                             from MediosPago
                                                             where Codigo=@codigo "), new SqlParameter("codigo", Codigo));
                if (dttvalidasaldoconsumo.Rows.Count > 0) return bool.Parse(dttvalidasaldoconsumo.Rows[0]["validasaldoconsumo"].ToString() == "" ? "False" : dttvalidasaldoconsumo.Rows[0]["validasaldoconsumo"].ToString()); else return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttvalidasaldoconsumo.Dispose();
            }
        }

        /// <summary>
        /// Returns every column of every payment method, with no filter and no ORDER BY.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarRegistrosALL = new DataTable();
            try
            {
                dttSeleccionarRegistrosALL = ObjetoAD.EjecutarQry(string.Format(@"select * 
                                                             from MediosPago"));
                return dttSeleccionarRegistrosALL;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarRegistrosALL.Dispose();
            }
        }


        /// <summary>
        /// Returns all columns for one Codigo. The code is passed as given, without the
        /// null-to-empty mapping that clsManoObras and clsMonedas use.
        /// </summary>
        public static DataTable Seleccionar(string paraCodigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarRegistro = new DataTable();
            try
            {
                dttSeleccionarRegistro = ObjetoAD.EjecutarQry(string.Format(@"select *
                                                             from MediosPago where Codigo=@codigo"), new SqlParameter("codigo", paraCodigo));
                return dttSeleccionarRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarRegistro.Dispose();
            }
        }
        /// <summary>
        /// Numbers the payment methods by codigo and keeps rows 1 to 10, so only the descriptions
        /// of the ten lowest codes come back. With 4 methods all 4 are returned; with 25, only the
        /// descriptions for the first ten codes are returned.
        /// </summary>
        public static DataTable ConsultarMediosPagos()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttRegistros = new DataTable();
            try
            {
                dttRegistros = ObjetoAD.EjecutarQry(string.Format(@"SELECT descripcion 
                                                                FROM (
                                                                    SELECT 
                                                                        ROW_NUMBER() OVER (ORDER BY codigo) AS fila,
                                                                        *
                                                                    FROM mediospago
                                                                ) AS subquery
                                                                WHERE fila <= 10"));
                return dttRegistros;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttRegistros.Dispose();
            }
        }


        /// <summary>
        /// Returns the lowest Codigo in the table as one row, or an empty table when MediosPago has
        /// no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarPrimerRegistro = new DataTable();
            try
            {
                dttSeleccionarPrimerRegistro = ObjetoAD.EjecutarQry(string.Format(@"select TOP 1 * from MediosPago order by Codigo"));
                return dttSeleccionarPrimerRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarPrimerRegistro.Dispose();
            }
        }

        /// <summary>
        /// Finds the highest Codigo by sorting descending and taking the top row.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarUltimoRegistro = new DataTable();
            try
            {
                dttSeleccionarUltimoRegistro = ObjetoAD.EjecutarQry(string.Format(@"select TOP 1 * from MediosPago order by Codigo desc"));
                return dttSeleccionarUltimoRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarUltimoRegistro.Dispose();
            }
        }

        /// <summary>
        /// Ordering by Codigo makes this the nearest higher code; an empty table means there is
        /// none.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string paraCodigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarSiguienteRegistro = new DataTable();
            try
            {
                dttSeleccionarSiguienteRegistro = ObjetoAD.EjecutarQry(string.Format(@"select TOP 1 * from MediosPago where Codigo >  @codigo order by Codigo"), new SqlParameter("codigo", paraCodigo));
                return dttSeleccionarSiguienteRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarSiguienteRegistro.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro: codes below the given one are sorted descending,
        /// so the top row is the nearest lower code. An empty table means the given code is already
        /// the lowest.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string paraCodigo)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            DataTable dttSeleccionarAnteriorRegistro = new DataTable();
            try
            {
                dttSeleccionarAnteriorRegistro = ObjetoAD.EjecutarQry(string.Format(@"select TOP 1 * from MediosPago where Codigo < @codigo order by Codigo desc"), new SqlParameter("codigo", paraCodigo));
                return dttSeleccionarAnteriorRegistro;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
                dttSeleccionarAnteriorRegistro.Dispose();
            }
        }

        /// <summary>
        /// Reads the muevebancos flag through the caller's adapter, so the query shares the
        /// caller's connection and any transaction attached to its SelectCommand, which must
        /// already exist. The adapter's CommandText is overwritten, so a caller must set its own
        /// text again before reusing the adapter for another query.
        /// </summary>
        public static bool muevebancos(string paramediopago, SqlDataAdapter parasqladapt)
        {
            DataTable dttDatos = new DataTable();
            try
            {
                //Tomar el valor del campo muevebancos------------------------------------------------------------------------------------------------------
                parasqladapt.SelectCommand.CommandText = string.Format(@"select muevebancos
                                                                       from MediosPago
                                                                       where codigo=@codigo");
                // codigo is added to the shared command's parameter list here and removed right
                // after Fill, so later commands on the same adapter do not carry a stray codigo
                // parameter.
                parasqladapt.SelectCommand.Parameters.AddWithValue("codigo", paramediopago);
                parasqladapt.Fill(dttDatos);
                parasqladapt.SelectCommand.Parameters.Clear();
                // A missing payment method counts as not moving banks, and an empty value is also
                // read as false, as in validapagoqr.
                if (dttDatos.Rows.Count == 0) return false;
                return bool.Parse(dttDatos.Rows[0]["muevebancos"].ToString() == "" ? "False" : dttDatos.Rows[0]["muevebancos"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dttDatos.Dispose();
            }
        }

        /// <summary>
        /// Upserts in one batch. The update changes the row whose Codigo matches, and the insert
        /// adds a row only when no such Codigo exists, so only one of the two statements has an
        /// effect. For example, for a new code "EF" the update touches zero rows and the insert
        /// adds it; saving "EF" again updates that row and the insert selects nothing. Unlike
        /// clsMonedas, the caller supplies the code and it is stored as given.
        /// </summary>
        public static void Guardar(string pCodigo, string pDescripcion, float pComision, Boolean paraEstado, float pRetencion, bool pGeneraCxC, string pCuenta, bool pmuevebancos, string parabanco,bool pvisiblepos, bool pvalidapagoqr, bool pvalidasaldoconsumo, bool pbono)
        {
            clsAccesoDatos ObjetoAD = new clsAccesoDatos();
            try
            {
                // parabanco is stored in the idbanco column. The bool arguments are sent as
                // parameters for the flag columns that validapagoqr, validasaldoconsumo and
                // muevebancos read back.
                ObjetoAD.EjecutarQry(string.Format(@"update MediosPago
	                                    set Descripcion=@descripcion,
                                            Comision=@comision,
                                            Estado=@estado,
                                            Retencion=@retencion,
                                            GeneraCxC=@generacxc,
                                            Cuenta=@cuenta,
                                            muevebancos=@muevebancos,
                                            idbanco=@idbanco,
                                            visiblepos=@visiblepos,
                                            validapagoqr=@validapagoqr,
                                            validasaldoconsumo=@validasaldoconsumo,
                                            bono=@bono

	                                where Codigo=@codigo;
                                    
	                                insert into MediosPago(Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, Cuenta, muevebancos, idbanco, visiblepos, validapagoqr, validasaldoconsumo, bono)
	                                select @codigo, @descripcion, @comision, @estado, @retencion, @generacxc, @cuenta, @muevebancos, @idbanco, @visiblepos, @validapagoqr, @validasaldoconsumo, @bono
                                    where NOT EXISTS(select Codigo from MediosPago where Codigo=@codigo);"), new SqlParameter("codigo", pCodigo), new SqlParameter("descripcion", pDescripcion), new SqlParameter("comision", pComision), new SqlParameter("estado", paraEstado), new SqlParameter("retencion", pRetencion), new SqlParameter("generacxc", pGeneraCxC), new SqlParameter("cuenta", pCuenta), new SqlParameter("muevebancos", pmuevebancos), new SqlParameter("idbanco", parabanco), new SqlParameter("visiblepos", pvisiblepos), new SqlParameter("validapagoqr", pvalidapagoqr), new SqlParameter("validasaldoconsumo", pvalidasaldoconsumo), new SqlParameter("bono", pbono));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjetoAD = null;
            }
        }
    }
}
