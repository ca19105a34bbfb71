/*
 * Handles the reject button in the Rappi orders grid. It resolves the target row, allows only
 * "Pendiente" orders, asks for confirmation, and builds a modal dialog in code to choose a reason.
 * It then calls _rappiApi.RechazarOrdenAsync behind a wait dialog and reloads the grid through
 * ActualizarOrdenes only when the call reports success. The shared field _filaClickeada is read
 * first and then reset to -1 once an order has been found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : XtraForm
    {
        // ========== BOTÓN RECHAZAR ==========

        private async void RepBtnRechazar_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // A recorded click row wins over the focused row. For example, _filaClickeada = 3
            // targets row 3, while -1 falls back to FocusedRowHandle. A negative result, such as
            // no focused row, ends the handler.
            int fila = _filaClickeada >= 0 ? _filaClickeada : vistaOrdenes.FocusedRowHandle;
            if (fila < 0) return;

            var orden = vistaOrdenes.GetRow(fila) as OrdenRappi;
            if (orden == null) return;
            // The reset happens only after a valid order is obtained, so the early returns above
            // leave _filaClickeada unchanged.
            _filaClickeada = -1;

            // Verificar que solo se puedan rechazar órdenes en estado Pendiente
            if (orden.Status != "Pendiente")
            {
                // The check is an exact, case-sensitive match on the Spanish literal, so any other
                // spelling or state is refused here.
                XtraMessageBox.Show("Solo se pueden rechazar órdenes en estado Pendiente.", "Información",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Confirmar rechazo
            var resultado = XtraMessageBox.Show(
                $"¿Está seguro que desea rechazar la orden {orden.OrderId}?",
                "Confirmar rechazo",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            // Any answer other than Yes, including closing the box, aborts before the reason
            // dialog is built.
            if (resultado != DialogResult.Yes) return;

            // Solicitar motivo de rechazo
            using (var frmMotivo = new Form())
            {
                frmMotivo.Text = "Motivo de rechazo";
                frmMotivo.Size = new System.Drawing.Size(450, 200);
                frmMotivo.StartPosition = FormStartPosition.CenterParent;
                frmMotivo.FormBorderStyle = FormBorderStyle.FixedDialog;
                frmMotivo.MaximizeBox = false;
                frmMotivo.MinimizeBox = false;
                frmMotivo.BackColor = Color.White;

                var lblMotivo = new Label
                {
                    Text = "Seleccione el motivo del rechazo:",
                    Location = new System.Drawing.Point(20, 20),
                    Size = new System.Drawing.Size(200, 20),
                    Font = new System.Drawing.Font("Segoe UI", 10F)
                };
                frmMotivo.Controls.Add(lblMotivo);

                // DropDownList blocks free text, and SelectedIndex = 0 guarantees that
                // SelectedItem is not null when it is read after the dialog closes. The chosen
                // text is sent to the API exactly as listed.
                var cboMotivo = new ComboBox
                {
                    Items = {
                "The order has invalid items",
                "Productos no disponibles",
                "Restaurante cerrado",
                "Exceso de pedidos",
                "Problema técnico",
                "Otro motivo"
            },
                    Location = new System.Drawing.Point(20, 50),
                    Size = new System.Drawing.Size(400, 25),
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    SelectedIndex = 0,
                    Font = new System.Drawing.Font("Segoe UI", 10F)
                };
                frmMotivo.Controls.Add(cboMotivo);

                // Setting DialogResult on the button makes a click close the modal dialog and
                // return OK without a Click handler.
                var btnAceptar = new Button
                {
                    Text = "Rechazar Orden",
                    DialogResult = DialogResult.OK,
                    Location = new System.Drawing.Point(240, 120),
                    Size = new System.Drawing.Size(100, 30),
                    BackColor = System.Drawing.Color.FromArgb(231, 76, 60),
                    ForeColor = System.Drawing.Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold)
                };
                frmMotivo.Controls.Add(btnAceptar);

                var btnCancelar = new Button
                {
                    Text = "Cancelar",
                    DialogResult = DialogResult.Cancel,
                    Location = new System.Drawing.Point(350, 120),
                    Size = new System.Drawing.Size(80, 30),
                    BackColor = System.Drawing.Color.Gray,
                    ForeColor = System.Drawing.Color.White,
                    FlatStyle = FlatStyle.Flat,
                    Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold)
                };
                frmMotivo.Controls.Add(btnCancelar);

                // Cancel or the window's close box returns something other than OK, so nothing is
                // sent.
                if (frmMotivo.ShowDialog() == DialogResult.OK)
                {
                    var motivoRechazo = cboMotivo.SelectedItem.ToString();
                    // The wait dialog stays open until this block ends, which covers the result
                    // message boxes and the grid refresh as well as the API call.
                    using (var espera = new WaitDialogForm("Rechazando orden...", "Por favor espere"))
                    {
                        try
                        {
                            var ok = await _rappiApi.RechazarOrdenAsync(orden.OrderId, motivoRechazo);
                            if (ok)
                            {
                                XtraMessageBox.Show(
                                    $"Orden {orden.OrderId} rechazada correctamente.\nMotivo: {motivoRechazo}",
                                    "Orden Rechazada",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Reloading happens only on success, so the grid shows the order's
                                // new state.
                                await ActualizarOrdenes();
                            }
                            else
                            {
                                // A false result leaves the grid untouched, and the order stays
                                // Pendiente for another try.
                                XtraMessageBox.Show(
                                    $"No se pudo rechazar la orden {orden.OrderId}. Intente nuevamente.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            // This catch also covers failures from ActualizarOrdenes. Because the
                            // handler is async void, an exception not caught here would escape to
                            // the UI message loop.
                            XtraMessageBox.Show(
                                $"Error al rechazar la orden:\n{ex.Message}",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }
    }
}
