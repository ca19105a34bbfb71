/*
 * Runs the actions behind a point-of-sale invoicing form. Everything works on one shared
 * DataTable, the grid's DataSource. A selected line can be rebuilt into a visible base row plus
 * hidden component rows, chosen level by level through an article dialog. Quick checkout checks
 * the customer, voucher, open cash register and numbering sequence, saves the invoice with its
 * payment rows, may generate and transmit an electronic invoice, then prints and resets. The other
 * handlers dispatch option choices, set form state (IdConsecutivo, gIdMesero) that a later
 * checkout reads, or park the invoice and close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using SELRAZO.ReglasNegocio;
using RawPrint;
using SELRAZO.AccesoDatos;
using System.Linq;
using DevExpress.XtraPrinting;
using BarcodeLib;
using System.Data.SqlClient;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Configuration;
using System.Linq.Expressions;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace SELRAZO.Formularios
{
	public partial class drarolorFacturacionPosTextil : Form
	{
		/// <summary>
		/// Rebuilds the selected line with its components. The invoice is saved first, then the
		/// reference's optional components are queried. When there are any, one article dialog is
		/// shown per distinct level. The first accepted level deletes every row sharing the line's
		/// idregistro, re-adds the base line and appends its mandatory components. Each level then
		/// appends the components chosen in its dialog, and the prefactura button is clicked at the
		/// end.
		/// </summary>
		private void btnComponentes_Click(object sender, EventArgs e)
		{
			DataRow drCaptura = null;
			DataTable dt = new DataTable();
			DataTable dtLlegada = new DataTable();
			try
			{
				if (grdDetalle.CurrentCell == null)
					return;

				int rowIndex = grdDetalle.CurrentCell.RowIndex;
				if (grdDetalle.Rows[rowIndex].DataBoundItem == null)
					return;

				drCaptura = (grdDetalle.Rows[rowIndex].DataBoundItem as DataRowView).Row;
				
				if (drCaptura == null)
					return;

				// Hidden rows are components, so they cannot be expanded; an empty oculto counts
				// as false, and text that is neither empty nor a boolean makes bool.Parse throw
				// into the catch below.
				if (bool.Parse(drCaptura["oculto"].ToString() == "" ? "False" : drCaptura["oculto"].ToString()))
					return;

				// A line whose kitchen order was already sent cannot be changed; as with oculto,
				// an empty value is read as false.
				bool comandaenviada = bool.Parse((drCaptura["comandaenviada"].ToString() == "") ? "False" : drCaptura["comandaenviada"].ToString());

				if (comandaenviada)
				{
					MessageBox.Show(string.Format("No se puede modificar el producto {0} porque ya se le genero comanda!", drCaptura["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Nothing in the grid is touched unless the invoice saves successfully first.
				if (!GuardarFactura())
					return;

				// idregistro links a base line with all of its component rows; every row added
				// below reuses it, and the deletion below removes by it.
				string idregistro = drCaptura["idregistro"].ToString();
				dtLlegada = (DataTable)grdDetalle.DataSource;
				dt = clsReferencias.ConsultarOpcionales(drCaptura["IdReferencia"].ToString());

				if (dt.Rows.Count > 0)
				{
					DataRow _dtr;
					var dtNivelOpcional = dt.Clone();
					// Keeps the first row of each distinct nivel, in order of first appearance;
					// optionals at levels 1, 1 and 2 give two dialogs, one for level 1 and one for
					// level 2.
					dtNivelOpcional = dt.AsEnumerable().GroupBy(r => Convert.ToInt32(r["nivel"])).Select(g => g.First()).CopyToDataTable();

					for (int idxNivel = 0; idxNivel < dtNivelOpcional.Rows.Count; idxNivel++)
					{
						// The dialog receives the invoice number, the line's reference,
						// description, idregistro and quantity, and the current level.
						drarolorReferenciasArticulos refArticulo = new drarolorReferenciasArticulos(txtNumero.Text, drCaptura["IdReferencia"].ToString(), drCaptura["Descripcion"].ToString(), idregistro, decimal.Parse(drCaptura["Cantidad"].ToString()), drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtNivelOpcional.Rows[idxNivel]["nivel"].ToString()));

						refArticulo.StartPosition = FormStartPosition.CenterScreen;
						refArticulo.ShowDialog();

						// Cancelling at any level restores the selection and stops; rows already
						// appended for earlier levels are not removed here.
						if (refArticulo.gcancelar)
						{
							grdDetalle.ClearSelection();
							grdDetalle.FirstDisplayedScrollingRowIndex = rowIndex;
							grdDetalle.Refresh();
							grdDetalle.CurrentCell = grdDetalle.Rows[rowIndex].Cells["Descripcion"];
							grdDetalle.Rows[rowIndex].Selected = true;
							return;
						}

						if (dt != null)
						{
							dt.Rows.Clear();
							dt.Columns.Clear();
						}
						// From here dt holds the dialog's chosen components instead of the query
						// result, which was emptied just before.
						dt = refArticulo.dtResultado;
						if (dt != null)
						{
							// The base line rebuild and the mandatory components happen only once,
							// on the first level.
							if (idxNivel == 0)
							{
								// Limpiar las variables, porque pueden quedar contaminadas!
								LecturaItems_DescripcionRef = drCaptura["Descripcion"].ToString();
								LecturaItems_CodigoRef = drCaptura["IdReferencia"].ToString();
								LecturaItems_ID = drCaptura["ID"].ToString();
								LecturaItems_CantidadRef = decimal.Parse(drCaptura["Cantidad"].ToString());
								LecturaItems_Impoconsumo = decimal.Parse(drCaptura["impoconsumo"].ToString());
								LecturaItems_DescuentoRef = decimal.Parse(drCaptura["Descuento"].ToString());
								LecturaItems_EsServicio = bool.Parse((drCaptura["tipo"].ToString() == "") ? "False" : drCaptura["tipo"].ToString());
								LecturaItems_Valor = decimal.Parse(drCaptura["Valor"].ToString());
								LecturaItems_Costo = decimal.Parse(drCaptura["costo"].ToString());
								LecturaItems_IdBodega = drCaptura["idbodega"].ToString();
								// IVA, ipc, icui and ibua fall back to 0 when empty, while
								// Cantidad, impoconsumo, Descuento, Valor and costo must parse or
								// the whole action fails.
								LecturaItems_IVA = drCaptura["IVA"].ToString() == "" ? 0 : decimal.Parse(drCaptura["IVA"].ToString());
								LecturaItems_IPC = drCaptura["ipc"].ToString() == "" ? 0 : decimal.Parse(drCaptura["ipc"].ToString());
								LecturaItems_ICUI = drCaptura["icui"].ToString() == "" ? 0 : decimal.Parse(drCaptura["icui"].ToString());
								LecturaItems_IBUA = drCaptura["ibua"].ToString() == "" ? 0 : decimal.Parse(drCaptura["ibua"].ToString());
								//Eliminar la referencia base
								if (idregistro!= "" )
								{
									// Finds the base row and any earlier component rows with the
									// same idregistro; single quotes are doubled for the filter
									// expression, so a'b is matched as 'a''b'.
									DataRow[] dtrBase = dtLlegada.Select(string.Format("idregistro='{0}' ", idregistro.Replace("'", "''")));
									foreach (DataRow _dtrBase in dtrBase)
									{
										if (_dtrBase == null)
											return;
										dtLlegada = grdDetalle.DataSource as DataTable;
										//Eliminamos de la BD la referencia original
										SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(_dtrBase["ID"].ToString(), txtNumero.Text, _dtrBase["IdReferencia"].ToString());
										dtLlegada.Rows.Remove(_dtrBase);
										dtLlegada.AcceptChanges();
									}
									grdDetalle.DataSource = dtLlegada;

								}

								// Ingresamos la referencia a introducir en la factura
								drCaptura = dtLlegada.NewRow();
								drCaptura["IdReferencia"] = LecturaItems_CodigoRef;
								drCaptura["Descripcion"] = LecturaItems_DescripcionRef;
								drCaptura["Cantidad"] = LecturaItems_CantidadRef;
								drCaptura["Valor"] = LecturaItems_Valor;
								drCaptura["ipc"] = LecturaItems_IPC;
								drCaptura["impoconsumo"] = LecturaItems_Impoconsumo;
								drCaptura["IVA"] = LecturaItems_IVA;
								drCaptura["icui"] = LecturaItems_ICUI;
								drCaptura["ibua"] = LecturaItems_IBUA;
								drCaptura["estado"] = "0";
								drCaptura["oculto"] = false;
								drCaptura["Descuento"] = LecturaItems_DescuentoRef;
								drCaptura["tipo"] = LecturaItems_EsServicio;
								drCaptura["ID"] = LecturaItems_ID;
								drCaptura["idregistro"] = idregistro;
								drCaptura["costo"] = LecturaItems_Costo;
								drCaptura["idbodega"] = LecturaItems_IdBodega;

								dtLlegada.Rows.Add(drCaptura);
								grdDetalle.DataSource = dtLlegada;
								LimpiarControlesDetalle();
								DataTable _dt;
								// The reference's mandatory components are added on every rebuild
								// as hidden, non-printing rows with no discount.
								_dt = clsReferencias.ConsultarObligatorios(drCaptura["IdReferencia"].ToString());
								for (int loopObl = 0; loopObl < _dt.Rows.Count; loopObl++)
								{
									_dtr = dtLlegada.NewRow();
									// Builds a 16-character ID: an underscore followed by the
									// first 15 hex digits of a new GUID.
									_dtr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
									_dtr["IdReferencia"] = _dt.Rows[loopObl]["idcomponente"].ToString();
									_dtr["Descripcion"] = _dt.Rows[loopObl]["componente"].ToString();
									_dtr["Cantidad"] = decimal.Parse(_dt.Rows[loopObl]["cantidad"].ToString());
									_dtr["Valor"] = decimal.Parse(_dt.Rows[loopObl]["valor"].ToString());
									_dtr["ipc"] = clsReferencias.SeleccionarIPC(_dt.Rows[loopObl]["idcomponente"].ToString());
									_dtr["impoconsumo"] = decimal.Parse(_dt.Rows[loopObl]["impoconsumo"].ToString());
									_dtr["IVA"] = decimal.Parse(_dt.Rows[loopObl]["iva"].ToString());
									// A component with positive impoconsumo carries no IVA; iva 19
									// with impoconsumo 8 stores IVA 0.
									if (decimal.Parse(_dt.Rows[loopObl]["impoconsumo"].ToString()) > 0)
										_dtr["IVA"] = decimal.Parse("0");
									_dtr["Descuento"] = decimal.Parse("0");
									_dtr["estado"] = "0";
									_dtr["imprimir"] = false;
									_dtr["oculto"] = true;
									_dtr["idregistro"] = idregistro;
									_dtr["icui"] = clsReferencias.SeleccionarICUI(_dt.Rows[loopObl]["idcomponente"].ToString());
									_dtr["ibua"] = clsReferencias.SeleccionarIBUA(_dt.Rows[loopObl]["idcomponente"].ToString());
									_dtr["costo"] = decimal.Parse(_dt.Rows[loopObl]["costoreal"].ToString());
									_dtr["idbodega"] = _dt.Rows[loopObl]["idbodega"].ToString();

									dtLlegada.Rows.Add(_dtr);
								}
								grdDetalle.DataSource = dtLlegada;
								_dt.Dispose();
							}

							// Appends one hidden row per component chosen in this level's dialog,
							// using the same mapping as the mandatory components.
							for (int idx = 0; idx < dt.Rows.Count; idx++)
							{

								_dtr = dtLlegada.NewRow();
								_dtr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
								_dtr["IdReferencia"] = dt.Rows[idx]["idcomponente"].ToString();
								_dtr["Descripcion"] = dt.Rows[idx]["componente"].ToString();
								_dtr["Cantidad"] = decimal.Parse(dt.Rows[idx]["cantidad"].ToString());
								_dtr["Valor"] = decimal.Parse(dt.Rows[idx]["valor"].ToString());
								_dtr["ipc"] = clsReferencias.SeleccionarIPC(dt.Rows[idx]["idcomponente"].ToString());
								_dtr["impoconsumo"] = decimal.Parse(dt.Rows[idx]["impoconsumo"].ToString());
								_dtr["IVA"] = decimal.Parse(dt.Rows[idx]["iva"].ToString());
								if (decimal.Parse(dt.Rows[idx]["impoconsumo"].ToString()) > 0)
									_dtr["IVA"] = decimal.Parse("0");
								_dtr["Descuento"] = decimal.Parse("0");
								_dtr["estado"] = "0";
								_dtr["imprimir"] = false;
								_dtr["oculto"] = true;
								_dtr["idregistro"] = idregistro;
								_dtr["icui"] = clsReferencias.SeleccionarICUI(dt.Rows[idx]["idcomponente"].ToString());
								_dtr["ibua"] = clsReferencias.SeleccionarIBUA(dt.Rows[idx]["idcomponente"].ToString());
								_dtr["costo"] = decimal.Parse(dt.Rows[idx]["costoreal"].ToString());
								_dtr["idbodega"] = dt.Rows[idx]["idbodega"].ToString();

								dtLlegada.Rows.Add(_dtr);
							}
							grdDetalle.DataSource = dtLlegada;
						}
						refArticulo.Dispose();
					}
					dtNivelOpcional.Dispose();
					_dtr = null;
					// Runs only after every level was accepted, and only when the reference has
					// optionals.
					btnPreFactura.PerformClick();
				}

				// The selection and scroll position go back to the row index captured before the
				// rebuild.
				grdDetalle.ClearSelection();
				grdDetalle.FirstDisplayedScrollingRowIndex = rowIndex;
				grdDetalle.Refresh();
				grdDetalle.CurrentCell = grdDetalle.Rows[rowIndex].Cells["Descripcion"];
				grdDetalle.Rows[rowIndex].Selected = true;
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
			finally
			{
				// dt can be the dialog's result table at this point, so the null check matters
				// when a dialog returned nothing.
				if (dt != null)
					dt.Dispose();
				dtLlegada.Dispose();
			}
		}

		/// <summary>
		/// Quick checkout in one step. guardaractivado blocks a second run while one is in progress
		/// and is cleared in finally, including on every early return. After the checks, it saves
		/// through GuardarPOS, stores any discount justification and handles electronic invoicing.
		/// It then prints the invoice and order and starts a new invoice.
		/// </summary>
		private void btnCobroRapido_Click(object sender, EventArgs e)
		{
			DataTable dtDetalle = new DataTable();
			DataTable dtConsecutivo = new DataTable();
			DataTable dtFormasFactura = new DataTable();
			DataTable dtFormasFacturaOrigen = new DataTable();
			try
			{
				// A repeated click while checkout is running does nothing.
				if (guardaractivado)
					return;

				guardaractivado = true;
				chkespera.Checked = true;//Para que guarde la factura SIN modificar la fecha de creacion

				// If the ticket cannot be saved, checkout stops with chkespera still checked.
				if (!GuardarTicket())
					return;
				chkespera.Checked = false;

				string idConsecutivo = IdConsecutivo;

				// When the configuration value is SI and the customer document equals the fixed
				// value checked here, the configured default sequence replaces the form's; an
				// empty configured value keeps the form's.
				if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
				{
					if (txtIdCliente.Text == "222222222222")
					{
						string idconsecutivodefault = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
						if (!string.IsNullOrEmpty(idconsecutivodefault)) 
							idConsecutivo = idconsecutivodefault;
					}
				}

				if (idConsecutivo == "")
				{
					MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
				{
					MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtIdCliente.Focus();
					return;
				}

				dtDetalle = (DataTable)grdDetalle.DataSource;
				if (dtDetalle.Rows.Count == 0)
				{
					MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					grdDetalle.Focus();
					return;
				}

				// A typed voucher must not already be registered for this invoice; an empty
				// voucher is refused only when valeobligatorioenfactura is "1".
				if (!string.IsNullOrEmpty(txtVale.Text.Trim()))
				{
					if (clsFacturacion.ValeRegistrado(txtNumero.Text, txtVale.Text))
					{
						MessageBox.Show("El vale ingresado ya fue registrado, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtVale.Focus();
						return;
					}
				}
				else
				{
					if (clsConfiguracion.SeleccionarValor("valeobligatorioenfactura") == "1")
					{
						MessageBox.Show("Debe ingresar un vale, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				// The previous dates are kept so they can be restored if the save returns no
				// number.
				DateTime fechanota = dtmFecha;
				DateTime fechacreacion = dtmFechaCreacion;
				// Se retorna la fecha para cobro rapido 
				dtmFecha = DateTime.Now;
				dtmFechaCreacion = DateTime.Now;
				dtmFechaVencimiento = DateTime.Now;

				// An invoice without a number takes gIdVendedor as its seller when that is set.
				if(txtNumero.Text == "")
				{
					if (!string.IsNullOrEmpty(gIdVendedor))
					{
						gIdMesero = gIdVendedor;
						cmbVendedor.SelectedValue = gIdVendedor;
					}
				}

				if (gIdMesero.Trim() == "")
				{
					MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				string strResultado = "";
				// Rounds to whole units, halves away from zero: 1250.5 becomes 1251 and 1250.4
				// becomes 1250.
				decimal total = Totalizar();
				total = Math.Round(total, MidpointRounding.AwayFromZero);
				
				
				dtFormasFacturaOrigen = clsFormasPago.SeleccionarFormasPagoFactura("", "F");

				//    FORMAS DE PAGO
				DataRow[] drFormasPago;
				// The whole rounded total goes to the method with code "10", which the code below
				// labels EFECTIVO; if no such row exists, no method gets a value.
				drFormasPago = dtFormasFacturaOrigen.Select(string.Format("codigo='{0}'", "10"));
				if (dtFormasFacturaOrigen.Rows.Count > 0)
				{
					if (drFormasPago.Length > 0)
					{
						drFormasPago[0]["Valor"] = total;
					}
				}
				// Clone copies only the schema; the loop imports only methods with a positive
				// value, blanking their ID and setting Devuelta to 0, so a total of 1251 on code
				// "10" yields one row.
				dtFormasFactura = dtFormasFacturaOrigen.Clone();

				for (int i = 0; i < dtFormasFacturaOrigen.Rows.Count; i++)
				{
					DataRow dr = dtFormasFacturaOrigen.Rows[i];
					// A null or empty Valor is written back to the source row as 0 before it is
					// compared.
					if (dr["Valor"] == null) dr["Valor"] = 0;
					if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
					if (decimal.Parse(dr["Valor"].ToString()) <= 0) continue; 
					if (dr["ID"].ToString().Length > 0) dr["ID"] = "";                 
					dr["Devuelta"] = 0;
					dtFormasFactura.ImportRow(dr);                                 
				}

				//Se adiciona efectivo por defecto
				if (dtFormasFactura.Rows.Count > 1)
				{
					// Only when more than one method has a value is a zero-valued code "10" row
					// added, and only if none is present.
					bool existe = false;
					for (int x = 0; x < dtFormasFactura.Rows.Count; x++)
					{
						if (dtFormasFactura.Rows[x]["Codigo"].ToString() == "10") existe = true;
					}
					if (existe==false)
					{
						DataRow drNew = dtFormasFactura.NewRow();
						drNew["Codigo"] = "10";
						drNew["Descripcion"] = "EFECTIVO";
						drNew["Valor"] = "0";
						drNew["Devuelta"] = "0";
						dtFormasFactura.Rows.Add(drNew);
						drNew = null;
					}
				}

				

				// With no payable method, such as a zero total, checkout stops without a message.
				if (dtFormasFactura.Rows.Count == 0)
					return;
				// The logged-in user must have opened this cash register.
				if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
				{
					MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!", ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				dtConsecutivo = clsConsecutivos.Seleccionar(idConsecutivo);
				// Only the sequence's first row is read; a DBNull Contingencia cannot convert and
				// throws into the catch.
				bool fecontingencia = Convert.ToBoolean(dtConsecutivo.Rows[0]["Contingencia"]);
				// The availability and resolution-date checks stop the invoicing; the range check
				// only warns the user.
				if (!clsConsecutivos.ConsecutivoFacDisponible(idConsecutivo))
				{
					MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				string consecutivofinal = dtConsecutivo.Rows[0]["Hasta"].ToString().Trim();
				string consecutivoactual = dtConsecutivo.Rows[0]["Actual"].ToString().Trim();
				// transmitefe and fepos are false when empty and are used only by the electronic
				// invoice step.
				bool transmitefe = bool.Parse((dtConsecutivo.Rows[0]["transmitefe"].ToString() == "") ? "False" : dtConsecutivo.Rows[0]["transmitefe"].ToString());

				bool fepos = bool.Parse((dtConsecutivo.Rows[0]["fepos"].ToString() == "") ? "False" : dtConsecutivo.Rows[0]["fepos"].ToString());
				// The range check compares integers, so a non-numeric Actual or Hasta throws;
				// exceeding the range only warns.
				if (int.Parse(consecutivoactual) > int.Parse(consecutivofinal))
				{
					MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				if (!string.IsNullOrWhiteSpace(dtConsecutivo.Rows[0]["fechafinresolucion"].ToString()))
				{
					// Dates are compared as yyyyMMdd integers, ignoring time of day: a resolution
					// ending today is still valid, one ending yesterday stops checkout.
					if (int.Parse(DateTime.Parse(dtConsecutivo.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd")))
					{
						MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}


				if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";

				// Captured before the save overwrites txtNumero, so the order is printed under the
				// number the form had before checkout.
				string idPedido = txtNumero.Text;

				string IdSede = "";
				if (cmbSede.SelectedValue != null) IdSede = cmbSede.SelectedValue.ToString();

				// ----------------------------------------------------------
				// NUEVO FLUJO DE OBSERVACIONES POR DESCUENTO
				var justificacionDescuento = "";
				var tieneProductoConDescuento = false;
				var solicitaObservacionDescuento = false;

				// A justification is requested only when observaciondescuento is "1" and there is
				// either a global discount percentage or any line with Descuento above 0; a DBNull
				// Descuento makes Convert.ToDecimal throw.
				var tmpTextoObsDesc = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
				if (!string.IsNullOrEmpty(tmpTextoObsDesc) && tmpTextoObsDesc == "1")
				{
					solicitaObservacionDescuento = true;
				}

				if (Totales_PorcDescuento > 0)
				{
					tieneProductoConDescuento = true;
				}
				else
				{
					foreach (var r in dtDetalle.Rows.OfType<DataRow>())
					{
						if (Convert.ToDecimal(r["Descuento"]) > 0)
						{
							tieneProductoConDescuento = true;
							break;
						}
					}
				}

				if (tieneProductoConDescuento && solicitaObservacionDescuento)
				{
					using (drarolorInputBox input = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado"))
					{
						input.ShowDialog();
						// An empty justification cancels checkout before anything is saved.
						if (string.IsNullOrEmpty(input.Valor))
						{
							MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							input.Dispose();
							return;
						}

						justificacionDescuento = input.Valor;
					}
				}
				// ---------------------------------------------------------- 
				
				strResultado = clsFacturacion.GuardarPOS(idConsecutivo, "", txtNumero.Text, "", chkAnulado.Checked,
				IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero,
				Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja, dtDetalle, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, dtFormasFactura, strCodigoMesa, 0, "", 0, null, IdUsuario, IdSede, Totales_PorcentajePropina, chkTrasmitido.Checked,
				Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0,
				"", 0, 0, 0, 0, "", "",false,false,gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);

				// NUEVO FLUJO DE OBSERVACIONES POR DESCUENTO
				if (tieneProductoConDescuento && solicitaObservacionDescuento && !string.IsNullOrEmpty(strResultado) && !string.IsNullOrEmpty(justificacionDescuento))
				{
					// The justification is written after the save, keyed by the returned invoice
					// number, with typed parameters rather than concatenated SQL.
					using (clsAccesoDatos cls = new clsAccesoDatos())
					{
						string sqlActObs = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
						SqlParameter[] parametrosAct = new SqlParameter[]
						{
							new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar) {Value = justificacionDescuento},
							new SqlParameter("@Numero", SqlDbType.VarChar) {Value = strResultado}
						};

						cls.EjecutarComando(sqlActObs, parametrosAct);
					}
				}

				drFormasPago = null;

				// No number means the save failed: the dates are restored and the form keeps its
				// current invoice.
				if (strResultado == "")
				{
					dtmFecha = fechanota;
					dtmFechaCreacion = fechacreacion;
					return;
				}

				txtNumero.Text = strResultado;

				if (strResultado != "")
					SELRAZO.ReglasNegocio.clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);
				// FACTURA ELECTRÓNICA
				if (strResultado != "")
				{
					clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);
					///////INICIO GENERAR FE /////	
					if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
					{
						try
						{
							string consecutivo_fe = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
							//Generar FE al guardar la factura, solo si cumple estas condiciones
							if (!fecontingencia && idConsecutivo == consecutivo_fe && transmitefe)
							{
								GeneraCufeQR(strResultado);
							}
							else if (!fecontingencia && (fepos || transmitefe))
							{
								string resultado = GeneraCufeQR(strResultado);
								if (!string.IsNullOrEmpty(resultado))
								{
									// Transmission runs off the UI thread, so printing is not held
									// up. Errors are sent back through BeginInvoke to show the
									// error form, through the first open form once this one is
									// closed.
									Task.Run(() =>
									{
										try
										{
											TrasmitirFE(strResultado);
										}
										catch (Exception ex)
										{
											// Errors from the background task are marshalled to
											// this form while its handle exists, otherwise to the
											// first open form; with no open form, the error is not
											// shown.
											Control destino = (!this.IsDisposed && this.IsHandleCreated) ? (Control) this : ((Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null);
											if (destino != null)
											destino.BeginInvoke(new Action(() =>
											{
												using (var err = new frmErrores(ex))
												{
													err.BringToFront();
													err.ShowDialog();
												}
											}));
										}
									});
								}
							}

						}
						catch (Exception exFe)
						{
							using (var err = new frmErrores(exFe))
							{
								err.BringToFront();
								err.ShowDialog();
							}
						}

					}
					///////FIN GENERAR FE /////

					ImprimirFactura(txtNumero.Text, true, new System.Nullable<DateTime>());
					// Uses idPedido, the number held before saving, not the new invoice number.
					ImprimirComanda(idPedido);
				}

				// The form is reset only after a successful save and print, never on the early
				// returns above.
				NuevaFactura();
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
			finally
			{
				// Runs on every exit path, so a later click can start checkout again.
				guardaractivado = false;
				dtDetalle.Dispose();
				dtFormasFactura.Dispose();
				dtFormasFacturaOrigen.Dispose();
				dtConsecutivo.Dispose();
			}
		}

		private void drarolorFacturacionPosBarP_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Releases the table identified by strCodigoMesa when the form closes.
			clsVehiculos.LiberarMesa(strCodigoMesa);
		}

		/// <summary>
		/// Shows the options dialog and runs the action named by its TipoBoton, compared in
		/// lowercase; an unrecognised value does nothing. A null value throws on ToLower and is
		/// reported through the error form. The options form is disposed in finally on every path.
		/// </summary>
		private void btnMasOpciones_Click(object sender, EventArgs e)
		{
			drarolorOpcionesFacturador frmopciones = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
			try
			{
				frmopciones.BringToFront();
				frmopciones.StartPosition = FormStartPosition.CenterScreen;
				frmopciones.ShowDialog();
				string opcion = frmopciones.TipoBoton;
				switch (opcion.ToLower())
				{
					case "copiafactura":
						this.CopiaFactura();
						break;
					case "cambiarformaspago":
						this.CambiarFormasPago();
						break;
					case "anularfactura":
						this.Anular();
						break;
					case "tiempoenviocomanda":
						this.TiempoEnvioComanda();
						break;
					case "productosagotados":
						this.ProductosAgotados();
						break;
					case "abrircajonmonedero":
						this.AbrirCajonMonedero();
						break;
					case "ingresocaja":
						this.IngresoCaja();
						break;
					case "descuentoglobal":
						this.DescuentoGlobal();
						break;
					case "descuentounitario":
						this.DescuentoUnitario();
						break;
					case "reimprimircomanda":
						this.ReimprimirComanda();
						break;
					case "abonoscartera":
						this.AbonosACartera();
						break;
					case "ajuntarmesas":
						this.AjuntarMesas();
						break;
					case "domicilios":
						this.Domicilios();
						break;
					case "detallefactura":
						this.DetalleFactura();
						break;
					case "ultimasfacturas":
						this.UltimasFacturas();
						break;
					case "facturaelectronica":
						this.FacturaElectronica();
						break;
					case "cambiarvendedor":
						this.CambiarVendedor();
						break;
					case "facturasenesperas":
						this.FacturasEnEsperas();
						break;
					case "anulardata":
						this.AnularDatafono();
						break;
					case "borraranulacion":
						this.BorrarAnulacionDatafono();
						break;
					case "borrarcompra":
						this.BorrarCompraDatafono();
						break;
					case "listaprecios":
						this.SeleccionarListaPrecios();
						break;
					case "notascredito":
						// Credit notes open non-modally, and only when the user has permission and
						// no such form is already open.
						drarolorNotasClientesPOS form = new drarolorNotasClientesPOS(IdCaja, IdUsuario);
						if (!General.ValidarPermisosFormulario(form))
							return;
						if (!General.ValidaFormAbierto(form))
						{
							form.StartPosition = FormStartPosition.CenterScreen;
							form.BringToFront();
							form.Show();
						}
						break;
					case "notas":
						// The notes dialog starts from the current observations, and whatever it
						// returns replaces them.
						drarolorNotas frmNota = new drarolorNotas(this.txtObservaciones.Text);
						frmNota.BringToFront();
						frmNota.StartPosition = FormStartPosition.CenterScreen;
						frmNota.ShowDialog();
						this.txtObservaciones.Text = frmNota.gnota;
						frmNota.Dispose();
						break;
				}
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
			finally
			{
				frmopciones.Dispose();
			}
		}

		private void FacturaElectronica()
		{
			try
			{
				// Sets IdConsecutivo, which quick checkout reads as its sequence, and marks the
				// form in red; an empty selection leaves the current sequence and shows a message.
				drarolorSeleccionarConsecutivoFE frmConsecutivo = new drarolorSeleccionarConsecutivoFE(this.IdCaja);
				frmConsecutivo.StartPosition = FormStartPosition.CenterScreen;
				frmConsecutivo.BringToFront();
				frmConsecutivo.ShowDialog();
				if (string.IsNullOrEmpty(frmConsecutivo.IdConsecutivo))
				{
					frmConsecutivo.Dispose();
					MessageBox.Show("Facturación electrónica no configurada, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				IdConsecutivo = frmConsecutivo.IdConsecutivo;
				this.labelFamilia.Appearance.BackColor2 = Color.Red;
				this.labelFamilia.Appearance.BackColor = Color.Red;
				this.labelFamilia.Text = "FACTURA ELECTRÓNICA";

				frmConsecutivo.Dispose();
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
		}

		private void CambiarVendedor()
		{
			try
			{
				drarolorSeleccionarMesero frmMesero = new drarolorSeleccionarMesero();
				frmMesero.StartPosition = FormStartPosition.CenterScreen;
				frmMesero.ShowDialog();
				// The seller chosen in the dialog is assigned. Closing it without a choice keeps the
				// current seller.
				if (string.IsNullOrEmpty(frmMesero.Documento))
				{
					frmMesero.Dispose();
					return;
				}
				// gIdMesero is the seller passed to the save; the combo is updated only to display
				// it.
				this.gIdMesero = frmMesero.Documento;
				cmbVendedor.SelectedValue = this.gIdMesero;
				frmMesero.Dispose();
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
		}

		/// <summary>
		/// Moves the customer to another of the four price lists. Lines already on the invoice keep
		/// their prices; the next products read the new list.
		/// </summary>
		private void SeleccionarListaPrecios()
		{
			try
			{
				if (string.IsNullOrEmpty(txtIdCliente.Text.Trim()))
				{
					MessageBox.Show("Debe seleccionar un cliente para cambiar su lista de precios", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				drarolorInputBox frm = new drarolorInputBox(this.Text, "Ingrese la lista de precios (1 a 4) para el cliente " + txtNombreCliente.Text);
				frm.ShowDialog();
				int lista;
				// Only whole numbers from 1 to 4 are accepted; "5", "2.5" or a cancelled dialog
				// return without a message.
				if (!int.TryParse(frm.Valor, out lista) || lista < 1 || lista > 4) return;
				using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
				{
					// Updates the customer row matching the trimmed id; the success message
					// appears whether or not a row matched.
					bd.EjecutarComando("UPDATE Clientes SET ListaPrecio = @ListaPrecio WHERE IdCliente = @IdCliente", new System.Data.SqlClient.SqlParameter[]
					{
						new System.Data.SqlClient.SqlParameter("@ListaPrecio", lista),
						new System.Data.SqlClient.SqlParameter("@IdCliente", txtIdCliente.Text.Trim())
					});
				}
				MessageBox.Show("Lista de precios actualizada correctamente", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
		}

		/// <summary>
		/// Parks the current invoice and opens the list of waiting invoices. An invoice with lines
		/// is saved in waiting mode and its order printed. A numbered invoice with no lines instead
		/// has its tables released. A failed save stops before the list opens; otherwise this form
		/// closes.
		/// </summary>
		private void FacturasEnEsperas()
		{
			try
			{
				// chkespera stays checked so the save below stores the invoice as waiting.
				this.chkespera.Checked = true;
				if (string.IsNullOrEmpty(txtNumero.Text))
				{
					if (((DataTable)grdDetalle.DataSource).Rows.Count > 0)
					{
						if (!this.GuardarFactura())
							return;
						this.ImprimirComanda(txtNumero.Text);
					}
				}
				else
				{
					if (((DataTable)grdDetalle.DataSource).Rows.Count == 0)
						SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);
					else
					{
						if (!this.GuardarFactura())
							return;
						this.ImprimirComanda(txtNumero.Text);
					}
				}
				drarolorFacturasEnEsperas frmEsperas = new drarolorFacturasEnEsperas(IdCaja);
				frmEsperas.BringToFront();
				frmEsperas.StartPosition = FormStartPosition.CenterScreen;
				frmEsperas.Show();
				this.Close();
			}
			catch (Exception ex)
			{
				frmErrores frmerror = new frmErrores(ex);
				frmerror.BringToFront();
				frmerror.ShowDialog(this);
				frmerror.Dispose();
			}
		}
	}
}
