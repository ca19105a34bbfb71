/*
 * Collects how a document is paid. The constructor loads the document's payment-method rows into a
 * grid, the user fills each row's Valor by typing or with denomination buttons, and Totalizar
 * recomputes paid and change after every edit. Click and LostFocus on the grid record the focused
 * row and column in shared fields that the button handlers read. Finalizar checks credit rows
 * against the customer's limit and the total and requires full coverage. It then copies the
 * positive rows into a new table, may add a zero cash row, redeems bonus rows, publishes the table
 * in FormasPago and closes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Callers build it with the document number, type, total and customer Nit, and read FormasPago
    /// once it closes: null after Cancelar, otherwise the rows to record.
    /// </summary>
    public class drarolorFormasPagoPosBar : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Controles"
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtTotalCambio;
        private DevExpress.XtraEditors.LabelControl lblCambioDebe;
        public DevExpress.XtraEditors.TextEdit txtTotalPagado;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton btnFinalizar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private System.Windows.Forms.Button btnBillete50mil;
        private System.Windows.Forms.Button btnBillete1mil;
        private System.Windows.Forms.Button btnBillete2mil;
        private System.Windows.Forms.Button btnBillete5mil;
        private System.Windows.Forms.Button btnBillete10mil;
        private System.Windows.Forms.Button btnBillete20mil;
        private System.Windows.Forms.Button btnBillete100mil;
        private System.Windows.Forms.Button btnLimpiarValor;
        private System.Windows.Forms.Button btnMoneda50;
        private System.Windows.Forms.Button btnMoneda100;
        private System.Windows.Forms.Button btnMoneda200;
        private System.Windows.Forms.Button btnMoneda500;
        private System.Windows.Forms.Button btnMoneda1000;
        private System.Windows.Forms.Button btnTotal;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Variables Locales"
        /// <summary>
        /// Compared with paranit in btnFinalizar_Click; when they match, any credit row (code "35")
        /// with an amount above zero is refused.
        /// </summary>
        private string ClienteContado = "222222222222";
        /// <summary>
        /// Stays null until Finalizar succeeds; Cancelar sets it back to null explicitly.
        /// </summary>
        public DataTable FormasPago { get; private set; } //Guarda la informacion de las metodos de pago
        private decimal ValorTotal = 0; //Guarda el total de la factura
        /// <summary>
        /// Set by Totalizar to paid minus total, so it is negative while the customer still owes;
        /// Finalizar copies it into each exported row's Devuelta.
        /// </summary>
        private decimal ValorCambio = 0; //Guarda el valor al cambio o devuelto
        /// <summary>
        /// In practice it holds the pending keypad action for AgregarControlFocusBilletes: an
        /// amount string to add, "Limpiar" to reset to 0, "Desacer" to drop the last digit, or
        /// empty for no change.
        /// </summary>
        private string ControlFoco = ""; //Guarda la caja de texto que tiene el foco
        /// <summary>
        /// Set from the focused row's Codigo on grid click or focus loss; while it is empty,
        /// btnLimpiarValor does nothing.
        /// </summary>
        private string FormaPago = ""; //Guarda el codigo de la Forma de Pago para determinar que teclado mostrar
        private string gNumero = ""; //Guarda el Numero
        /// <summary>
        /// Field name of the grid column focused at the last click or focus loss; keypad buttons
        /// act only when it is Valor or Descripcion, compared case-insensitively.
        /// </summary>
        private string FormaPagoColumn = ""; //Guarda campo que esta en foco de la forma de pago
        /// <summary>
        /// Only "E" adds a confirmation step in Finalizar; "F", "R" and any other value go straight
        /// on.
        /// </summary>
        private string TipoDocumento = "";
        /// <summary>
        /// Customer Nit used both for the cash-customer check and for the credit-limit lookup and
        /// update.
        /// </summary>
        private string paranit = "";
        /// <summary>
        /// Keyed by payment code and holding the bonus code and amount already redeemed, so
        /// pressing Finalizar again after a later failure reuses the earlier redemption instead of
        /// asking for and redeeming the bonus a second time.
        /// </summary>
        private Dictionary<string, Tuple<string, decimal>> BonosRedimidos = new Dictionary<string, Tuple<string, decimal>>(); //Bonos ya redimidos por forma de pago
        #endregion

        #region "Constructor"
        /// <summary>
        /// Any exception while loading is shown in frmErrores and swallowed, so the form can still
        /// open with an empty or partly configured grid.
        /// </summary>
        public drarolorFormasPagoPosBar(string Numero, string Tipo, decimal Valor, string Nit)
        {
            InitializeComponent();

            DataTable Formas = new DataTable();
            try
            {
                Tag = "26"; //Se envia para el control del formulario
                ValorTotal = Valor; //Guarda el Valor de la factura
                gNumero = Numero;
                TipoDocumento = Tipo;
                paranit = Nit;
                Formas = SELRAZO.ReglasNegocio.clsFormasPago.SeleccionarFormasPagoFactura(Numero, Tipo);
                grdDetalle.DataSource = Formas;
                ConfiguraAnchoColumnasGrid();
                btnFinalizar.Enabled = true;
                Totalizar();

                // Puts the cursor in the first row's Valor cell with its editor open, so the
                // cashier can type an amount immediately.
                vwDetalle.FocusedRowHandle = vwDetalle.GetRowHandle(0);
                vwDetalle.FocusedColumn = vwDetalle.Columns["Valor"];
                vwDetalle.ShowEditor();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                Formas.Dispose();
            }
        }

        /// <summary>
        /// Runs after the constructor: it sets the three display boxes, hides bookkeeping columns
        /// and totals again.
        /// </summary>
        private void drarolorFormasPagoPosBar_Load(object sender, EventArgs e)
        {
            try
            {
                // Rounding affects only the display; validations compare against the unrounded
                // ValorTotal, e.g. 10500.6 shows as 10501 but Finalizar still requires 10500.6.
                txtTotalFactura.EditValue = Math.Round(ValorTotal, 0);
                txtTotalCambio.EditValue = decimal.Parse("0");
                txtTotalPagado.EditValue = decimal.Parse("0");

                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["Tipo"].Visible = false;
                vwDetalle.Columns["Mes"].Visible = false;
                vwDetalle.Columns["Fecha"].Visible = false;
                vwDetalle.Columns["Devuelta"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;
                vwDetalle.Columns["FechaCobro"].Visible = false;
                vwDetalle.Columns["IdUsuario"].Visible = false;
                vwDetalle.Columns["IdBodega"].Visible = false;
                vwDetalle.Columns["IdCaja"].Visible = false;
                vwDetalle.Columns["Cheque"].Visible = false;
                vwDetalle.Columns["numerocajaapertura"].Visible = false;
                vwDetalle.Columns["Entidad"].Visible = false;
                vwDetalle.Columns["voucher"].Visible = false;
                // Needed because the two zero assignments above overwrite the Pagado and Cambio
                // values that the constructor's Totalizar had shown.
                Totalizar();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
        }
        #endregion

        #region "Funciones"
        /// <summary>
        /// Expects the bound table to contain every column named here; it runs from the
        /// constructor, so a failure there is reported by the constructor's handler.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            vwDetalle.Columns["Descripcion"].Caption = "Medio de Pago";
            vwDetalle.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
            vwDetalle.Columns["Descripcion"].OptionsColumn.ReadOnly = true;
            vwDetalle.Columns["voucher"].OptionsColumn.ReadOnly = true;
            vwDetalle.Columns["Bono"].OptionsColumn.ReadOnly = true;
            vwDetalle.Columns["CodigoBono"].OptionsColumn.ReadOnly = true;

            vwDetalle.Columns["Descripcion"].Width = 310;
            vwDetalle.Columns["Cheque"].Width = 110;
            vwDetalle.Columns["Entidad"].Width = 160;
            vwDetalle.Columns["Valor"].Width = 165;
            
            vwDetalle.Columns["Codigo"].Visible = false; //Oculta la columna de codigo de la tabla de datos 
            vwDetalle.Columns["MedioPago"].Visible = false; //Oculta la columna de codigo del medio de pago
            vwDetalle.Columns["Bono"].Visible = false;
            vwDetalle.Columns["CodigoBono"].Visible = false;

            //Formateamos la columna Valor
            vwDetalle.Columns["Valor"].DisplayFormat.FormatType = FormatType.Numeric;
            // "c0" shows the current culture's currency symbol with no decimals.
            vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c0";

            vwDetalle.Columns["Cheque"].Caption = "Cheque/Autorización";
        }

        /// <summary>
        /// Sums every row's Valor and refreshes Pagado and Cambio. Example: total 50000 with rows
        /// 20000 and 40000 gives paid 60000 and change 10000 in green; a single row of 30000 gives
        /// change -20000 in red.
        /// </summary>
        private void Totalizar()
        {
            DataRow DATOS = default(DataRow);
            try
            {
                // Commits the value still being typed in the active cell; without it the sum would
                // use the row's previous value.
                vwDetalle.PostEditor();
                decimal totalPagado = 0;
                ValorCambio = 0;
                for (int i = 0; i < vwDetalle.DataRowCount; i++)
                {
                    //Buscamos el registro por el ID seleccionado
                    DATOS = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    // Summing stops at the first row that has no DataRow behind it.
                    if (DATOS == null)
                    {
                        break;
                    }

                    // Empty amounts are written back as "0", which also keeps the later parses in
                    // Finalizar from failing on blanks.
                    if (DATOS["Valor"].ToString() == "") DATOS["Valor"] = "0";
                    totalPagado = totalPagado + decimal.Parse(DATOS["Valor"].ToString());
                }

                // Both branches set the same label and difference; only the color differs: red
                // while paid is below the total, green otherwise.
                if (totalPagado < ValorTotal)
                {
                    lblCambioDebe.Text = "Cambio";
                    txtTotalCambio.EditValue = totalPagado - ValorTotal;
                    ValorCambio = (totalPagado - ValorTotal);
                    txtTotalCambio.ForeColor = Color.Red;
                }
                else
                {
                    lblCambioDebe.Text = "Cambio";
                    txtTotalCambio.EditValue = totalPagado - ValorTotal;
                    ValorCambio = (totalPagado - ValorTotal);
                    txtTotalCambio.ForeColor = Color.FromArgb(0x0, 0xC0, 0x0); //Verde
                }
                txtTotalPagado.EditValue = totalPagado.ToString();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                DATOS = null;
            }
        }
        #endregion

        #region "Eventos"
        /// <summary>
        /// A null FormasPago tells the caller that no payment was confirmed.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            FormasPago = null;
            Close();
        }

        /// <summary>
        /// Every validation failure returns with the form still open and the Valor editor
        /// refocused; exceptions, including a failed bonus redemption, are shown in frmErrores and
        /// also leave the form open.
        /// </summary>
        private void btnFinalizar_Click(object sender, EventArgs e)
        {
            DataTable FP = new DataTable();
            DataRow DATOS;
            DataTable FPAnteriores = new DataTable();
            try
            {
                decimal TotalPagado = 0;
                decimal TotalSaldoC = 0;
                FPAnteriores = (DataTable)grdDetalle.DataSource;

                //Buscamos el registro por el ID seleccionado
                for (int i = 0; i < vwDetalle.RowCount; i++)
                {
                    DATOS = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    // Adds up all rows, positive or not; the coverage check below uses this raw
                    // sum, so overpayment is accepted and becomes change.
                    if (DATOS != null) TotalPagado = TotalPagado + decimal.Parse(DATOS["Valor"].ToString());

                    // Rows with code "35" are the credit line; the limit checks apply only when
                    // the credit amount is above zero.
                    if (DATOS["Codigo"].ToString() == "35" )
                    {
                        if (decimal.Parse(DATOS["Valor"].ToString()) > 0)
                        {
                            //Validar si el cliente es contado aplicamos esta regla de no pedir credito
                            if(paranit == ClienteContado)
                            {
                                MessageBox.Show(string.Format("Al cliente de contado no se le pueden hacer facturas a creditos, por favor verifique!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                vwDetalle.Focus();
                                vwDetalle.ShowEditor();
                                return;
                            }
                            else
                            {
                                TotalSaldoC = 0;
                                // SaldoCupo supplies the customer's remaining credit limit, which
                                // is re-read on every press of Finalizar.
                                TotalSaldoC = SELRAZO.ReglasNegocio.clsClientes.SaldoCupo(paranit);

                                if (decimal.Parse(DATOS["Valor"].ToString()) > TotalSaldoC)
                                {
                                    // Only users for whom modificacupoPOS returns true may enlarge
                                    // the limit; everyone else gets the warning below.
                                    if (SELRAZO.ReglasNegocio.clsUsuario.modificacupoPOS(drarolorLogin.IdUsuario.ToString()))
                                    {
                                        if (MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el saldo del cupo disponible del cliente Saldo: ({1}), ¿Desea ampliar el cupo del cliente?", decimal.Parse(DATOS["Valor"].ToString()).ToString("c2"), TotalSaldoC ), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            //Añadimos el nuevo valor al sado del cliente
                                            drarolorTecladoTactil ofrmTeclaTactil = new drarolorTecladoTactil("Cupo disponible: " + TotalSaldoC, (decimal.Parse(DATOS["Valor"].ToString()) - TotalSaldoC).ToString(), drarolorTecladoTactil.TipoDatos.Numeric);
                                            // The keyboard starts with the shortfall. Example:
                                            // credit 80000 against an available limit of 50000
                                            // prefills 30000, and the cashier may change it.
                                            ofrmTeclaTactil.ShowDialog();

                                            //Actualizamos el cupo del cliente
                                            SELRAZO.ReglasNegocio.clsClientes.ActualizarCupo(paranit, decimal.Parse(ofrmTeclaTactil.DatoModificado));

                                            btnFinalizar.Focus();
                                            ofrmTeclaTactil.Dispose();
                                            // Does not finish after updating the limit; the next
                                            // press of Finalizar re-reads SaldoCupo and repeats
                                            // every check.
                                            return;
                                        }
                                        else
                                            return;
                                    }
                                    else
                                    {
                                        MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el saldo del cupo disponible del cliente Saldo: ({1}), por favor verifique!", decimal.Parse(DATOS["Valor"].ToString()).ToString("c2"), TotalSaldoC), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        vwDetalle.Focus();
                                        vwDetalle.ShowEditor();
                                        return;
                                    }
                                    
                                }
                            }
                        }
                        //Verificar que el valor a credito no supere el total de la factura
                        if (decimal.Parse(DATOS["Valor"].ToString()) > ValorTotal)
                        {
                            // Checked for every credit row even when the limit suffices: credit
                            // can never exceed the document total.
                            MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el monto total de la factura ({1})!", decimal.Parse(DATOS["Valor"].ToString()).ToString("c2"), ValorTotal.ToString("c2")), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            vwDetalle.Focus();
                            vwDetalle.ShowEditor();
                            return;
                        }
                    }
                }

                //Validar que el pago cubra el total
                if (TotalPagado < ValorTotal)
                {
                    MessageBox.Show(string.Format("El monto ingresado ({0}) no alcanza para pagar el total ({1})!", TotalPagado.ToString("c2"), ValorTotal.ToString("c2")), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.Focus();
                    vwDetalle.ShowEditor();
                    return;
                }

                // Only the "E" type asks for confirmation; answering No leaves the form open.
                switch (TipoDocumento)
                {
                    case "F":
                        break;
                    case "R":
                        break;
                    case "E":
                        if (MessageBox.Show("¿Desea finalizar el egreso?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.No) return;
                        break;
                }

                //Obtenemos la estructura
                FP = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(0)).Table.Copy();
                // Copy followed by Clear leaves FP with the grid table's columns and no rows;
                // reading row 0 needs at least one row in the grid.
                FP.Rows.Clear();

                //Buscamos el registro por el ID seleccionado
                for (int i = 0; i < vwDetalle.RowCount; i++)
                {
                    DATOS = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));

                    if (DATOS["Valor"] == null) DATOS["Valor"] = 0;

                    //Validad que no insertemos datos 0
                    if (decimal.Parse(DATOS["Valor"].ToString()) <= 0) continue;

                    // The ID is blanked on the grid row itself before import, so both the grid and
                    // FP see the empty value.
                    if (DATOS["ID"].ToString().Length > 0) DATOS["ID"] = "";
                    // Every exported row carries the same change amount, not a per-method share.
                    DATOS["Devuelta"] = ValorCambio;

                    // ImportRow copies the row's values and state into FP; zero and negative rows
                    // were skipped above.
                    FP.ImportRow(DATOS);
                }

                //Agregar al detalle de formas de pago la forma de pago 10 (efectivo) cuando hay varias formas de pago
                if (FP.Rows.Count > 1)
                {
                    //Verificamos si se ha ingresado efectivo
                    bool incluyeefectivo = false;
                    // With two or more paying rows and none coded "10", a zero-valued EFECTIVO row
                    // carrying the change is appended. Example: card 30000 and bonus 25000 against
                    // 50000 produce a third row with Valor 0 and Devuelta 5000. A single paying
                    // row gets nothing added.
                    for(int i = 0; i < FP.Rows.Count; i++)
                    {
                        if (FP.Rows[i]["Codigo"].ToString() == "10") incluyeefectivo = true;
                    }

                    if(!incluyeefectivo)
                    {
                        // Only Codigo, Descripcion, Valor and Devuelta are filled; the other
                        // columns keep the table defaults.
                        DataRow nueva = FP.NewRow();
                        nueva["Codigo"] = "10";
                        nueva["Descripcion"] = "EFECTIVO";
                        nueva["Valor"] = "0";
                        nueva["Devuelta"] = ValorCambio;
                        FP.Rows.Add(nueva);
                    }
                }

                //recorrer los registros para redimir los que son bonos
                for(int i = 0; i < FP.Rows.Count; i++)
                {
                    // An empty Bono counts as false, which covers the added EFECTIVO row; any
                    // other text must parse as a bool.
                    bool bono = bool.Parse(FP.Rows[i]["Bono"].ToString() == "" ? "False" : FP.Rows[i]["Bono"].ToString());
                    if (bono && decimal.Parse(FP.Rows[i]["Valor"].ToString()) > 0)
                    {
                        string codigoFP = FP.Rows[i]["Codigo"].ToString();
                        decimal valorFP = decimal.Parse(FP.Rows[i]["Valor"].ToString());
                        // An earlier redemption is reused only when both the payment code and the
                        // amount match; changing the amount asks for and redeems a bonus again.
                        if (BonosRedimidos.ContainsKey(codigoFP) && BonosRedimidos[codigoFP].Item2 == valorFP)
                        {
                            FP.Rows[i]["CodigoBono"] = BonosRedimidos[codigoFP].Item1;
                            continue;
                        }

                        //Redimir bono como forma de pago
                        using (drarolorBonosRedimir Bonos = new drarolorBonosRedimir(decimal.Parse(FP.Rows[i]["Valor"].ToString())))
                        {
                            Bonos.StartPosition = FormStartPosition.CenterScreen;
                            Bonos.BringToFront();
                            // The dialog supplies the bonus code; leaving it empty abandons
                            // Finalizar with the form still open.
                            Bonos.ShowDialog();

                            if (!string.IsNullOrEmpty(Bonos.codigobono))
                            {
                                FP.Rows[i]["CodigoBono"] = Bonos.codigobono;

                                //Llamar al servicio web para redimir el bono
                                SELRAZO.WSImportar.SELRAZO redimir = new SELRAZO.WSImportar.SELRAZO();
                                string respuesta = "";
                                // When the urlwsbonos app setting is present, the bonus is
                                // redeemed through the web service at that URL; otherwise
                                // clsBonos.RedimirBono is used. Both receive the code, the amount
                                // and the company's trade name.
                                string urlwsbono = ConfigurationManager.AppSettings["urlwsbonos"];
                                if (!string.IsNullOrEmpty(urlwsbono))
                                {
                                    redimir.Url = urlwsbono;
                                    respuesta = redimir.RedimirBono(FP.Rows[i]["CodigoBono"].ToString(), decimal.Parse(FP.Rows[i]["Valor"].ToString()), SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial());
                                }
                                else
                                {
                                    respuesta = SELRAZO.ReglasNegocio.clsBonos.RedimirBono(FP.Rows[i]["CodigoBono"].ToString(), decimal.Parse(FP.Rows[i]["Valor"].ToString()), SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial());
                                }
                                
                                // Any reply other than exactly "OK" raises an exception, so
                                // FormasPago is not set and the form stays open.
                                if (respuesta != "OK")
                                {
                                    throw new Exception(string.Format("El bono {0} no se pudo redimir, por favor verifique!", FP.Rows[i]["CodigoBono"].ToString()));
                                }
                                // Recorded only after a successful reply, so a later failure on
                                // another row does not cause this bonus to be redeemed twice on
                                // retry.
                                BonosRedimidos[codigoFP] = Tuple.Create(Bonos.codigobono, valorFP);



                            }
                            else
                            {
                                Bonos.Dispose();
                                return;
                            }



                            Bonos.Dispose();
                        }
                    }
                }


                // The result is published before Close so the caller can read it once the form is
                // closed.
                FormasPago = FP;
                Close();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                FP.Dispose();
                DATOS = null;
            }
        }

        /// <summary>
        /// Each time the Valor editor opens, it gets a currency mask with no decimals and all its
        /// text selected, so typing replaces the old amount.
        /// </summary>
        private void vwDetalle_ShownEditor(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view.FocusedColumn.FieldName == "Valor")
            {
                DevExpress.XtraEditors.TextEdit textEdit = view.ActiveEditor as DevExpress.XtraEditors.TextEdit;
                textEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                textEdit.Properties.Mask.EditMask = "c0";
                textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;

                view.ActiveEditor.SelectAll();
                view.ShowEditor();
            }
        }

        /// <summary>
        /// Fires on every keystroke in the editor; writing the pending value into the row and
        /// re-totalling keeps Pagado and Cambio live while typing.
        /// </summary>
        private void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "Valor":
                    vwDetalle.SetRowCellValue(e.RowHandle, "Valor", e.Value);
                    Totalizar();
                    break;
            }
        }

        /// <summary>
        /// Clicking a keypad button takes focus from the grid, so this records the target row's
        /// code and column before the button's Click runs.
        /// </summary>
        private void vwDetalle_LostFocus(object sender, EventArgs e)
        {
            DataRow DATOS = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            try
            {
                if (DATOS == null) return;

                FormaPago = DATOS["Codigo"].ToString();
                FormaPagoColumn = vwDetalle.FocusedColumn.FieldName;
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                DATOS = null;
            }
        }

        /// <summary>
        /// The form has KeyPreview on, so this runs first for every key, but it does nothing.
        /// </summary>
        private void drarolorFormasPagoPosTactil_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Up:
                case Keys.Down:
                    // Up and Down move focus back into the view when it has rows, so arrow keys
                    // navigate the grid.
                    if (vwDetalle.RowCount > 0) vwDetalle.Focus();
                    break;
            }
        }

        /// <summary>
        /// Reopens the cell editor on first display and, through Activated, whenever the form
        /// regains focus, such as after an error or keyboard dialog.
        /// </summary>
        private void drarolorFormasPagoPosTactil_Shown(object sender, EventArgs e)
        {
            vwDetalle.ShowEditor();
        }

        private void drarolorFormasPagoPosTactil_Activated(object sender, EventArgs e)
        {
            vwDetalle.ShowEditor();
        }
        #endregion

        #region "Billetes"

        /// <summary>
        /// Applies ControlFoco to the focused row's Valor. Example: "20000" plus "5000" gives
        /// "25000"; "Desacer" turns "2500" into "250" and "5" into "0", and leaves "0" as it is.
        /// Nothing happens unless the recorded column is Valor or Descripcion.
        /// </summary>
        private void AgregarControlFocusBilletes()
        {
            DataRow DATOS = default(DataRow);
            try
            {
                //Buscamos el registro por el ID seleccionado
                DATOS = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (DATOS == null) return;

                int Fila = vwDetalle.FocusedRowHandle;

                switch (FormaPagoColumn.ToLower())
                {
                    case "valor":
                    case "descripcion":
                        switch (ControlFoco)
                        {
                            case "Desacer":
                                if (DATOS["Valor"].ToString() == "0") return;
                                string valorRecorridoDer = DATOS["Valor"].ToString().Remove(DATOS["Valor"].ToString().Length - 1);
                                if (valorRecorridoDer == "")
                                    DATOS["Valor"] = "0";
                                else
                                    DATOS["Valor"] = valorRecorridoDer;
                                break;
                            case "Limpiar":
                                DATOS["Valor"] = "0";
                                break;
                            case "":
                                break;
                            default:
                                // Adds the amount to the current value and stores the sum back as
                                // text; a non-numeric Valor raises an exception and the error
                                // dialog.
                                DATOS["Valor"] = (decimal.Parse(DATOS["Valor"].ToString()) + decimal.Parse(ControlFoco)).ToString();
                                break;
                        }
                        break;
                }
                // Restores the focused row and commits the edit so Totalizar sums the new value.
                vwDetalle.FocusedRowHandle = Fila;
                vwDetalle.UpdateCurrentRow();

                Totalizar();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                DATOS = null;
            }
        }
        #region "Eventos"
        /// <summary>
        /// Each denomination button stores its face value in ControlFoco and delegates; the 1000
        /// note and the 1000 coin add the same amount.
        /// </summary>
        private void btnBillete100mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "100000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete50mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "50000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete20mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "20000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete10mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "10000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete5mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "5000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete2mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "2000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete1mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "1000";
            AgregarControlFocusBilletes();
        }
        #endregion
        #endregion

        #region "Monedas"
        #region "Eventos"
        private void btnMoneda1000_Click(object sender, EventArgs e)
        {
            ControlFoco = "1000";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda500_Click(object sender, EventArgs e)
        {
            ControlFoco = "500";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda200_Click(object sender, EventArgs e)
        {
            ControlFoco = "200";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda100_Click(object sender, EventArgs e)
        {
            ControlFoco = "100";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda50_Click(object sender, EventArgs e)
        {
            ControlFoco = "50";
            AgregarControlFocusBilletes();
        }
        #endregion
        #endregion

        #region "Botones"
        private void btnLimpiarValor_Click(object sender, EventArgs e)
        {
            ControlFoco = "Limpiar";
            // Ignored until a grid click or focus loss has recorded a row.
            if (FormaPago == "") return;
            AgregarControlFocusBilletes();
        }
        #endregion

        /// <summary>
        /// Same recording as vwDetalle_LostFocus, for a direct click on a cell.
        /// </summary>
        private void vwDetalle_Click(object sender, EventArgs e)
        {
            DataRow DATOS = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            try
            {
                if (DATOS == null) return;

                FormaPago = DATOS["Codigo"].ToString();
                FormaPagoColumn = vwDetalle.FocusedColumn.FieldName;
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                DATOS = null;
            }
        }

        /// <summary>
        /// Zeroes every method and assigns the full total to the focused row. Example: total 48700
        /// with card 20000 and cash 10000, focus on cash: card 0, cash 48700, change 0.
        /// </summary>
        private void btnTotal_Click(object sender, EventArgs e)
        {
            DataRow DATOS = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            DataTable FPAnteriores = new DataTable();
            try
            {
                if (DATOS == null) return;

                int Fila = vwDetalle.FocusedRowHandle;
                FPAnteriores = (DataTable)grdDetalle.DataSource;

                //Colocamos en 0 a todas las formas de pago
                for (int i = 0; i < FPAnteriores.Rows.Count; i++)
                {
                    FPAnteriores.Rows[i]["Valor"] = "0";
                }
                // AcceptChanges marks the zeroed rows as unchanged before the table is bound
                // again.
                FPAnteriores.AcceptChanges();
                grdDetalle.DataSource = FPAnteriores;

                //Ponemos en la forma de pago el valor total
                DATOS["Valor"] = ValorTotal;

                vwDetalle.FocusedRowHandle = Fila;
                vwDetalle.UpdateCurrentRow();

                Totalizar();
            }
            catch (Exception ex)
            {
                using (frmErrores ofrmErrores = new frmErrores(ex))
                {
                    ofrmErrores.BringToFront();
                    ofrmErrores.ShowDialog(this);
                }
            }
            finally
            {
                DATOS = null;
                FPAnteriores.Dispose();
            }
        }

        #region "Diseñador"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the grid handlers (ShownEditor, CellValueChanging, Click,
        /// LostFocus) and the form handlers (Load, Shown, Activated, KeyDown); the keypad panel
        /// starts with Visible false.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalCambio = new DevExpress.XtraEditors.TextEdit();
            this.lblCambioDebe = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalPagado = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnFinalizar = new DevExpress.XtraEditors.SimpleButton();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.btnTotal = new System.Windows.Forms.Button();
            this.btnLimpiarValor = new System.Windows.Forms.Button();
            this.btnMoneda50 = new System.Windows.Forms.Button();
            this.btnMoneda100 = new System.Windows.Forms.Button();
            this.btnMoneda200 = new System.Windows.Forms.Button();
            this.btnMoneda500 = new System.Windows.Forms.Button();
            this.btnMoneda1000 = new System.Windows.Forms.Button();
            this.btnBillete1mil = new System.Windows.Forms.Button();
            this.btnBillete2mil = new System.Windows.Forms.Button();
            this.btnBillete5mil = new System.Windows.Forms.Button();
            this.btnBillete10mil = new System.Windows.Forms.Button();
            this.btnBillete20mil = new System.Windows.Forms.Button();
            this.btnBillete100mil = new System.Windows.Forms.Button();
            this.btnBillete50mil = new System.Windows.Forms.Button();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCambio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.Size = new System.Drawing.Size(931, 34);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(941, 393);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl7);
            this.layoutControl1.Controls.Add(this.grdDetalle);
            this.layoutControl1.Controls.Add(this.groupControl3);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 34);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-6, 206, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControl1.Size = new System.Drawing.Size(931, 723);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.txtTotalFactura);
            this.groupControl7.Controls.Add(this.labelControl11);
            this.groupControl7.Controls.Add(this.txtTotalCambio);
            this.groupControl7.Controls.Add(this.lblCambioDebe);
            this.groupControl7.Controls.Add(this.txtTotalPagado);
            this.groupControl7.Controls.Add(this.labelControl7);
            this.groupControl7.Controls.Add(this.btnCancelar);
            this.groupControl7.Controls.Add(this.btnFinalizar);
            this.groupControl7.Location = new System.Drawing.Point(3, 433);
            this.groupControl7.LookAndFeel.SkinName = "Office 2013";
            this.groupControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(606, 287);
            this.groupControl7.TabIndex = 29;
            this.groupControl7.TabStop = true;
            this.groupControl7.Text = "groupControl7";
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.EditValue = "0 €";
            this.txtTotalFactura.Location = new System.Drawing.Point(176, 9);
            this.txtTotalFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalFactura.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(352, 58);
            this.txtTotalFactura.TabIndex = 44;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.LineColor = System.Drawing.Color.Orange;
            this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl11.LineVisible = true;
            this.labelControl11.Location = new System.Drawing.Point(7, 13);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(157, 32);
            this.labelControl11.TabIndex = 43;
            this.labelControl11.Text = "Total a pagar";
            // 
            // txtTotalCambio
            // 
            this.txtTotalCambio.EditValue = "0";
            this.txtTotalCambio.Location = new System.Drawing.Point(176, 131);
            this.txtTotalCambio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotalCambio.Name = "txtTotalCambio";
            this.txtTotalCambio.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCambio.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.txtTotalCambio.Properties.Appearance.Options.UseFont = true;
            this.txtTotalCambio.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalCambio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalCambio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalCambio.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalCambio.Properties.Mask.EditMask = "c0";
            this.txtTotalCambio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalCambio.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalCambio.Properties.ReadOnly = true;
            this.txtTotalCambio.Size = new System.Drawing.Size(352, 58);
            this.txtTotalCambio.TabIndex = 42;
            // 
            // lblCambioDebe
            // 
            this.lblCambioDebe.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCambioDebe.LineColor = System.Drawing.Color.Orange;
            this.lblCambioDebe.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblCambioDebe.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.lblCambioDebe.LineVisible = true;
            this.lblCambioDebe.Location = new System.Drawing.Point(6, 136);
            this.lblCambioDebe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblCambioDebe.Name = "lblCambioDebe";
            this.lblCambioDebe.Size = new System.Drawing.Size(90, 32);
            this.lblCambioDebe.TabIndex = 41;
            this.lblCambioDebe.Text = "Cambio";
            // 
            // txtTotalPagado
            // 
            this.txtTotalPagado.EditValue = "0";
            this.txtTotalPagado.Location = new System.Drawing.Point(176, 70);
            this.txtTotalPagado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotalPagado.Name = "txtTotalPagado";
            this.txtTotalPagado.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 25.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPagado.Properties.Appearance.Options.UseFont = true;
            this.txtTotalPagado.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalPagado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalPagado.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalPagado.Properties.Mask.EditMask = "c0";
            this.txtTotalPagado.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalPagado.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalPagado.Properties.ReadOnly = true;
            this.txtTotalPagado.Size = new System.Drawing.Size(352, 58);
            this.txtTotalPagado.TabIndex = 50;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.LineColor = System.Drawing.Color.Orange;
            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.labelControl7.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new System.Drawing.Point(7, 70);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(89, 32);
            this.labelControl7.TabIndex = 35;
            this.labelControl7.Text = "Pagado";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Appearance.Options.UseBackColor = true;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Location = new System.Drawing.Point(63, 192);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(227, 74);
            this.btnCancelar.TabIndex = 105;
            this.btnCancelar.Text = "CANCELAR";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.Appearance.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnFinalizar.Appearance.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinalizar.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnFinalizar.Appearance.Options.UseBackColor = true;
            this.btnFinalizar.Appearance.Options.UseFont = true;
            this.btnFinalizar.Appearance.Options.UseForeColor = true;
            this.btnFinalizar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnFinalizar.Location = new System.Drawing.Point(306, 192);
            this.btnFinalizar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new System.Drawing.Size(222, 74);
            this.btnFinalizar.TabIndex = 76;
            this.btnFinalizar.Text = "FINALIZAR";
            this.btnFinalizar.Click += new System.EventHandler(this.btnFinalizar_Click);
            // 
            // grdDetalle
            // 
            this.grdDetalle.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            gridLevelNode1.RelationName = "Level1";
            this.grdDetalle.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdDetalle.Location = new System.Drawing.Point(3, 3);
            this.grdDetalle.LookAndFeel.SkinName = "Office 2013";
            this.grdDetalle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(606, 424);
            this.grdDetalle.TabIndex = 0;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
            // 
            // vwDetalle
            // 
            this.vwDetalle.Appearance.FocusedCell.BackColor = System.Drawing.Color.MediumAquamarine;
            this.vwDetalle.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwDetalle.Appearance.FocusedRow.BackColor = System.Drawing.Color.MediumAquamarine;
            this.vwDetalle.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwDetalle.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalle.Appearance.Row.Options.UseFont = true;
            this.vwDetalle.Appearance.SelectedRow.BackColor = System.Drawing.Color.MediumAquamarine;
            this.vwDetalle.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwDetalle.OptionsView.ColumnAutoWidth = false;
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            this.vwDetalle.RowHeight = 60;
            this.vwDetalle.ShownEditor += new System.EventHandler(this.vwDetalle_ShownEditor);
            this.vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanging);
            this.vwDetalle.Click += new System.EventHandler(this.vwDetalle_Click);
            this.vwDetalle.LostFocus += new System.EventHandler(this.vwDetalle_LostFocus);
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.btnTotal);
            this.groupControl3.Controls.Add(this.btnLimpiarValor);
            this.groupControl3.Controls.Add(this.btnMoneda50);
            this.groupControl3.Controls.Add(this.btnMoneda100);
            this.groupControl3.Controls.Add(this.btnMoneda200);
            this.groupControl3.Controls.Add(this.btnMoneda500);
            this.groupControl3.Controls.Add(this.btnMoneda1000);
            this.groupControl3.Controls.Add(this.btnBillete1mil);
            this.groupControl3.Controls.Add(this.btnBillete2mil);
            this.groupControl3.Controls.Add(this.btnBillete5mil);
            this.groupControl3.Controls.Add(this.btnBillete10mil);
            this.groupControl3.Controls.Add(this.btnBillete20mil);
            this.groupControl3.Controls.Add(this.btnBillete100mil);
            this.groupControl3.Controls.Add(this.btnBillete50mil);
            this.groupControl3.Location = new System.Drawing.Point(621, 3);
            this.groupControl3.LookAndFeel.SkinName = "Office 2013";
            this.groupControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(307, 717);
            this.groupControl3.TabIndex = 37;
            this.groupControl3.TabStop = true;
            this.groupControl3.Text = "groupControl3";
            this.groupControl3.Visible = false;
            // 
            // btnTotal
            // 
            this.btnTotal.BackColor = System.Drawing.Color.PowderBlue;
            this.btnTotal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTotal.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTotal.Location = new System.Drawing.Point(178, 2);
            this.btnTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(114, 95);
            this.btnTotal.TabIndex = 158;
            this.btnTotal.Text = "Total";
            this.btnTotal.UseVisualStyleBackColor = false;
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            // 
            // btnLimpiarValor
            // 
            this.btnLimpiarValor.BackgroundImage = global::SELRAZO.Properties.Resources.btnnuevo;
            this.btnLimpiarValor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLimpiarValor.Location = new System.Drawing.Point(178, 593);
            this.btnLimpiarValor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLimpiarValor.Name = "btnLimpiarValor";
            this.btnLimpiarValor.Size = new System.Drawing.Size(114, 93);
            this.btnLimpiarValor.TabIndex = 157;
            this.btnLimpiarValor.UseVisualStyleBackColor = true;
            this.btnLimpiarValor.Click += new System.EventHandler(this.btnLimpiarValor_Click);
            // 
            // btnMoneda50
            // 
            this.btnMoneda50.BackgroundImage = global::SELRAZO.Properties.Resources.moneda50;
            this.btnMoneda50.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda50.Location = new System.Drawing.Point(178, 495);
            this.btnMoneda50.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMoneda50.Name = "btnMoneda50";
            this.btnMoneda50.Size = new System.Drawing.Size(114, 95);
            this.btnMoneda50.TabIndex = 156;
            this.btnMoneda50.UseVisualStyleBackColor = true;
            this.btnMoneda50.Click += new System.EventHandler(this.btnMoneda50_Click);
            // 
            // btnMoneda100
            // 
            this.btnMoneda100.BackgroundImage = global::SELRAZO.Properties.Resources.moneda100;
            this.btnMoneda100.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda100.Location = new System.Drawing.Point(178, 396);
            this.btnMoneda100.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMoneda100.Name = "btnMoneda100";
            this.btnMoneda100.Size = new System.Drawing.Size(114, 96);
            this.btnMoneda100.TabIndex = 155;
            this.btnMoneda100.UseVisualStyleBackColor = true;
            this.btnMoneda100.Click += new System.EventHandler(this.btnMoneda100_Click);
            // 
            // btnMoneda200
            // 
            this.btnMoneda200.BackgroundImage = global::SELRAZO.Properties.Resources.moneda200;
            this.btnMoneda200.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda200.Location = new System.Drawing.Point(178, 298);
            this.btnMoneda200.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMoneda200.Name = "btnMoneda200";
            this.btnMoneda200.Size = new System.Drawing.Size(114, 95);
            this.btnMoneda200.TabIndex = 154;
            this.btnMoneda200.UseVisualStyleBackColor = true;
            this.btnMoneda200.Click += new System.EventHandler(this.btnMoneda200_Click);
            // 
            // btnMoneda500
            // 
            this.btnMoneda500.BackgroundImage = global::SELRAZO.Properties.Resources.moneda500;
            this.btnMoneda500.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda500.Location = new System.Drawing.Point(178, 199);
            this.btnMoneda500.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMoneda500.Name = "btnMoneda500";
            this.btnMoneda500.Size = new System.Drawing.Size(114, 96);
            this.btnMoneda500.TabIndex = 153;
            this.btnMoneda500.UseVisualStyleBackColor = true;
            this.btnMoneda500.Click += new System.EventHandler(this.btnMoneda500_Click);
            // 
            // btnMoneda1000
            // 
            this.btnMoneda1000.BackgroundImage = global::SELRAZO.Properties.Resources.monedamil;
            this.btnMoneda1000.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda1000.Location = new System.Drawing.Point(178, 101);
            this.btnMoneda1000.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnMoneda1000.Name = "btnMoneda1000";
            this.btnMoneda1000.Size = new System.Drawing.Size(114, 95);
            this.btnMoneda1000.TabIndex = 152;
            this.btnMoneda1000.UseVisualStyleBackColor = true;
            this.btnMoneda1000.Click += new System.EventHandler(this.btnMoneda1000_Click);
            // 
            // btnBillete1mil
            // 
            this.btnBillete1mil.BackgroundImage = global::SELRAZO.Properties.Resources.billetemil;
            this.btnBillete1mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete1mil.Location = new System.Drawing.Point(1, 593);
            this.btnBillete1mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete1mil.Name = "btnBillete1mil";
            this.btnBillete1mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete1mil.TabIndex = 151;
            this.btnBillete1mil.UseVisualStyleBackColor = true;
            this.btnBillete1mil.Click += new System.EventHandler(this.btnBillete1mil_Click);
            // 
            // btnBillete2mil
            // 
            this.btnBillete2mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete2mil;
            this.btnBillete2mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete2mil.Location = new System.Drawing.Point(1, 495);
            this.btnBillete2mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete2mil.Name = "btnBillete2mil";
            this.btnBillete2mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete2mil.TabIndex = 150;
            this.btnBillete2mil.UseVisualStyleBackColor = true;
            this.btnBillete2mil.Click += new System.EventHandler(this.btnBillete2mil_Click);
            // 
            // btnBillete5mil
            // 
            this.btnBillete5mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete5mil;
            this.btnBillete5mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete5mil.Location = new System.Drawing.Point(1, 396);
            this.btnBillete5mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete5mil.Name = "btnBillete5mil";
            this.btnBillete5mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete5mil.TabIndex = 149;
            this.btnBillete5mil.UseVisualStyleBackColor = true;
            this.btnBillete5mil.Click += new System.EventHandler(this.btnBillete5mil_Click);
            // 
            // btnBillete10mil
            // 
            this.btnBillete10mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete10mil;
            this.btnBillete10mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete10mil.Location = new System.Drawing.Point(1, 298);
            this.btnBillete10mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete10mil.Name = "btnBillete10mil";
            this.btnBillete10mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete10mil.TabIndex = 148;
            this.btnBillete10mil.UseVisualStyleBackColor = true;
            this.btnBillete10mil.Click += new System.EventHandler(this.btnBillete10mil_Click);
            // 
            // btnBillete20mil
            // 
            this.btnBillete20mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete20mil;
            this.btnBillete20mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete20mil.Location = new System.Drawing.Point(1, 199);
            this.btnBillete20mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete20mil.Name = "btnBillete20mil";
            this.btnBillete20mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete20mil.TabIndex = 147;
            this.btnBillete20mil.UseVisualStyleBackColor = true;
            this.btnBillete20mil.Click += new System.EventHandler(this.btnBillete20mil_Click);
            // 
            // btnBillete100mil
            // 
            this.btnBillete100mil.BackgroundImage = global::SELRAZO.Properties.Resources.billetecienmil;
            this.btnBillete100mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBillete100mil.Location = new System.Drawing.Point(1, 2);
            this.btnBillete100mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete100mil.Name = "btnBillete100mil";
            this.btnBillete100mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete100mil.TabIndex = 146;
            this.btnBillete100mil.UseVisualStyleBackColor = true;
            this.btnBillete100mil.Click += new System.EventHandler(this.btnBillete100mil_Click);
            // 
            // btnBillete50mil
            // 
            this.btnBillete50mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete50mil;
            this.btnBillete50mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete50mil.Location = new System.Drawing.Point(1, 101);
            this.btnBillete50mil.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBillete50mil.Name = "btnBillete50mil";
            this.btnBillete50mil.Size = new System.Drawing.Size(169, 95);
            this.btnBillete50mil.TabIndex = 145;
            this.btnBillete50mil.UseVisualStyleBackColor = true;
            this.btnBillete50mil.Click += new System.EventHandler(this.btnBillete50mil_Click);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.splitterItem1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(931, 723);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl3;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(618, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(313, 723);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdDetalle;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(612, 430);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl7;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 430);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(612, 293);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(612, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 723);
            // 
            // drarolorFormasPagoPosBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 757);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorFormasPagoPosBar";
            this.Ribbon = this.ribbon;
            this.ShowIcon = false;
            this.Tag = "26";
            this.Text = "Formas de Pago";
            this.Activated += new System.EventHandler(this.drarolorFormasPagoPosTactil_Activated);
            this.Load += new System.EventHandler(this.drarolorFormasPagoPosBar_Load);
            this.Shown += new System.EventHandler(this.drarolorFormasPagoPosTactil_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorFormasPagoPosTactil_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCambio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
