/*
 * Reads and updates product rows of the Referencias table for invoicing, point-of-sale and
 * purchase lookups. Each static method creates its own clsAccesoDatos, runs one or more
 * parameterized statements through EjecutarQry, and disposes the accessor and the DataTable in
 * finally, which runs even after a return. Most lookups accept either an IdReferencia or a barcode
 * by UNION ALL of a direct match and a Codigobarras join. Purchase lookups derive PrecioInicial
 * from the latest compras or Entradas line and fall back to r.Costo. Only
 * SeleccionarReferenciasGruposOrden chains statements: it reads the group's highest order, numbers
 * the unordered rows after it, then reads the group back.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {

        /// <summary>
        /// Returns the referencia text for one IdReferencia, with a NULL name mapped to an empty
        /// string by ISNULL. An unknown id is treated as an error rather than an empty result,
        /// which is how this differs from SeleccionarNombreImpresora and SeleccionarBodega.
        /// </summary>
        public static string SeleccionarNombre(string paraIdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select ISNULL(referencia,'') AS referencia
                                                             from  referencias
                                                             where IdReferencia=@IdReferencia  ")
                    , new SqlParameter("IdReferencia", paraIdReferencia));

                // Zero rows means the id is absent from Referencias. The message built here
                // reaches the caller unchanged, because the catch below rebuilds the exception
                // with the same Message.
                if (dt.Rows.Count == 0)
                    throw new Exception(string.Format("La referencia {0} no se encuentra registrada en el maestro!", paraIdReferencia));

                // Only the first row is read. The filter is an equality on IdReferencia, so a
                // second row could only come from a duplicated id.
                return dt.Rows[0]["referencia"].ToString();
            }
            catch (Exception ex)
            {
                // Every method in this class rewraps failures this way: a new Exception carries
                // the caught Message and the caught exception's InnerException, not the caught
                // exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on both the return path and the throw path, so the accessor is released
                // either way.
                myData.Dispose();
                dt.Dispose();
            }
        }     

        /// <summary>
        /// Same pattern as SeleccionarNombre, but for the unit column. A NULL idunidad comes back
        /// as "", and an unknown id raises the "no se encuentra registrada" exception.
        /// </summary>
        public static string SeleccionarIdUnidad(string paraIdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select ISNULL(idunidad,'') AS idunidad
                                                             from  referencias
                                                             where IdReferencia=@IdReferencia  ")
                    , new SqlParameter("IdReferencia", paraIdReferencia));

                if (dt.Rows.Count == 0)
                    throw new Exception(string.Format("La referencia {0} no se encuentra registrada en el maestro!", paraIdReferencia));

                return dt.Rows[0]["idunidad"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Returns nombreimpresora for the id, or "" when no row matches. A null id is sent as "",
        /// so the parameter always carries a value. The column has no ISNULL, but a database NULL
        /// still yields "", because DBNull.Value.ToString() returns an empty string.
        /// </summary>
        public static string SeleccionarNombreImpresora(string pIdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select  nombreimpresora
                                                             from Referencias
                                                             where IdReferencia =@IdReferencia  "), new SqlParameter("IdReferencia", pIdReferencia ?? ""));

                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["nombreimpresora"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Same lookup shape as SeleccionarNombreImpresora, applied to idbodega. It returns "" for
        /// an unknown id or a NULL warehouse, and never throws for a missing row.
        /// </summary>
        public static string SeleccionarBodega(string pIdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select  idbodega
                                                             from Referencias
                                                             where IdReferencia =@IdReferencia  "), new SqlParameter("IdReferencia", pIdReferencia ?? ""));

                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["idbodega"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }


        /// <summary>
        /// Lists every ReferenciasCompuestos row. rc.idcompuesto joins to the product, which
        /// supplies IdProducto and Producto. rc.IdReferencia joins to the component, which supplies
        /// IdReceta, Receta and that component's IdUnidad. All joins are inner, so a row whose
        /// product, component or group is missing is dropped. Grupo is the concatenation idgrupo +
        /// ' - ' + Grupo; for example, idgrupo '01' and Grupo 'X' give '01 - X'. Rows are sorted by
        /// group name, then product name.
        /// </summary>
        public static DataTable SeleccionarRecetas()
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select g.idgrupo + ' - ' + g.Grupo as Grupo, r.IdReferencia AS IdProducto, r.Referencia as Producto, r2.IdReferencia as IdReceta, r2.Referencia as Receta, rc.Cantidad as Cantidad, r2.IdUnidad
                                                                    from ReferenciasCompuestos rc
                                                                    inner join Referencias r on rc.idcompuesto=r.IdReferencia    
                                                                    inner join referencias r2 on r2.IdReferencia=rc.IdReferencia  
                                                                    inner join grupos g on g.idgrupo=r.IdGrupo                                                                    
                                                                    order by g.Grupo, r.Referencia"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Lists every product that has a matching group, with its seven printer columns
        /// nombreimpresora through nombreimpresora7. It uses the same Grupo label and ordering as
        /// SeleccionarRecetas. Products whose IdGrupo has no row in grupos are left out by the
        /// inner join.
        /// </summary>
        public static DataTable SeleccionarProductosImpresoras()
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select g.idgrupo + ' - ' + g.Grupo as Grupo, r.IdReferencia, r.Referencia as Producto, r.nombreimpresora,  r.nombreimpresora2, r.nombreimpresora3, r.nombreimpresora4, r.nombreimpresora5, r.nombreimpresora6, r.nombreimpresora7
                                                                    from Referencias r
                                                                    inner join grupos g on g.idgrupo=r.IdGrupo                                                                    
                                                                    order by g.Grupo, r.Referencia"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }
        /// <summary>
        /// Looks a code up both as an IdReferencia and as a Codigobarras.Barcode. It returns all
        /// Referencias columns plus Anulado fixed at 0. A code that is both an id and a barcode
        /// yields two rows, and a barcode linked to several references yields one row per
        /// reference. An empty table means neither lookup matched. A null IdReferencia fails at
        /// Replace, and the catch rewraps that failure.
        /// </summary>
        public static DataTable SeleccionarFacturacion(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Single quotes are removed from the code before it is bound, so "AB'1" is
                // searched as "AB1" in both branches.
                dt = myData.EjecutarQry(
                    string.Format(@"select r.*,
	                                                            0 AS Anulado
                                                            from Referencias r  
                                                            where r.IdReferencia=@IdReferencia 
                                                            UNION ALL
                                                            select r.*,
	                                                            0 AS Anulado
                                                            from Referencias r 
                                                                inner join Codigobarras on r.IdReferencia=Codigobarras.IdReferencia  
                                                            where Codigobarras.Barcode=@IdReferencia "), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// POS variant of the id-or-barcode lookup. Instead of r.*, it returns a fixed column list.
        /// UNION ALL pairs columns by position, so both halves must keep exactly the same list in
        /// the same order.
        /// </summary>
        public static DataTable SeleccionarFacturacionPOS(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // costoreal is r.costo when manejainventario = 1 and r.costoreal otherwise, with
                // NULL becoming 0. For example, manejainventario 1, costo 1200 and costoreal 900
                // give 1200; manejainventario 0 gives 900. The columns ipc, imp_icui and imp_ibua
                // are also coalesced to 0 and returned as ipc, icui and ibua. productoagotado is
                // aliased to its own name.
                dt = myData.EjecutarQry(
                    string.Format(@"select  r.IdReferencia, r.Referencia, r.IdGrupo, r.IdUnidad, r.Estado, r.IVA, r.impoconsumo, r.Descuento, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.horainicio, r.horafin, r.lunes, r.martes, r.miercoles, r.jueves, r.viernes, r.sabado, r.domingo, r.listapreciohorafeliz,
                                                            0 AS Anulado, r.modificaprecio, r.tipo, r.pidevendedor, 
                                                            CASE 
                                                                WHEN r.manejainventario = 1 THEN ISNULL(r.costo, 0)
                                                                ELSE ISNULL(r.costoreal, 0)
                                                            END as costoreal,
                                                            r.idbodega, r.manejalotes, r.metodolote, r.productoagotado as productoagotado, r.manifiesto, ISNULL(r.ipc,0) as ipc, ISNULL(r.imp_icui,0) as icui, ISNULL(r.imp_ibua,0) as ibua
                                                        from Referencias r  
                                                        where r.IdReferencia=@IdReferencia 
                                                        UNION ALL
                                                        select r.IdReferencia, r.Referencia, r.IdGrupo, r.IdUnidad, r.Estado, r.IVA, r.impoconsumo, r.Descuento, r.PrecioVenta1, r.PrecioVenta2, r.PrecioVenta3, r.PrecioVenta4, r.horainicio, r.horafin, r.lunes, r.martes, r.miercoles, r.jueves, r.viernes, r.sabado, r.domingo, r.listapreciohorafeliz,
                                                            0 AS Anulado, r.modificaprecio, r.tipo, r.pidevendedor, 
                                                            CASE 
                                                                WHEN r.manejainventario = 1 THEN ISNULL(r.costo, 0)
                                                                ELSE ISNULL(r.costoreal, 0)
                                                            END as costoreal,
                                                            r.idbodega, r.manejalotes, r.metodolote, r.productoagotado as productoagotado, r.manifiesto, ISNULL(r.ipc,0) as ipc, ISNULL(r.imp_icui,0) as icui, ISNULL(r.imp_ibua,0) as ibua
                                                        from Referencias r 
                                                            inner join Codigobarras on r.IdReferencia=Codigobarras.IdReferencia  
                                                        where Codigobarras.Barcode=@IdReferencia")
                    , new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Finds every reference whose Homologacion contains the code anywhere. A short code can
        /// therefore match many rows, and rows with a NULL Homologacion never match. Characters
        /// such as % and _ in the code act as LIKE wildcards. PrecioInicial is the highest costo in
        /// Referencias_Proveedores for that reference, or 0 when there is none.
        /// </summary>
        public static DataTable SeleccionarReferenciaHomologacion(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = myData.EjecutarQry(
                    string.Format(@"select r.*, 
                                                                (select ISNULL(MAX(costo),0) from Referencias_Proveedores rp where rp.IdReferencia=r.IdReferencia  ) AS PrecioInicial,
                                                                0 AS Anulado
                                                             from Referencias r                                                              
                                                            where r.Homologacion like '%' + @IdReferencia + '%'  ")
                    , new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Assigns an order to every product in a group that has none, then returns the whole group
        /// in order. The three statements share one accessor and must run in this sequence, because
        /// the update relies on the maximum read first.
        /// </summary>
        public static DataTable SeleccionarReferenciasGruposOrden(string pidgrupo)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Holds the group's current highest ordengrupo, which becomes the offset added to
                // the new row numbers below.
                int vmaximoorden = 0;
                // MAX over a group with no ordered rows is NULL, so ISNULL turns it into 0. An
                // aggregate with no GROUP BY always returns exactly one row, even for an unknown
                // group.
                dt = myData.EjecutarQry(
                    string.Format(@"select ISNULL(max(ordengrupo),0) as ordengrupo from Referencias where idgrupo=@idgrupo"), new SqlParameter("idgrupo", pidgrupo));

                if (dt.Rows.Count > 0)
                    vmaximoorden = int.Parse( dt.Rows[0]["ordengrupo"].ToString());

                // Rows of the group with a NULL ordengrupo are numbered by ROW_NUMBER in
                // Referencia order and offset by the maximum. For example, a maximum of 5 and
                // unordered names 'A' and 'C' give A = 6 and C = 7. Rows that already have an
                // order keep it. The EXISTS repeats the numbering subquery so that only those
                // unordered rows are touched; without it, every other row in Referencias would be
                // set to the subquery's NULL. Equal Referencia values get numbers in no fixed
                // relative order.
                myData.EjecutarQry(string.Format(@"update Referencias
                                                        set ordengrupo=(Select orden.NuevoOrden from Referencias r inner join
                                                        (SELECT  IdReferencia, Referencia, ROW_NUMBER() over (order by Referencia)+ @ordengruposigue as NuevoOrden
                                                        FROM Referencias 
                                                        where idgrupo=@idgrupo and ordengrupo is null) orden on orden.IdReferencia=r.IdReferencia and r.idgrupo=@idgrupo
                                                        where r.IdReferencia=Referencias.IdReferencia and Referencias.idgrupo=@idgrupo)
                                                        where EXISTS
                                                        (Select orden.NuevoOrden from Referencias r inner join
                                                        (SELECT IdReferencia, Referencia, ROW_NUMBER() over (order by Referencia)+ @ordengruposigue as NuevoOrden
                                                        FROM Referencias 
                                                        where idgrupo=@idgrupo and ordengrupo is null) orden on orden.IdReferencia=r.IdReferencia and r.idgrupo=@idgrupo
                                                        where r.IdReferencia=Referencias.IdReferencia and Referencias.idgrupo=@idgrupo)"),
                                                        new SqlParameter("ordengruposigue", vmaximoorden), new SqlParameter("idgrupo", pidgrupo));
                // Reset drops the columns and rows of the maximum-order result before the variable
                // receives the final query's table.
                dt.Reset();

                // Returns every row of the group with ordengrupo exposed as NuevoOrden. Rows are
                // sorted by that value, with the name breaking ties.
                dt = myData.EjecutarQry(
                    string.Format(@"  SELECT IdReferencia, Referencia, ordengrupo as NuevoOrden FROM Referencias 
                                                                where idgrupo=@idgrupo 
                                                                order by ordengrupo, Referencia"),new SqlParameter("idgrupo", pidgrupo));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Writes one reference's ordengrupo directly. It pairs with
        /// SeleccionarReferenciasGruposOrden when an order is edited by hand. An unknown id updates
        /// nothing and raises no error. Nothing here keeps orders unique within a group, so two
        /// references can end up with the same value.
        /// </summary>
        public static void ActualizarOrdenReferencua(string pIdReferencia, int pnuevoorden)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                myData.EjecutarQry(
                    string.Format(@"update Referencias
                                                                set ordengrupo=@orden
                                                            where IdReferencia=@IdReferencia", bdAdmitivo),
                                                                new SqlParameter("IdReferencia", pIdReferencia), new SqlParameter("orden", pnuevoorden));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }


        /// <summary>
        /// Searches ReferenciaProveedor by substring. ISNULL makes NULL behave as '', so such rows
        /// match only an empty search term. An empty term becomes '%%' and matches every reference.
        /// PrecioInicial is the valor of the most recent line, by header fecha, across compras2 and
        /// Entradas2, taken as stored. When the reference has no such lines, r.Costo is used. Lines
        /// with the same fecha are picked in no fixed order.
        /// </summary>
        public static DataTable SeleccionarReferenciaProveedor(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                            string.Format(@"SELECT r.*, 
                                                                ISNULL((SELECT TOP 1 valor 
                                                                        FROM (
                                                                            SELECT en.numero, en.fecha, de.valor 
                                                                            FROM compras1 en 
                                                                            INNER JOIN compras2 de ON en.numero = de.numero 
                                                                            WHERE de.IdReferencia = r.IdReferencia
                                                                            UNION ALL
                                                                            SELECT en.numero, en.fecha, de.valor 
                                                                            FROM Entradas1 en 
                                                                            INNER JOIN Entradas2 de ON en.numero = de.numero 
                                                                            WHERE de.IdReferencia = r.IdReferencia
                                                                        ) AS subquery
                                                                        ORDER BY fecha DESC), r.Costo) AS PrecioInicial,
                                                                0 AS Anulado
                                                            FROM Referencias r                                                              
                                                            WHERE ISNULL(r.ReferenciaProveedor, '') LIKE '%' + @SearchTerm + '%'"),
                                new SqlParameter("SearchTerm", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Id-or-barcode lookup for purchase entry, returning r.* plus PrecioInicial. Tabs are
        /// removed from the code first and then single quotes, so "A\t'1" is searched as "A1". A
        /// null IdReferencia fails at the first Replace.
        /// </summary>
        public static DataTable SeleccionarCompras(string IdReferencia, string IdBodega)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                IdReferencia = IdReferencia.Replace("\t", "");

                // For compras lines, the stored value is divided by 1 + (IVA + imp_icui) / 100 and
                // rounded to 2 decimals. For example, valor 119 with IVA 19 and no icui gives 119
                // / 1.19 = 100.00. Entradas values are used as stored. A NULL IVA makes that
                // line's value NULL; if it is the latest line, ISNULL falls back to r.Costo. The
                // newest line by fecha wins, whichever table it comes from.
                dt = myData.EjecutarQry(
                    string.Format(@"SELECT r.*,
                       ISNULL((SELECT TOP 1 valor 
                               FROM (
                                   SELECT en.numero, en.fecha, ROUND(ISNULL(de.Valor, 0) / (1 + ((de.IVA + ISNULL(de.imp_icui, 0)) / CAST(100 AS float))), 2) AS valor 
                                   FROM compras1 en 
                                   INNER JOIN compras2 de ON en.numero = de.numero 
                                   WHERE de.idreferencia = r.idreferencia
                                   UNION ALL
                                   SELECT en.numero, en.fecha, de.valor 
                                   FROM Entradas1 en 
                                   INNER JOIN Entradas2 de ON en.numero = de.numero 
                                   WHERE de.idreferencia = r.idreferencia
                               ) AS subquery
                               ORDER BY fecha DESC), r.Costo) AS PrecioInicial
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia

                UNION ALL

                SELECT r.*,
                       ISNULL((SELECT TOP 1 valor 
                               FROM (
                                   SELECT en.numero, en.fecha, ROUND(ISNULL(de.Valor, 0) / (1 + ((de.IVA + ISNULL(de.imp_icui, 0)) / CAST(100 AS float))), 2) AS valor 
                                   FROM compras1 en 
                                   INNER JOIN compras2 de ON en.numero = de.numero 
                                   WHERE de.idreferencia = r.idreferencia
                                   UNION ALL
                                   SELECT en.numero, en.fecha, de.valor 
                                   FROM Entradas1 en 
                                   INNER JOIN Entradas2 de ON en.numero = de.numero 
                                   WHERE de.idreferencia = r.idreferencia
                               ) AS subquery
                               ORDER BY fecha DESC), r.Costo) AS PrecioInicial
                FROM Referencias r 
                INNER JOIN Codigobarras ON r.IdReferencia = Codigobarras.IdReferencia
                WHERE Codigobarras.Barcode = @idreferencia")
                    , new SqlParameter("IdReferencia", IdReferencia.Replace("'", ""))
                    , new SqlParameter("idbodega", IdBodega));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Same id-or-barcode purchase lookup and same tax-removed latest-price rule as
        /// SeleccionarCompras, but tabs in the code are not stripped. In the barcode branch only,
        /// the comparison uses SQL_Latin1_General_CP1_CI_AI, so barcodes that differ only in letter
        /// case or accents still match. The id branch uses the column's own collation.
        /// </summary>
        public static DataTable SeleccionarComprasUltimoCosto(string IdReferencia, string IdBodega)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select r.*,	                                                            
                                                            ISNULL((Select TOP 1 valor from (
                                                                select en.numero, en.fecha, round((ISNULL(de.Valor ,0) / (1 + ((de.IVA + ISNULL(de.imp_icui,0))/ CAST(100 as float) ))),2) as valor 
                                                                from compras1 en inner join compras2 de on en.numero=de.numero 
                                                                where de.idreferencia=r.idreferencia 
                                                                UNION ALL
                                                                select en.numero, en.fecha, de.valor 
                                                                from Entradas1 en inner join Entradas2 de on en.numero=de.numero 
                                                                where de.idreferencia=r.idreferencia  --and fecha<=@fechafin
                                                            ) AS Temp
                                                            order by fecha desc),r.Costo) AS PrecioInicial
                                                        from Referencias r 
                                                        where r.IdReferencia=@idreferencia
                                                        UNION ALL
                                                        select r.*,
                                                            ISNULL((Select TOP 1 valor from (
                                                                select en.numero, en.fecha,  round((ISNULL(de.Valor ,0) / (1 + ((de.IVA + ISNULL(de.imp_icui,0))/ CAST(100 as float) ))),2) as valor 
                                                                from compras1 en inner join compras2 de on en.numero=de.numero 
                                                                where de.idreferencia=r.idreferencia
                                                                UNION ALL
                                                                select en.numero, en.fecha, de.valor 
                                                                from Entradas1 en inner join Entradas2 de on en.numero=de.numero 
                                                                where de.idreferencia=r.idreferencia
                                                            ) AS Temp
                                                            order by fecha desc),r.Costo) AS PrecioInicial
                                                        from Referencias r 
                                                            inner join Codigobarras on r.IdReferencia=Codigobarras.IdReferencia
                                                        where Codigobarras.Barcode = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AI"),
                                                            new SqlParameter("idreferencia", IdReferencia.Replace("'", "")), new SqlParameter("idbodega", IdBodega));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Id-or-barcode lookup whose PrecioInicial is simply the reference's standard cost,
        /// r.costo, with NULL as 0. No purchase history is consulted. Quotes are stripped from the
        /// code as in the other lookups.
        /// </summary>
        public static DataTable SeleccionarComprasCostoEstandar(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select r.*,
	                                                            ISNULL(r.costo, 0) AS PrecioInicial
                                                            from Referencias r 
                                                            where r.IdReferencia=@IdReferencia  
                                                            UNION ALL
                                                            select r.*,
	                                                            ISNULL(r.costo, 0) AS PrecioInicial
                                                            from Referencias r 
                                                                inner join Codigobarras on r.IdReferencia=Codigobarras.IdReferencia  
                                                            where Codigobarras.Barcode = @IdReferencia"), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns r.Costo for the id, so the result is the standard cost stored on the reference,
        /// not a value from purchase lines. It gives 0 both for an unknown id and for a NULL cost.
        /// </summary>
        public static decimal UltimoCosto(string IdReferencia)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {                
                string myQry = string.Format(@"select  ISNULL(r.Costo,0) as CostoEstandar
                                                    from Referencias r
                                                    where r.IdReferencia=@IdReferencia  ");
                dt = myData.EjecutarQry(myQry, new SqlParameter("IdReferencia", IdReferencia));

                decimal CostoEstandar = 0;

                if (dt.Rows.Count > 0)
                {
                    // The value is turned into text and parsed back, both under the current
                    // culture. A numeric column therefore round-trips to the same decimal.
                    CostoEstandar = Decimal.Parse(dt.Rows[0]["CostoEstandar"].ToString());
                }

                return CostoEstandar;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myData.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Overload that runs on a caller-supplied SqlDataAdapter, so it can share the caller's
        /// connection and any transaction already set on that command. The adapter is borrowed: its
        /// CommandText is overwritten, and it is never disposed here.
        /// </summary>
        public static decimal UltimoCosto(string paraIdReferencia, SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {

                string qry = string.Format(@"select  ISNULL(r.costo,0) as costo
                                                    from Referencias r
                                                    where r.IdReferencia=@IdReferencia   ");


                sqlAdapt.SelectCommand.CommandText = qry;
                // The parameter is appended to whatever the command already holds. The finally
                // below empties the collection so the next statement on this adapter does not
                // inherit it.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdReferencia", paraIdReferencia);
                sqlAdapt.Fill(dt);


                decimal myCosto = 0;

                // Returns the stored costo. When no row matches, execution falls through to the 0
                // held in myCosto.
                if (dt.Rows.Count > 0)
                    return Decimal.Parse(dt.Rows[0]["costo"].ToString());

                return myCosto;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                // The parameters are cleared even when Fill throws, leaving the shared command
                // ready for the caller's next use. CommandText is not restored.
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
        }


        /// <summary>
        /// Direct-id lookup, with no barcode branch, that adds ValorVenta from the chosen price
        /// list column. IdListaPrecios is parsed as an int and placed into the column name, so "2"
        /// reads r.PrecioVenta2. Only an integer can reach the SQL text: non-numeric input throws
        /// FormatException before any query runs. A number with no matching column, such as 9,
        /// fails on the server. PrecioInicial and Anulado are fixed at 0.
        /// </summary>
        public static DataTable SeleccionarFacturacion(string IdReferencia, string IdListaPrecios)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select r.*, 
                                                                0 AS PrecioInicial,
                                                                0 AS Anulado,
                                                                r.PrecioVenta{0} AS ValorVenta
                                                             from Referencias r 
                                                             where r.IdReferencia=@IdReferencia  ",
                                int.Parse(IdListaPrecios)),
                                new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Computes the stock of one reference in one warehouse as SaldoInicial + Compras +
        /// Entradas − Ventas − Salidas from the first SaldosBodega row. For example, 10 + 5 + 2 − 6
        /// − 1 = 10. With no row the result is 0. A NULL in any of the five columns becomes ""
        /// through ToString, and Decimal.Parse then throws. A null IdBodega is bound as "".
        /// </summary>
        public static decimal SeleccionarInventarioBodega(string IdReferencia, string Mes, string IdBodega)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myData.EjecutarQry(
                    string.Format(@"select sb.SaldoInicial, sb.Compras,  sb.Entradas, sb.Ventas, sb.Salidas
			                                                            from SaldosBodega sb
			                                                            where  sb.IdBodega=@IdBodega 
				                                                            AND sb.IdReferencia=@IdReferencia  ")
                                , new SqlParameter("IdBodega", IdBodega ?? ""), new SqlParameter("IdReferencia", IdReferencia.Replace("'", "")));

                decimal mySaldoFinal = 0;

                if (dt.Rows.Count > 0)
                    mySaldoFinal = Decimal.Parse(dt.Rows[0]["SaldoInicial"].ToString())
                                                            + Decimal.Parse(dt.Rows[0]["Compras"].ToString())
                                                            + Decimal.Parse(dt.Rows[0]["Entradas"].ToString())
                                                            - Decimal.Parse(dt.Rows[0]["Ventas"].ToString())
                                                            - Decimal.Parse(dt.Rows[0]["Salidas"].ToString());

                return mySaldoFinal;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }

        /// <summary>
        /// Runs a caller-built WHERE fragment against non-attributed, non-presentation references;
        /// a NULL atributada or presentacion counts as 0. The left join keeps references without a
        /// group, whose Grupo comes back NULL. An empty filter returns null without querying, so
        /// callers must handle a null table. A null filter fails at Replace.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos myData = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                if (Filtro == "")
                    return null;

                // Every occurrence of the text "Grupo" is replaced, case-sensitively, anywhere in
                // the filter. For example, "Grupo = '03'" becomes "r.IdGrupo = '03'", so callers
                // can write conditions on Grupo that are evaluated against the reference's
                // IdGrupo.
                Filtro = Filtro.Replace("Grupo", "r.IdGrupo");
                dt = myData.EjecutarQry(
                    string.Format(@"select r.IdReferencia, r.Referencia, r.ReferenciaProveedor, g.Grupo, r.Homologacion, r.Ubicacion
                                                            from Referencias r 
                                                            left join Grupos g on r.IdGrupo=g.IdGrupo
                                                            where (ISNULL(atributada,0)=0 and ISNULL(r.presentacion,0)=0) AND {0}", Filtro));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                myData.Dispose();
            }
        }
    }
}
