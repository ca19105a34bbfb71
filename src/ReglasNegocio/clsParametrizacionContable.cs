/*
 * Stores accounting settings as Definicion/Descripcion/Valor rows in ContabilidadParametrizacion
 * and reads them back. Lookups run through clsAccesoDatos, except the SeleccionarValor overload
 * that uses a caller's SqlDataAdapter and its connection. Guardar upserts by Definicion.
 * SeleccionarValor returns the stored value as text and collapses both a missing definition and a
 * NULL value to an empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    public class clsParametrizacionContable
    {
        //*************************************************************
        //  Metodo para verificar si el codigo de la configuración ya existe 
        //*************************************************************
        public static bool ExisteConfiguracion(string Codigo)
        {

            // Matches Definicion exactly, while SeleccionarValor trims the stored definicion. A
            // row stored as " CAJA" is therefore found by SeleccionarValor("CAJA") but not by
            // ExisteConfiguracion("CAJA"). A null Codigo is sent as "".
            DataTable dtDatos = new DataTable();
            clsAccesoDatos objRegla = new clsAccesoDatos();

            try
            {
                dtDatos = objRegla.EjecutarQry(String.Format(@"select Definicion 
                                                            from  ContabilidadParametrizacion
                                                            where Definicion=@definicion    "),
                                                            new SqlParameter("definicion", Codigo ?? ""));

                if (dtDatos.Rows.Count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {

                objRegla.Dispose();
                dtDatos.Dispose();
            }
           
        }

        //*************************************************************
        //  Seleccionar registros
        //************************************************************* 
        public static DataTable Seleccionar()
        {
            // Returns all settings with every column, unordered.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select *
                                                             from  ContabilidadParametrizacion"));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar registros
        //*************************************************************
        public static DataTable Seleccionar(string Codigo)
        {
            // Returns the full row or rows for one exact Definicion, without the trimming that
            // SeleccionarValor applies to the stored column.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select *
                                                            from  ContabilidadParametrizacion
                                                            where Definicion=@definicion   "),
                                                            new SqlParameter("definicion", Codigo ?? ""));
                return dtDatos;

            }
            catch (Exception err)
            {

                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        //*************************************************************
        //  Seleccionar Valor
        //*************************************************************
        public static string SeleccionarValor(string paraconfiguracion)
        {
            // ISNULL maps a NULL valor to '', and the empty-table branch also returns "", so ""
            // means either that no such definition exists or that no value is stored. If several
            // rows match after trimming, only the first is read. The argument itself is not
            // trimmed.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = objReglas.EjecutarQry(String.Format(@"select ISNULL(valor,'') AS valor
                                                             from ContabilidadParametrizacion
                                                             where ltrim(rtrim(definicion))=@definicion   "),
                                                            new SqlParameter("definicion", paraconfiguracion));
                if (dtDatos.Rows.Count == 0)
                    return "";

                return dtDatos.Rows[0]["valor"].ToString();

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
                dtDatos.Dispose();
            }

        }

        public static string SeleccionarValor(string paraconfiguracion, SqlDataAdapter sqlAdapt)
        {
            // Runs the same lookup on the caller's adapter, so it uses the connection the caller
            // already opened. The adapter remains the caller's and is not disposed here.
            DataTable dtDatos = new DataTable();
            try
            {
                string sql = String.Format(@"select ISNULL(valor,'') AS valor
                                                             from  ContabilidadParametrizacion
                                                             where ltrim(rtrim(definicion))=@definicion   ");

                sqlAdapt.SelectCommand.CommandText = sql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("definicion", paraconfiguracion);
                sqlAdapt.Fill(dtDatos);
                // Clearing after Fill leaves the shared command without the definicion parameter,
                // so the caller's next query on it starts with an empty collection.
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtDatos.Rows.Count == 0)
                    return "";

                return dtDatos.Rows[0]["valor"].ToString();

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                dtDatos.Dispose();
            }


        }

        //*************************************************************
        //  Guardar Registros
        //*************************************************************
        public static bool Guardar(string Definicion, string Descripcion, string Valor)
        {
            // Upserts by Definicion in one batch. The update changes Descripcion and Valor of any
            // matching row, and the insert adds a row only when none with that definicion exists.
            // Saving a definition that already exists therefore overwrites both fields.
            clsAccesoDatos objReglas = new clsAccesoDatos();
            try
            {
                string strSQL = "";

                strSQL = String.Format(@" update ContabilidadParametrizacion
	                                    set Descripcion=@descripcion,
                                            Valor=@valor
	                                where Definicion=@definicion ;
                                 
	                                insert into ContabilidadParametrizacion(Definicion, Descripcion, Valor)
	                                select  @definicion, @descripcion, @valor 
                                    where NOT EXISTS(select definicion from ContabilidadParametrizacion where definicion=@definicion );");

                objReglas.EjecutarQry(strSQL,
                                     new SqlParameter("definicion", Definicion),
                                     new SqlParameter("descripcion", Descripcion),
                                     new SqlParameter("valor", Valor));
                // Returns true whenever the batch finishes, whether it updated or inserted; errors
                // come out only as exceptions.
                return true;


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                objReglas.Dispose();
            }
        }

    }
}
