/*
 * Builds a sale in memory and saves it through clsFacturacion, so rule tests go through the same
 * save paths the screens use. The constructor shapes Detalle and Pagos with the column names and
 * types the saves receive. Linea and Pago append rows and return the same instance so calls chain.
 * Guardar or GuardarFactura then hands both tables over. Terceros inserts the customer, seller and
 * credit payment method rows a sale refers to.
 */
using System;
using System.Data;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// A POS sale saved the way the POS screens save it (clsFacturacion.GuardarPOS): lines with
    /// their tax-inclusive prices, the payments, and the totals the screen has added up.
    /// </summary>
    class Venta
    {
        /// <summary>
        /// Sale lines, one row per Linea call; both saves receive this table as it stands.
        /// </summary>
        public DataTable Detalle = new DataTable();
        public DataTable Pagos = new DataTable();

        public Venta()
        {
            // Text columns, then decimal amounts, then bool flags. Linea sets every one of them,
            // so no line is left with DBNull in these columns.
            foreach (string c in new[] { "IdReferencia", "Descripcion", "idbodega", "lote", "idregistro", "idvendedor", "estado", "tipo", "fechaenviocomanda" })
                Detalle.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "Cantidad", "Valor", "IVA", "Descuento", "impoconsumo", "ipc", "ibua", "icui", "costo" })
                Detalle.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "oculto", "imprimir", "comandaenviada" })
                Detalle.Columns.Add(c, typeof(bool));
            // Pago adds its row positionally, so this order must stay as declared: five strings,
            // then Valor, Devuelta, Anulado, FechaCobro.
            foreach (string c in new[] { "ID", "Codigo", "Cheque", "Entidad", "voucher" })
                Pagos.Columns.Add(c, typeof(string));
            Pagos.Columns.Add("Valor", typeof(decimal));
            Pagos.Columns.Add("Devuelta", typeof(decimal));
            Pagos.Columns.Add("Anulado", typeof(bool));
            Pagos.Columns.Add("FechaCobro", typeof(DateTime));
        }

        public Venta Linea(string referencia, decimal cantidad, decimal valor, decimal iva, decimal descuento = 0)
        {
            DataRow r = Detalle.NewRow();
            r["IdReferencia"] = referencia; r["Descripcion"] = "ARTICULO " + referencia; r["idbodega"] = ""; r["lote"] = "";
            // idregistro numbers lines from 1 using the count before the add, so the third line
            // gets "3".
            r["idregistro"] = (Detalle.Rows.Count + 1).ToString(); r["idvendedor"] = ""; r["estado"] = ""; r["tipo"] = ""; r["fechaenviocomanda"] = "";
            r["Cantidad"] = cantidad; r["Valor"] = valor; r["IVA"] = iva; r["Descuento"] = descuento;
            r["impoconsumo"] = 0m; r["ipc"] = 0m; r["ibua"] = 0m; r["icui"] = 0m; r["costo"] = 0m;
            r["oculto"] = false; r["imprimir"] = false; r["comandaenviada"] = false;
            Detalle.Rows.Add(r);
            return this;
        }

        public Venta Pago(string medio, decimal valor, decimal devuelta = 0)
        {
            // Values follow column order: ID, Cheque, Entidad and voucher are blank, Codigo is the
            // payment method, the payment is not annulled, and it is collected now.
            Pagos.Rows.Add("", medio, "", "", "", valor, devuelta, false, DateTime.Now);
            return this;
        }

        public string Guardar(string consecutivo, string bodega, string caja, string nit, string vendedor,
            decimal subtotal, decimal descuento, decimal iva, decimal total)
        {
            // items is the sum of quantities, not the number of lines: lines of 2 and 1.5 units
            // give 3.5.
            decimal items = 0;
            foreach (DataRow r in Detalle.Rows) items += (decimal)r["Cantidad"];
            // subtotal, descuento, iva and total go through as the caller gives them; nothing here
            // recomputes them from Detalle. The user comes from the static
            // drarolorLogin.IdUsuario, so it has to be set beforehand.
            return clsFacturacion.GuardarPOS(consecutivo, "", "", "", false, bodega, "", nit, "CLIENTE " + nit, vendedor, 0, 0, "", caja,
                Detalle, DateTime.Today, DateTime.Now, DateTime.Now, Pagos, "", 0, "", 0, null, drarolorLogin.IdUsuario, "", 0, false,
                items, subtotal, descuento, iva, 0, total, 0, "", 0, 0, 0, 0, "RC", "", false, false, 1, 0, "", "", 0, 0, 0, "");
        }

        /// <summary>
        /// The same sale saved as the invoicing screen saves it (clsFacturacion.Guardar): a new
        /// invoice when numero is blank, else an edit of that invoice; espera saves it on hold.
        /// </summary>
        public string GuardarFactura(string consecutivo, string numero, string bodega, string caja, string nit, string vendedor, decimal total, bool espera)
        {
            // Adds each column only when it is missing, so calling GuardarFactura twice on one
            // sale adds nothing the second time. Existing lines get blank text, and faltaseriales
            // gets the text False. Lines added by Linea after this call keep DBNull there, since
            // Linea does not set these columns.
            foreach (string c in new[] { "ID", "remision", "pedido", "idfuente", "numordenservicio", "descripunidad", "faltaseriales" })
                if (!Detalle.Columns.Contains(c))
                {
                    Detalle.Columns.Add(c, typeof(string));
                    foreach (DataRow r in Detalle.Rows) r[c] = c == "faltaseriales" ? "False" : "";
                }
            // total is passed in two argument positions, and the payments are Pagos exactly as
            // Pago built them.
            return clsFacturacion.Guardar(consecutivo, numero, "", false, bodega, "", nit, "CLIENTE " + nit, "", vendedor, 0, 0, "", caja,
                Detalle, DateTime.Today, DateTime.Now, DateTime.Now, Pagos, "", 0, espera, "", 0, null, "", "", total, "", 0, 0,
                total, 0, 0, 0, null, 0, 0, 0, "RC", "", false, false, "", 0, 0, 0, 0, 0);
        }

        /// <summary>The rows a sale needs around it: the buyer, the seller and the payment methods.</summary>
        public static void Terceros(string nit, string vendedor)
        {
            // The customer and seller are inserted with no existence check, unlike the MediosPago
            // row below, which the not exists guard adds only once per database.
            Datos.Ejecutar("insert into Clientes(IdCliente, Nombres, dv, Direccion, Telefono) values(@p0, @p1, '', 'CALLE 1', '3000000')", nit, "CLIENTE " + nit);
            Datos.Ejecutar("insert into Vendedores(IdVendedor, Nombres, Estado) values(@p0, @p1, 1)", vendedor, "VENDEDOR " + vendedor);
            Datos.Ejecutar(@"insert into MediosPago(Codigo, Descripcion, GeneraCxC, Estado)
                             select 'CR', 'CREDITO', 1, 1 where not exists(select Codigo from MediosPago where Codigo='CR')");
        }
    }
}
