/*
 * Handles the invoicing form's ribbon actions for the invoice on screen: voiding it, printing it,
 * opening the invoice import window, and emailing it as a PDF. Voiding runs a chain of checks
 * first: permissions with an administrator override login, already voided, linked cash receipts,
 * electronic invoice, and closed cash count. It then asks for a reason and a responsible person,
 * appends both to the observations, marks the invoice voided and saves it through GuardarFactura.
 * Emailing fills several tables through one adapter and binds each to the Facturas.rdlc report. It
 * then renders a PDF into a temp folder and passes it to General.EnviarCorreo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Configuration;
using RawPrint;
using System.IO;
using SELRAZO.ReglasNegocio;
using System.Drawing.Imaging;
using BarcodeLib;
using DevExpress.XtraEditors.Controls;
using Microsoft.Reporting.WinForms;
using System.Data.Common;
using System.Net.Http;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Security;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Anular Factura
        /// <summary>
        /// Voids the invoice whose number is in txtNumero. Each check returns early with a warning,
        /// so nothing is saved unless every check passes and both prompts get an answer.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtusuario = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtrecibos = new DataTable();
            try
            {
                // Looks up the permission row for this form (identified by its Tag) and the
                // logged-in user. No row means the user has no rights on this form, so nothing
                // else is checked.
                dt = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Users in group "1" skip the Anular flag entirely. For other users, only "False"
                // or an empty value triggers the override login. Any other value matches no case
                // and lets the void continue.
                if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dt.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A second login dialog lets another user authorise the void. Closing
                            // it without an id or password cancels silently.
                            drarolorLogin2 lf = new drarolorLogin2();
                            lf.ShowDialog();
                            if (lf.IdUsuario == "")
                                return;

                            if (lf.ClaveUsuario == "")
                                return;

                            // The override credentials must match a user row, and that user must
                            // belong to group "1". Otherwise the void is refused even though the
                            // password was right.
                            dtusuario = ReglasNegocio.clsSeguridad.ValidarUsuario(lf.IdUsuario, lf.ClaveUsuario);

                            if (dtusuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (dtusuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // The invoice state is checked only after permissions, so an unauthorised user is
                // never told whether the invoice is already voided.
                if (chkAnulado.Checked == true)
                {
                    MessageBox.Show("La factura ya se encuentra anulada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Any cash receipt that references this invoice blocks the void. Only the first
                // receipt's number is shown, even if there are several.
                dtrecibos = ReglasNegocio.clsFacturacion.FacturaEnRecibos(txtNumero.Text);
                if (dtrecibos.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser anulada. Número del recibo de caja: {0}", dtrecibos.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Electronic invoices and invoices in a closed cash count are refused here, before
                // the user is asked to confirm.
                if (ReglasNegocio.clsFacturacion.FacturaElectronica(txtNumero.Text))
                {
                    MessageBox.Show(string.Format("La factura no se puede anular porque es una factura electronica, por favor verifique"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ReglasNegocio.clsFacturacion.FacturaCajaCerrada(txtNumero.Text))
                {
                    MessageBox.Show(string.Format("El documento no se puede anular porque pertenece aun cuadre de caja ya cerrado, por favor verifique"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Answering No leaves the form untouched. The reason and responsible prompts come
                // only after confirmation.
                if (MessageBox.Show(string.Format("¿Desea anular la factura {0}?", txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // Cancelling this input box or leaving it empty ends the void with no change to
                // the form.
                drarolorInputBox frm = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                frm.ShowDialog();

                if (frm.Valor == null || frm.Valor == "")
                    return;

                drarolorInputBox frmuser = new drarolorInputBox(this.Text, "Ingrese el responsable de la anulación de este documento");
                frmuser.ShowDialog();

                if (frmuser.Valor == null || frmuser.Valor == "")
                    return;

                // The reason and responsible person are appended to whatever observations already
                // exist, not written over them. They are saved with the invoice as its record of
                // why and by whom it was voided.
                txtObservaciones.Text = txtObservaciones.Text + "  Motivo de la Anulacion: " + frm.Valor.ToString() + ";     Responsable:  " + frmuser.Valor.ToString();

                // The check box is set before GuardarFactura runs so the save writes the voided
                // state. If the save throws, the form still shows the check and the appended text,
                // and the error goes to frmErrores.
                chkAnulado.Checked = true;
                GuardarFactura();
            }
            catch (Exception ex)
            {
                frmErrores E = new frmErrores(ex);
                E.BringToFront();
                E.ShowDialog(this);
                E.Dispose();
            }
            finally
            {
                // The three tables are disposed whichever way the method exits. dtusuario stays an
                // empty table when no override login was needed.
                dtusuario.Dispose();
                dt.Dispose();
                dtrecibos.Dispose();
            }
        }
        #endregion

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Printing is handled entirely by ImprimirFactura and has no error handling of its own
            // here.
            ImprimirFactura();
        }

        /// <summary>
        /// The manifest of each product travels in the lines' unit description, which the invoice
        /// report prints.
        /// </summary>
        private void bbImprimirManifiesto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirFactura();
        }

        private void bbImportarFacturas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Opens the import window modally, centred on screen. It is disposed once the user
                // closes it.
                drarolorImportarFacturas frm = new drarolorImportarFacturas();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Builds the invoice report from seven queries, renders it to PDF and emails it. Every
        /// query is keyed by the number in txtNumero, except the company and notes queries, which
        /// have no filter.
        /// </summary>
        private void bbCorreo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportViewer rpv = new ReportViewer();
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dte = new DataTable();
            DataTable dn = new DataTable();
            DataTable dnresol = new DataTable();
            DataTable dict = new DataTable();
            DataTable dict1 = new DataTable();
            DataTable dictdian = new DataTable();
            DataTable dimpuestos = new DataTable();
            string path = "";
            string dir;

            try
            {
                // Empty or voided invoices are skipped silently, before any connection is opened.
                if (txtNumero.Text == "")
                    return;

                if (chkAnulado.Checked)
                    return;

                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                // One adapter and one open connection serve every query. Each step sets
                // CommandText, fills its own table and clears the parameters, so the next
                // AddWithValue("numero") does not add a duplicate.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conexion;

                rpv.LocalReport.DataSources.Clear();
                // Company data for the header. Logo is prefixed with "file:" so the report can
                // load it as an external image, which works only because EnableExternalImages is
                // set further down.
                da.SelectCommand.CommandText = string.Format(@"SELECT  Nit, RazonSocial, Direccion, Telefono, Celular, 'file:' + Logo as Logo, email, TipoEmpresa,
                                                                    (SELECT TOP 1 Descripcion FROM TipoEmpresa WHERE Codigo = InformacionEmpresa.TipoEmpresa) as tiporegimen
                                                            FROM InformacionEmpresa");
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                // Each table is registered under a fixed dataset name ("DataSet3", "DataSet1", and
                // so on). These names must match the datasets defined in Facturas.rdlc, or the
                // report will not find its data.
                ReportDataSource rds = new ReportDataSource("DataSet3", dt);
                rpv.LocalReport.DataSources.Add(rds);

                // Line items, where the stored Valor includes IVA. Example: Valor 119, Cantidad 2,
                // IVA 19, Descuento 10 gives ValorBase 238/1.19 = 200 and the first ValorIva 38.
                // It also gives ValorDescuento 20, valorbasedesc 180, the second ValorIva 180*0.19
                // = 34.2, and subtotal 238-23.8 = 214.2.
                da.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                f1.Numero, f1.Mes, f1.Nit, CAST(f1.FechaCreacion AS DATE) as FechaCreacion, Vendedores.Nombres, f2.IdReferencia, 
                                                                f2.Descripcion, f2.Cantidad, f2.Valor, Clientes.Nombres AS Cliente, 
                                                                f1.Descuento AS DescDocumento, f2.Descuento, f2.IVA, 
                                                                ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                                (f2.Valor*f2.Cantidad)-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))) as ValorIva,
                                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                                (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                                (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS subtotal, Clientes.Direccion, 
                                                                Clientes.Telefono,(f2.valor*F2.cantidad) as Subtotaliva,(((f2.Valor ) / ((f2.IVA / 100)+1))) as Valounitariosiniva,f1.retefuente,f1.cufe,
                                                                f2.descripunidad
                                                            FROM Facturas1 AS f1 
                                                            INNER JOIN Facturas2 AS f2 ON f1.Numero = f2.Numero 
                                                            INNER JOIN Vendedores ON f1.Vendedor = Vendedores.IdVendedor 
                                                            INNER JOIN Clientes ON f1.Nit = Clientes.IdCliente 
                                                            WHERE (f1.Numero = @numero) --and f2.oculto=0
                                                            ORDER BY f2.Descripcion asc");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dte);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds33 = new ReportDataSource("DataSet1", dte);
                rpv.LocalReport.DataSources.Add(rds33);

                // Payments of the invoice with their method description. The WHERE on FormasPago
                // keeps only methods actually used. Banco comes back as an empty string when the
                // payment has no matching bank.
                da.SelectCommand.CommandText = string.Format(@"SELECT  FormasPago.MedioPago, MediosPago.Descripcion, FormasPago.Cheque, FormasPago.Entidad, 
                                                                        ISNULL(Bancos.Banco,'') as Banco, FormasPago.Valor, FormasPago.Devuelta
                                                                FROM    MediosPago 
                                                                LEFT OUTER JOIN FormasPago ON MediosPago.Codigo = FormasPago.MedioPago
                                                                LEFT OUTER JOIN Bancos on FormasPago.Entidad = Bancos.IdBanco
                                                                WHERE   (FormasPago.Numero = @numero)");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dn);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds2 = new ReportDataSource("DataSet7", dn);
                rpv.LocalReport.DataSources.Add(rds2);

                // Header data. When idsede is empty, address, phone and city come from the client;
                // otherwise they come from the branch matched by both code and client. DISTINCT
                // collapses the repeated rows that the joins to lines and payments produce.
                da.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT Vendedores.Nombres AS vendedor, Clientes.Nombres AS Cliente, Facturas1.Descuento, 
                                                                        CAST(Facturas1.FechaVencimiento AS DATE) as FechaVencimiento, Facturas1.Nit,
                                                                        CAST(Facturas1.FechaCreacion AS DATE) as FechaCreacion, CAST(Facturas1.Fecha AS DATE) as Fecha, Facturas1.placa, clientes.diascredito, 
                                                                        ISNULL(Facturas1.idsede,'') as idsede,
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.Direccion                        
                                                                            ELSE s.Direccion 
                                                                        END as Direccion, 
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.Telefono                        
                                                                            ELSE s.telefono 
                                                                        END as Telefono, 
                                                                        Ciudades.ciudad as Ciudad, 
                                                                        s.Descripcion as Sede, Clientes.Celular, '' as ValorLetras
                                                                    FROM Facturas1 
                                                                    INNER JOIN Facturas2 ON Facturas1.Numero = Facturas2.Numero 
                                                                    INNER JOIN Vendedores ON Facturas1.Vendedor = Vendedores.IdVendedor 
                                                                    INNER JOIN Clientes ON Facturas1.Nit = Clientes.IdCliente 
                                                                    LEFT OUTER JOIN FormasPago ON Facturas1.Numero = FormasPago.Numero 
                                                                    LEFT OUTER JOIN Vehiculos ON Facturas1.placa = Vehiculos.placa 
                                                                    LEFT OUTER JOIN sucursales s ON Facturas1.idsede = s.Codigo AND Facturas1.Nit = s.idcliente 
                                                                    LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad =
                                                                        CASE 
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.IdCiudad 
                                                                            ELSE s.IdCiudad 
                                                                        END
                                                                        AND Ciudades.IdDepartamento =
                                                                        CASE
                                                                            WHEN ISNULL(Facturas1.idsede,'') = '' THEN Clientes.IdDepartamento 
                                                                            ELSE s.IdDepartamento 
                                                                        END 
                                                                    WHERE (Facturas1.Numero = @numero)");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dict);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds3 = new ReportDataSource("DataSet10", dict);
                rpv.LocalReport.DataSources.Add(rds3);

                // Invoice totals are read as stored in Facturas1, not recomputed from the lines.
                da.SelectCommand.CommandText = string.Format(@"select subtotal,valordescuento,valoriva,valorimpoconsumo,retefuente,reteica,reteiva,total,Flete,Observaciones
                                                                        from Facturas1 where Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dict1);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds4 = new ReportDataSource("DataSet2", dict1);
                rpv.LocalReport.DataSources.Add(rds4);

                // Resolution data, where the invoice's own resolution, date, prefix and range take
                // precedence over those of its Consecutivos row. Example: prefix "FE", desde 1,
                // hasta 5000 gives Rango "FE1 hasta la FE5000". DatosResolucion is left blank for
                // company types 'NORESP' and 'RS', and style 103 formats the date as dd/mm/yyyy.
                da.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT 
                                                                    Vendedores.Nombres AS vendedor, Clientes.Nombres AS Cliente, Facturas1.Descuento, Clientes.Direccion,
                                                                    Clientes.Telefono, Facturas1.FechaVencimiento, Facturas1.Nit, Facturas1.FechaCreacion, Ciudades.Ciudad, 
                                                                    Usuarios.Descripcion as Usuario, ISNULL(Facturas1.resolucion,Consecutivos.Resolucion) as Resolucion, 
                                                                    ISNULL(Facturas1.FechaResolucion, Consecutivos.FechaResolucion) AS FechaResolucion, 
                                                                    ISNULL(Facturas1.prefijo,Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.desde,Consecutivos.desde) as int) as varchar) + 
                                                                    ' hasta la ' + ISNULL(Facturas1.prefijo,Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.hasta,Consecutivos.hasta) as numeric) as varchar) as Rango,
                                                                    CASE 
                                                                        WHEN (select TOP 1 emp.tipoempresa from InformacionEmpresa emp) = 'NORESP' THEN ''
                                                                        WHEN (select TOP 1 emp.tipoempresa from InformacionEmpresa emp) = 'RS' THEN ''
                                                                        WHEN (select TOP 1 emp.tipoempresa from InformacionEmpresa emp) = 'NORESP' THEN ''
                                                                        ELSE
                                                                            'Resolución DIAN No. ' + ISNULL(Facturas1.resolucion,Consecutivos.Resolucion) + ' Fecha ' + 
                                                                            CONVERT(VARCHAR, ISNULL(Facturas1.FechaResolucion, Consecutivos.FechaResolucion), 103) + ' desde la ' + 
                                                                            ISNULL(Facturas1.prefijo,Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.desde,Consecutivos.desde) as int) as varchar) + 
                                                                            ' hasta la ' + ISNULL(Facturas1.prefijo,Consecutivos.prefijo) + CAST(CAST(ISNULL(Facturas1.hasta,Consecutivos.hasta) as numeric) as varchar) 
                                                                    END AS DatosResolucion
                                                                FROM Facturas1 
                                                                INNER JOIN Facturas2 ON Facturas1.Numero = Facturas2.Numero 
                                                                INNER JOIN Vendedores ON Facturas1.Vendedor = Vendedores.IdVendedor 
                                                                INNER JOIN Clientes ON Facturas1.Nit = Clientes.IdCliente 
                                                                LEFT OUTER JOIN FormasPago ON Facturas1.Numero = FormasPago.Numero 
                                                                LEFT OUTER JOIN Vehiculos ON Facturas1.placa = Vehiculos.placa 
                                                                LEFT OUTER JOIN Ciudades ON Ciudades.IdCiudad = Clientes.IdCiudad and Ciudades.IdDepartamento = Clientes.IdDepartamento 
                                                                LEFT OUTER JOIN Usuarios ON Usuarios.IdUsuario = Facturas1.IdUsuario 
                                                                LEFT OUTER JOIN Consecutivos ON Consecutivos.IdConsecutivo = Facturas1.IdConsecutivo
                                                                WHERE (Facturas1.Numero = @numero)");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dnresol);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds5 = new ReportDataSource("DataSet4", dnresol);
                rpv.LocalReport.DataSources.Add(rds5);

                // Tax summary grouped by the combined IVA plus consumption-tax rate. The base is
                // the price net of tax, less the discount, times the quantity, and both sums are
                // rounded to whole units. Example: Valor 119 at 19% with no discount and quantity
                // 2 gives base 200 and valorimpuesto 38.
                da.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo as porcentaje, 
                                                                    ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                    ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                from Facturas2 de
                                                                where de.Numero=@numero 
                                                                group by de.iva+de.impoconsumo");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dictdian);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds6 = new ReportDataSource("Impuestos", dictdian);
                rpv.LocalReport.DataSources.Add(rds6);

                // Active notes flagged for the large invoice format. Both flags are accepted as
                // either 1 or 'True', so either stored form matches.
                da.SelectCommand.CommandText = string.Format(@"select * from textoenfactura 
                                                                        where (estado='1' or estado='True') 
                                                                        and (ISNULL(facturagrande,0)=1 or ISNULL(facturagrande,'0')='True')");
                da.Fill(dimpuestos);
                da.SelectCommand.Parameters.Clear();
                ReportDataSource rds7 = new ReportDataSource("Nota", dimpuestos);
                rpv.LocalReport.DataSources.Add(rds7);

                // The report definition is read from the application's base directory. The PDF
                // goes to its temp subfolder, which must already exist because FileMode.Create
                // does not create directories.
                dir = AppDomain.CurrentDomain.BaseDirectory;

                path = System.IO.Path.Combine(dir, "Facturas.rdlc");

                rpv.LocalReport.ReportPath = path;
                rpv.LocalReport.EnableExternalImages = true;
                rpv.ShowParameterPrompts = true;


                // The report's numero parameter is set from the same invoice number the queries
                // used.
                ReportParameter rp = new ReportParameter("numero", txtNumero.Text);
                rpv.LocalReport.SetParameters(rp);
                rpv.RefreshReport();

                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;

                // A fresh GUID names each PDF, so repeated sends never overwrite one another's
                // files.
                string guid = Guid.NewGuid().ToString();
                byte[] bytes = rpv.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                string fileName = System.IO.Path.Combine(dir + @"temp\", guid + ".pdf");

                using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                // The rendered file is handed to EnviarCorreo together with the invoice number,
                // the client id and the fixed "FACTURA" and "C" arguments. Its true or false
                // result decides which message is shown.
                if (SELRAZO.ReglasNegocio.General.EnviarCorreo(txtNumero.Text, txtIdCliente.Text, "FACTURA", "C", dir + @"temp\" + System.IO.Path.DirectorySeparatorChar + guid + ".pdf"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores E = new frmErrores(ex);
                E.BringToFront();
                E.ShowDialog(this);
                E.Dispose();
            }
            finally
            {
                // The adapter, connection and every table are released even when a query, the
                // render or the send fails. The PDF written to temp is not removed here.
                da.Dispose();
                conexion.Close();
                conexion.Dispose();
                dt.Dispose();
                dte.Dispose();
                dict.Dispose();
                dict1.Dispose();
                dnresol.Dispose();
                dn.Dispose();
                dictdian.Dispose();
                dimpuestos.Dispose();
            }
        }
    }
}
