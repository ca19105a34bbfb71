/*
 * A Windows Forms window with three tabs for editing a store's schedules on a remote service:
 * regular weekday time slots, holiday days and special days. Each button handler reads the inputs
 * on its own tab and formats times as "HH:mm:ss". It then awaits one call on the shared _rappiApi
 * client, reports the outcome in a MessageBox and refreshes that tab's grid. Create, update and
 * add calls return JSON text that MostrarResultadoEnGrid parses and shows as a single row. The two
 * query calls return objects that are read dynamically and flattened into DiaFestivoInfo or
 * DiaEspecialInfo rows. While a call is pending, its button is disabled and the form shows a wait
 * cursor; both are restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocios;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Formulario para gestionar los horarios de Rappi
    /// Permite consultar, crear, actualizar y eliminar franjas horarias
    /// </summary>
    public class drarolorHorariosRappi : Form
    {
        /// <summary>
        /// The single client every handler uses for remote calls. The constructor creates it right
        /// after the controls are built, so it is set before the form can be shown or clicked.
        /// </summary>
        private clsRappiApi _rappiApi;

        /// <summary>
        /// The controls below are created and laid out in InitializeComponent. All three grids are
        /// read-only, allow only one selected row and select whole rows.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabHorarioRegular;
        private TabPage tabDiasFestivos;
        private TabPage tabDiasEspeciales;
        private Panel panel1;
        /// <summary>
        /// Shows the JSON returned by create and update as one row. Deleting a slot clears it and
        /// does not query again.
        /// </summary>
        private DataGridView dgvHorarioRegular;
        private Panel panel2;
        private Button btnEliminarHorarioRegular;
        private Button btnActualizarHorarioRegular;
        private Button btnCrearHorarioRegular;
        private GroupBox groupBox1;
        /// <summary>
        /// This picker and dtpHoraInicio use the custom "HH:mm:ss" format with up/down arrows, so
        /// only the time of day is edited. Update and create both read them.
        /// </summary>
        private DateTimePicker dtpHoraFin;
        private DateTimePicker dtpHoraInicio;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Holds seven "code - name" items such as "mon - Lunes". Only the code before the dash is
        /// sent to the service.
        /// </summary>
        private ComboBox cmbDia;
        private Label label1;
        private Panel panel3;
        private DataGridView dgvHorariosFestivos;
        private Panel panel4;
        private Button btnEliminarFranjaFestivo;
        private Button btnAgregarFranjaFestivo;
        private Button btnConsultarFestivos;
        private GroupBox groupBox2;
        private DateTimePicker dtpHoraFinFestivo;
        private DateTimePicker dtpHoraInicioFestivo;
        private Label label4;
        private Label label5;
        /// <summary>
        /// The holiday ID is typed in by hand and is not taken from a grid row. It is passed to the
        /// service unchanged.
        /// </summary>
        private TextBox txtHolidayDayId;
        private Label label6;
        private Panel panel5;
        private DataGridView dgvDiasEspeciales;
        private Panel panel6;
        private Button btnEliminarDiaEspecial;
        private Button btnAgregarFranjaDiaEspecial;
        private Button btnCrearDiaEspecial;
        private Button btnConsultarEspeciales;
        private GroupBox groupBox3;
        /// <summary>
        /// This one ID box is shared by "add slot to special day" and "delete special day". A
        /// successful delete clears it.
        /// </summary>
        private TextBox txtSpecialDayId;
        private Label label12;
        private DateTimePicker dtpHoraFinEspecial;
        private DateTimePicker dtpHoraInicioEspecial;
        private Label label7;
        private Label label8;
        /// <summary>
        /// Month is limited to 1–12 and numDia to 1–31. The two bounds are independent, so day 31
        /// can be chosen with any month.
        /// </summary>
        private NumericUpDown numMes;
        private NumericUpDown numDia;
        private TextBox txtNombreDiaEspecial;
        private Label label11;
        private Label label10;
        private Label label9;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        public drarolorHorariosRappi()
        {
            // Builds every control and wires the Click and Load handlers. The client is created
            // afterwards, still before any handler can run.
            InitializeComponent();
            _rappiApi = new clsRappiApi();
        }

        /// <summary>
        /// Evento que se ejecuta al cargar el formulario
        /// </summary>
        private void drarolorHorariosRappi_Load(object sender, EventArgs e)
        {
            // The designer fills seven items, so this normally selects index 0 ("mon - Lunes").
            // The guard only matters if the list were emptied.
            if (cmbDia.Items.Count > 0)
            {
                cmbDia.SelectedIndex = 0;
            }

            // DateTime.Today.AddHours(8) is today at 08:00:00 and AddHours(20) is 20:00:00. Only
            // the time part is later read through ToString("HH:mm:ss"), so the date never reaches
            // the service. All six pickers start at the same 08:00–20:00 range.
            dtpHoraInicio.Value = DateTime.Today.AddHours(8);
            dtpHoraFin.Value = DateTime.Today.AddHours(20);
            dtpHoraInicioFestivo.Value = DateTime.Today.AddHours(8);
            dtpHoraFinFestivo.Value = DateTime.Today.AddHours(20);
            dtpHoraInicioEspecial.Value = DateTime.Today.AddHours(8);
            dtpHoraFinEspecial.Value = DateTime.Today.AddHours(20);
        }

        #region TAB 1 - HORARIO REGULAR

        /// <summary>
        /// Evento click del botón Crear Horario Regular
        /// </summary>
        private async void btnCrearHorarioRegular_Click(object sender, EventArgs e)
        {
            try
            {
                // The combo uses DropDownList style, so no text can be typed in. The index is -1
                // only when no item is selected.
                if (cmbDia.SelectedIndex < 0)
                {
                    MessageBox.Show("Por favor seleccione un día de la semana", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // For example, "wed - Miércoles" split on '-' gives "wed " as its first part, and
                // Trim turns that into "wed". Adding an item without a dash would send the whole
                // text.
                string diaSeleccionado = cmbDia.SelectedItem.ToString().Split('-')[0].Trim();
                // "HH" is the 24-hour clock: a picker showing 8:30 PM yields "20:30:00". The code
                // does not check that the start comes before the end.
                string horaInicio = dtpHoraInicio.Value.ToString("HH:mm:ss");
                string horaFin = dtpHoraFin.Value.ToString("HH:mm:ss");

                // Disabling the button stops a second click from starting another call while this
                // one is awaited. The finally block re-enables it on every path, including the
                // early return above.
                btnCrearHorarioRegular.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // Awaiting in a WinForms handler resumes on the UI thread, so the MessageBox and
                // grid updates below touch controls from the right thread.
                string resultado = await _rappiApi.CrearFranjaHorariaAsync(diaSeleccionado, horaInicio, horaFin);

                MessageBox.Show("Franja horaria creada exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The returned text is expected to be JSON. If parsing fails,
                // MostrarResultadoEnGrid shows its own error after the success dialog.
                MostrarResultadoEnGrid(dgvHorarioRegular, resultado);
            }
            catch (Exception ex)
            {
                // An exception escaping an async void handler would be rethrown on the UI context.
                // Catching it here turns any failure into an error dialog.
                MessageBox.Show($"Error al crear franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnCrearHorarioRegular.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Actualizar Horario Regular
        /// </summary>
        private async void btnActualizarHorarioRegular_Click(object sender, EventArgs e)
        {
            try
            {
                // A row must be selected, but its contents are not read. The ID to update comes
                // from the InputBox that follows.
                if (dgvHorarioRegular.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Por favor seleccione una franja horaria para actualizar", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // InputBox returns an empty string when the user cancels, so the check below
                // treats Cancel and a blank entry the same way.
                string scheduleId = Microsoft.VisualBasic.Interaction.InputBox("Ingrese el ID de la franja horaria a actualizar:", "ID Franja Horaria", "");

                if (string.IsNullOrEmpty(scheduleId))
                    return;

                // Takes the new times from the regular-tab pickers. The weekday combo is not sent
                // on update.
                string horaInicio = dtpHoraInicio.Value.ToString("HH:mm:ss");
                string horaFin = dtpHoraFin.Value.ToString("HH:mm:ss");

                btnActualizarHorarioRegular.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // Only the slot ID and the two times go to the service. The result is displayed
                // the same way as in the create handler.
                string resultado = await _rappiApi.ActualizarFranjaHorariaAsync(scheduleId, horaInicio, horaFin);

                MessageBox.Show("Franja horaria actualizada exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                MostrarResultadoEnGrid(dgvHorarioRegular, resultado);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al actualizar franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnActualizarHorarioRegular.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Eliminar Horario Regular
        /// </summary>
        private async void btnEliminarHorarioRegular_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike update, deleting does not require a row to be selected in the grid.
                string scheduleId = Microsoft.VisualBasic.Interaction.InputBox("Ingrese el ID de la franja horaria a eliminar:", "ID Franja Horaria", "");

                if (string.IsNullOrEmpty(scheduleId))
                    return;

                // Confirmation comes before the button is disabled, so answering No leaves the
                // form exactly as it was.
                DialogResult confirmar = MessageBox.Show($"¿Está seguro de eliminar la franja horaria con ID {scheduleId}?", "Confirmar eliminación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (confirmar != DialogResult.Yes)
                    return;

                btnEliminarHorarioRegular.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // There are three outcomes: true clears the grid, false shows a failure dialog,
                // and an exception is reported by the catch block.
                bool resultado = await _rappiApi.EliminarFranjaHorariaAsync(scheduleId);

                if (resultado)
                {
                    MessageBox.Show("Franja horaria eliminada exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The grid is emptied rather than reloaded. It stays blank until the next
                    // create or update fills it.
                    dgvHorarioRegular.DataSource = null;
                }
                else
                {
                    MessageBox.Show("No se pudo eliminar la franja horaria", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al eliminar franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnEliminarHorarioRegular.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region TAB 2 - DÍAS FESTIVOS

        /// <summary>
        /// Evento click del botón Consultar Festivos
        /// </summary>
        private async void btnConsultarFestivos_Click(object sender, EventArgs e)
        {
            try
            {
                // The query takes no input, so the button is disabled right away.
                btnConsultarFestivos.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // The result is handed to MostrarDiasFestivos, which reads its members
                // dynamically.
                var resultado = await _rappiApi.ConsultarHorarioFestivosAsync();

                MostrarDiasFestivos(resultado);

                MessageBox.Show("Días festivos consultados exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al consultar días festivos: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnConsultarFestivos.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Agregar Franja a Festivo
        /// </summary>
        private async void btnAgregarFranjaFestivo_Click(object sender, EventArgs e)
        {
            try
            {
                // IsNullOrEmpty lets whitespace-only text through, and the text is sent without
                // trimming.
                if (string.IsNullOrEmpty(txtHolidayDayId.Text))
                {
                    MessageBox.Show("Por favor ingrese el ID del día festivo", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string horaInicio = dtpHoraInicioFestivo.Value.ToString("HH:mm:ss");
                string horaFin = dtpHoraFinFestivo.Value.ToString("HH:mm:ss");

                // The client method takes a list of slots, but this form always sends exactly one,
                // built from the holiday pickers.
                List<FranjaHoraria> franjas = new List<FranjaHoraria>
                {
                    new FranjaHoraria(horaInicio, horaFin)
                };

                btnAgregarFranjaFestivo.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // The holiday ID from the text box and the one-slot list are sent together. The
                // response is shown as a single grid row.
                string resultado = await _rappiApi.CrearFranjaHorariaFestivoAsync(txtHolidayDayId.Text, franjas);

                MessageBox.Show("Franja horaria agregada al día festivo exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                MostrarResultadoEnGrid(dgvHorariosFestivos, resultado);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al agregar franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnAgregarFranjaFestivo.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Eliminar Franja de Festivo
        /// </summary>
        private async void btnEliminarFranjaFestivo_Click(object sender, EventArgs e)
        {
            try
            {
                // Holiday slots are removed through the same EliminarFranjaHorariaAsync call used
                // on the regular tab. The slot ID alone identifies what gets deleted.
                string scheduleId = Microsoft.VisualBasic.Interaction.InputBox("Ingrese el ID de la franja horaria a eliminar:", "ID Franja Horaria", "");

                if (string.IsNullOrEmpty(scheduleId))
                    return;

                DialogResult confirmar = MessageBox.Show($"¿Está seguro de eliminar la franja horaria con ID {scheduleId}?", "Confirmar eliminación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (confirmar != DialogResult.Yes)
                    return;

                btnEliminarFranjaFestivo.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                bool resultado = await _rappiApi.EliminarFranjaHorariaAsync(scheduleId);

                if (resultado)
                {
                    MessageBox.Show("Franja horaria eliminada exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clears the holiday grid. Clicking Consultar again reloads the list from the
                    // service.
                    dgvHorariosFestivos.DataSource = null;
                }
                else
                {
                    MessageBox.Show("No se pudo eliminar la franja horaria", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al eliminar franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnEliminarFranjaFestivo.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region TAB 3 - DÍAS ESPECIALES

        /// <summary>
        /// Evento click del botón Consultar Días Especiales
        /// </summary>
        private async void btnConsultarEspeciales_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the holiday query: no input, button disabled and wait cursor
                // shown until the call ends.
                btnConsultarEspeciales.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // The result goes to MostrarDiasEspeciales, which flattens it into grid rows.
                var resultado = await _rappiApi.ConsultarHorarioEspecialAsync();

                MostrarDiasEspeciales(resultado);

                MessageBox.Show("Días especiales consultados exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al consultar días especiales: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnConsultarEspeciales.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Crear Día Especial
        /// </summary>
        private async void btnCrearDiaEspecial_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the name is checked. Day and month always hold values within their control
                // bounds.
                if (string.IsNullOrEmpty(txtNombreDiaEspecial.Text))
                {
                    MessageBox.Show("Por favor ingrese el nombre del día especial", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // NumericUpDown values are decimals, and the cast drops the fractional part. With
                // no decimal places set, the values are whole numbers, such as 12 for December.
                int dia = (int)numDia.Value;
                int mes = (int)numMes.Value;
                string nombre = txtNombreDiaEspecial.Text;
                string horaInicio = dtpHoraInicioEspecial.Value.ToString("HH:mm:ss");
                string horaFin = dtpHoraFinEspecial.Value.ToString("HH:mm:ss");

                // Creating a day sends one initial slot taken from the special-day pickers. More
                // slots can be added later by ID.
                List<FranjaHoraria> franjas = new List<FranjaHoraria>
                {
                    new FranjaHoraria(horaInicio, horaFin)
                };

                btnCrearDiaEspecial.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // Day, month, name and the one-slot list are sent in a single call.
                string resultado = await _rappiApi.CrearDiaEspecialAsync(dia, mes, nombre, franjas);

                MessageBox.Show("Día especial creado exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                MostrarResultadoEnGrid(dgvDiasEspeciales, resultado);
                // The name is cleared only on success, so after a failure the typed name remains
                // for another try.
                txtNombreDiaEspecial.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al crear día especial: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnCrearDiaEspecial.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Agregar Franja a Día Especial
        /// </summary>
        private async void btnAgregarFranjaDiaEspecial_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding a slot requires the ID of an existing special day. The same box is used
                // by the delete button.
                if (string.IsNullOrEmpty(txtSpecialDayId.Text))
                {
                    MessageBox.Show("Por favor ingrese el ID del día especial", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Reuses the pickers that supply the first slot when a day is created.
                string horaInicio = dtpHoraInicioEspecial.Value.ToString("HH:mm:ss");
                string horaFin = dtpHoraFinEspecial.Value.ToString("HH:mm:ss");

                List<FranjaHoraria> franjas = new List<FranjaHoraria>
                {
                    new FranjaHoraria(horaInicio, horaFin)
                };

                btnAgregarFranjaDiaEspecial.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // The ID text is sent as typed, together with the one-slot list.
                string resultado = await _rappiApi.CrearFranjaHorariaDiaEspecialAsync(txtSpecialDayId.Text, franjas);

                MessageBox.Show("Franja horaria agregada al día especial exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                MostrarResultadoEnGrid(dgvDiasEspeciales, resultado);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al agregar franja horaria: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnAgregarFranjaDiaEspecial.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Evento click del botón Eliminar Día Especial
        /// </summary>
        private async void btnEliminarDiaEspecial_Click(object sender, EventArgs e)
        {
            try
            {
                // The day to delete is named by the shared ID box, not by a grid selection.
                if (string.IsNullOrEmpty(txtSpecialDayId.Text))
                {
                    MessageBox.Show("Por favor ingrese el ID del día especial a eliminar", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult confirmar = MessageBox.Show($"¿Está seguro de eliminar el día especial con ID {txtSpecialDayId.Text}?", "Confirmar eliminación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (confirmar != DialogResult.Yes)
                    return;

                btnEliminarDiaEspecial.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // Removes the whole special day by its ID, not a single slot.
                bool resultado = await _rappiApi.EliminarDiaEspecialAsync(txtSpecialDayId.Text);

                if (resultado)
                {
                    MessageBox.Show("Día especial eliminado exitosamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dgvDiasEspeciales.DataSource = null;
                    // Clearing the ID after a delete means the next add or delete needs a fresh ID
                    // to be entered.
                    txtSpecialDayId.Clear();
                }
                else
                {
                    MessageBox.Show("No se pudo eliminar el día especial", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al eliminar día especial: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnEliminarDiaEspecial.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region MÉTODOS AUXILIARES

        // Clases auxiliares para mostrar datos en los grids
        public class DiaFestivoInfo
        {
            /// <summary>
            /// All properties are strings, so missing values can be shown as empty text. The grid
            /// creates one column per public property, using the property names as headers.
            /// </summary>
            public string Id { get; set; }
            public string Nombre { get; set; }
            public string Mes { get; set; }
            public string Dia { get; set; }
            public string CityId { get; set; }
            public string CantidadFranjas { get; set; }
        }

        /// <summary>
        /// Has the same shape as DiaFestivoInfo but is bound to the special-days grid.
        /// </summary>
        public class DiaEspecialInfo
        {
            public string Id { get; set; }
            public string Nombre { get; set; }
            public string Mes { get; set; }
            public string Dia { get; set; }
            public string CityId { get; set; }
            public string CantidadFranjas { get; set; }
        }

        /// <summary>
        /// Muestra los días festivos en el DataGridView
        /// </summary>
        private void MostrarDiasFestivos(dynamic resultado)
        {
            try
            {
                // A new list is built on every query, so the grid is replaced rather than appended
                // to.
                var diasFestivos = new List<DiaFestivoInfo>();

                // Member lookups on the dynamic result are resolved at run time. Any exception
                // raised while reading it goes to the catch below. DataSource is assigned only at
                // the end, so a failure leaves the grid showing its previous rows.
                if (resultado.storeSpecialScheduleDays != null)
                {
                    foreach (var dia in resultado.storeSpecialScheduleDays)
                    {
                        // Each field becomes its string form, or "" when null; for example, month
                        // 12 becomes "12". CantidadFranjas counts the storeSchedules entries
                        // (three slots give "3") and falls back to "0" when the list is null.
                        var diaInfo = new DiaFestivoInfo
                        {
                            Id = dia.id?.ToString() ?? "",
                            Nombre = dia.name?.ToString() ?? "",
                            Mes = dia.month?.ToString() ?? "",
                            Dia = dia.day?.ToString() ?? "",
                            CityId = dia.cityId?.ToString() ?? "",
                            CantidadFranjas = dia.storeSchedules != null ? ((IEnumerable<object>)dia.storeSchedules).Count().ToString() : "0"
                        };
                        diasFestivos.Add(diaInfo);
                    }
                }

                // Assigning a list with no items shows an empty grid with the DiaFestivoInfo
                // columns.
                dgvHorariosFestivos.DataSource = diasFestivos;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al procesar días festivos: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Muestra los días especiales en el DataGridView
        /// </summary>
        private void MostrarDiasEspeciales(dynamic resultado)
        {
            try
            {
                var diasEspeciales = new List<DiaEspecialInfo>();

                // Reads the same storeSpecialScheduleDays member and field names as
                // MostrarDiasFestivos; only the row type and target grid differ.
                if (resultado.storeSpecialScheduleDays != null)
                {
                    foreach (var dia in resultado.storeSpecialScheduleDays)
                    {
                        // Uses the same null-to-empty mapping and slot count as the holiday rows.
                        var diaInfo = new DiaEspecialInfo
                        {
                            Id = dia.id?.ToString() ?? "",
                            Nombre = dia.name?.ToString() ?? "",
                            Mes = dia.month?.ToString() ?? "",
                            Dia = dia.day?.ToString() ?? "",
                            CityId = dia.cityId?.ToString() ?? "",
                            CantidadFranjas = dia.storeSchedules != null ? ((IEnumerable<object>)dia.storeSchedules).Count().ToString() : "0"
                        };
                        diasEspeciales.Add(diaInfo);
                    }
                }

                // As with holidays, the grid changes only after every day has been read without
                // error.
                dgvDiasEspeciales.DataSource = diasEspeciales;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al procesar días especiales: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Muestra el JSON crudo en el DataGridView
        /// </summary>
        private void MostrarResultadoEnGrid(DataGridView dgv, string jsonResultado)
        {
            try
            {
                // Parsing without a target type yields a Json.NET token tree. Text that is not
                // valid JSON throws, and the catch below leaves the grid unchanged.
                var objeto = Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResultado);
                var lista = new Newtonsoft.Json.Linq.JArray();
                // Putting the parsed token into a new one-element JArray gives the grid a list to
                // bind to, so one response shows as one row.
                lista.Add(objeto);
                dgv.DataSource = lista;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al mostrar resultado: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Only base disposal does real work here, because components is never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Designer layout code. Each SuspendLayout and BeginInit pairs with a ResumeLayout or
        /// EndInit at the end, so layout runs once all properties are set. In each tab, the Fill
        /// panel is added before the Top panel, so the Top panel docks first and the grid fills the
        /// remaining space below it. This method also wires every Click handler and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorHorariosRappi));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.tabControl1 = new TabControl();
            this.tabHorarioRegular = new TabPage();
            this.panel1 = new Panel();
            this.dgvHorarioRegular = new DataGridView();
            this.panel2 = new Panel();
            this.btnEliminarHorarioRegular = new Button();
            this.btnActualizarHorarioRegular = new Button();
            this.btnCrearHorarioRegular = new Button();
            this.groupBox1 = new GroupBox();
            this.dtpHoraFin = new DateTimePicker();
            this.dtpHoraInicio = new DateTimePicker();
            this.label3 = new Label();
            this.label2 = new Label();
            this.cmbDia = new ComboBox();
            this.label1 = new Label();
            this.tabDiasFestivos = new TabPage();
            this.panel3 = new Panel();
            this.dgvHorariosFestivos = new DataGridView();
            this.panel4 = new Panel();
            this.btnEliminarFranjaFestivo = new Button();
            this.btnAgregarFranjaFestivo = new Button();
            this.btnConsultarFestivos = new Button();
            this.groupBox2 = new GroupBox();
            this.dtpHoraFinFestivo = new DateTimePicker();
            this.dtpHoraInicioFestivo = new DateTimePicker();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtHolidayDayId = new TextBox();
            this.label6 = new Label();
            this.tabDiasEspeciales = new TabPage();
            this.panel5 = new Panel();
            this.dgvDiasEspeciales = new DataGridView();
            this.panel6 = new Panel();
            this.btnEliminarDiaEspecial = new Button();
            this.btnAgregarFranjaDiaEspecial = new Button();
            this.btnCrearDiaEspecial = new Button();
            this.btnConsultarEspeciales = new Button();
            this.groupBox3 = new GroupBox();
            this.txtSpecialDayId = new TextBox();
            this.label12 = new Label();
            this.dtpHoraFinEspecial = new DateTimePicker();
            this.dtpHoraInicioEspecial = new DateTimePicker();
            this.label7 = new Label();
            this.label8 = new Label();
            this.numMes = new NumericUpDown();
            this.numDia = new NumericUpDown();
            this.txtNombreDiaEspecial = new TextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabHorarioRegular.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorarioRegular)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDiasFestivos.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorariosFestivos)).BeginInit();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabDiasEspeciales.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiasEspeciales)).BeginInit();
            this.panel6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDia)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabHorarioRegular);
            this.tabControl1.Controls.Add(this.tabDiasFestivos);
            this.tabControl1.Controls.Add(this.tabDiasEspeciales);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1200, 650);
            this.tabControl1.TabIndex = 0;
            // 
            // tabHorarioRegular
            // 
            this.tabHorarioRegular.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabHorarioRegular.Controls.Add(this.panel1);
            this.tabHorarioRegular.Controls.Add(this.panel2);
            this.tabHorarioRegular.Location = new System.Drawing.Point(4, 26);
            this.tabHorarioRegular.Name = "tabHorarioRegular";
            this.tabHorarioRegular.Padding = new Padding(10);
            this.tabHorarioRegular.Size = new System.Drawing.Size(1192, 620);
            this.tabHorarioRegular.TabIndex = 0;
            this.tabHorarioRegular.Text = "📅 Horario Regular";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.dgvHorarioRegular);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 225);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(10);
            this.panel1.Size = new System.Drawing.Size(1172, 385);
            this.panel1.TabIndex = 2;
            // 
            // dgvHorarioRegular
            // 
            this.dgvHorarioRegular.AllowUserToAddRows = false;
            this.dgvHorarioRegular.AllowUserToDeleteRows = false;
            this.dgvHorarioRegular.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHorarioRegular.BackgroundColor = System.Drawing.Color.White;
            this.dgvHorarioRegular.BorderStyle = BorderStyle.None;
            this.dgvHorarioRegular.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(41, 128, 185);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvHorarioRegular.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHorarioRegular.ColumnHeadersHeight = 40;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(235, 245, 251);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvHorarioRegular.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvHorarioRegular.Dock = DockStyle.Fill;
            this.dgvHorarioRegular.EnableHeadersVisualStyles = false;
            this.dgvHorarioRegular.GridColor = System.Drawing.Color.FromArgb(189, 195, 199);
            this.dgvHorarioRegular.Location = new System.Drawing.Point(10, 10);
            this.dgvHorarioRegular.MultiSelect = false;
            this.dgvHorarioRegular.Name = "dgvHorarioRegular";
            this.dgvHorarioRegular.ReadOnly = true;
            this.dgvHorarioRegular.RowHeadersVisible = false;
            this.dgvHorarioRegular.RowTemplate.Height = 35;
            this.dgvHorarioRegular.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvHorarioRegular.Size = new System.Drawing.Size(1152, 365);
            this.dgvHorarioRegular.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnEliminarHorarioRegular);
            this.panel2.Controls.Add(this.btnActualizarHorarioRegular);
            this.panel2.Controls.Add(this.btnCrearHorarioRegular);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 10);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(10);
            this.panel2.Size = new System.Drawing.Size(1172, 215);
            this.panel2.TabIndex = 1;
            // 
            // btnEliminarHorarioRegular
            // 
            this.btnEliminarHorarioRegular.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnEliminarHorarioRegular.Cursor = Cursors.Hand;
            this.btnEliminarHorarioRegular.FlatAppearance.BorderSize = 0;
            this.btnEliminarHorarioRegular.FlatStyle = FlatStyle.Flat;
            this.btnEliminarHorarioRegular.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminarHorarioRegular.ForeColor = System.Drawing.Color.White;
            this.btnEliminarHorarioRegular.Location = new System.Drawing.Point(280, 163);
            this.btnEliminarHorarioRegular.Name = "btnEliminarHorarioRegular";
            this.btnEliminarHorarioRegular.Size = new System.Drawing.Size(125, 38);
            this.btnEliminarHorarioRegular.TabIndex = 3;
            this.btnEliminarHorarioRegular.Text = "🗑\uFE0F Eliminar";
            this.btnEliminarHorarioRegular.UseVisualStyleBackColor = false;
            this.btnEliminarHorarioRegular.Click += new EventHandler(this.btnEliminarHorarioRegular_Click);
            // 
            // btnActualizarHorarioRegular
            // 
            this.btnActualizarHorarioRegular.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.btnActualizarHorarioRegular.Cursor = Cursors.Hand;
            this.btnActualizarHorarioRegular.FlatAppearance.BorderSize = 0;
            this.btnActualizarHorarioRegular.FlatStyle = FlatStyle.Flat;
            this.btnActualizarHorarioRegular.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActualizarHorarioRegular.ForeColor = System.Drawing.Color.White;
            this.btnActualizarHorarioRegular.Location = new System.Drawing.Point(145, 163);
            this.btnActualizarHorarioRegular.Name = "btnActualizarHorarioRegular";
            this.btnActualizarHorarioRegular.Size = new System.Drawing.Size(125, 38);
            this.btnActualizarHorarioRegular.TabIndex = 2;
            this.btnActualizarHorarioRegular.Text = "✏\uFE0F Actualizar";
            this.btnActualizarHorarioRegular.UseVisualStyleBackColor = false;
            this.btnActualizarHorarioRegular.Click += new EventHandler(this.btnActualizarHorarioRegular_Click);
            // 
            // btnCrearHorarioRegular
            // 
            this.btnCrearHorarioRegular.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnCrearHorarioRegular.Cursor = Cursors.Hand;
            this.btnCrearHorarioRegular.FlatAppearance.BorderSize = 0;
            this.btnCrearHorarioRegular.FlatStyle = FlatStyle.Flat;
            this.btnCrearHorarioRegular.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCrearHorarioRegular.ForeColor = System.Drawing.Color.White;
            this.btnCrearHorarioRegular.Location = new System.Drawing.Point(10, 163);
            this.btnCrearHorarioRegular.Name = "btnCrearHorarioRegular";
            this.btnCrearHorarioRegular.Size = new System.Drawing.Size(125, 38);
            this.btnCrearHorarioRegular.TabIndex = 1;
            this.btnCrearHorarioRegular.Text = "➕ Crear";
            this.btnCrearHorarioRegular.UseVisualStyleBackColor = false;
            this.btnCrearHorarioRegular.Click += new EventHandler(this.btnCrearHorarioRegular_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpHoraFin);
            this.groupBox1.Controls.Add(this.dtpHoraInicio);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbDia);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(1152, 145);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuración de Horario Regular";
            // 
            // dtpHoraFin
            // 
            this.dtpHoraFin.CustomFormat = "HH:mm:ss";
            this.dtpHoraFin.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraFin.Format = DateTimePickerFormat.Custom;
            this.dtpHoraFin.Location = new System.Drawing.Point(510, 95);
            this.dtpHoraFin.Name = "dtpHoraFin";
            this.dtpHoraFin.ShowUpDown = true;
            this.dtpHoraFin.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraFin.TabIndex = 5;
            // 
            // dtpHoraInicio
            // 
            this.dtpHoraInicio.CustomFormat = "HH:mm:ss";
            this.dtpHoraInicio.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraInicio.Format = DateTimePickerFormat.Custom;
            this.dtpHoraInicio.Location = new System.Drawing.Point(510, 55);
            this.dtpHoraInicio.Name = "dtpHoraInicio";
            this.dtpHoraInicio.ShowUpDown = true;
            this.dtpHoraInicio.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraInicio.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label3.Location = new System.Drawing.Point(410, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "Hora Fin:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label2.Location = new System.Drawing.Point(410, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Hora Inicio:";
            // 
            // cmbDia
            // 
            this.cmbDia.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDia.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.cmbDia.FormattingEnabled = true;
            this.cmbDia.Items.AddRange(new object[] {
            "mon - Lunes",
            "tue - Martes",
            "wed - Miércoles",
            "thu - Jueves",
            "fri - Viernes",
            "sat - Sábado",
            "sun - Domingo"});
            this.cmbDia.Location = new System.Drawing.Point(150, 55);
            this.cmbDia.Name = "cmbDia";
            this.cmbDia.Size = new System.Drawing.Size(250, 25);
            this.cmbDia.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label1.Location = new System.Drawing.Point(20, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Día de la semana:";
            // 
            // tabDiasFestivos
            // 
            this.tabDiasFestivos.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDiasFestivos.Controls.Add(this.panel3);
            this.tabDiasFestivos.Controls.Add(this.panel4);
            this.tabDiasFestivos.Location = new System.Drawing.Point(4, 26);
            this.tabDiasFestivos.Name = "tabDiasFestivos";
            this.tabDiasFestivos.Padding = new Padding(10);
            this.tabDiasFestivos.Size = new System.Drawing.Size(1192, 620);
            this.tabDiasFestivos.TabIndex = 1;
            this.tabDiasFestivos.Text = "🎉 Días Festivos";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.dgvHorariosFestivos);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(10, 225);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(10);
            this.panel3.Size = new System.Drawing.Size(1172, 385);
            this.panel3.TabIndex = 3;
            // 
            // dgvHorariosFestivos
            // 
            this.dgvHorariosFestivos.AllowUserToAddRows = false;
            this.dgvHorariosFestivos.AllowUserToDeleteRows = false;
            this.dgvHorariosFestivos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvHorariosFestivos.BackgroundColor = System.Drawing.Color.White;
            this.dgvHorariosFestivos.BorderStyle = BorderStyle.None;
            this.dgvHorariosFestivos.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(155, 89, 182);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(142, 68, 173);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvHorariosFestivos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvHorariosFestivos.ColumnHeadersHeight = 40;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(244, 236, 247);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            this.dgvHorariosFestivos.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvHorariosFestivos.Dock = DockStyle.Fill;
            this.dgvHorariosFestivos.EnableHeadersVisualStyles = false;
            this.dgvHorariosFestivos.GridColor = System.Drawing.Color.FromArgb(189, 195, 199);
            this.dgvHorariosFestivos.Location = new System.Drawing.Point(10, 10);
            this.dgvHorariosFestivos.MultiSelect = false;
            this.dgvHorariosFestivos.Name = "dgvHorariosFestivos";
            this.dgvHorariosFestivos.ReadOnly = true;
            this.dgvHorariosFestivos.RowHeadersVisible = false;
            this.dgvHorariosFestivos.RowTemplate.Height = 35;
            this.dgvHorariosFestivos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvHorariosFestivos.Size = new System.Drawing.Size(1152, 365);
            this.dgvHorariosFestivos.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.btnEliminarFranjaFestivo);
            this.panel4.Controls.Add(this.btnAgregarFranjaFestivo);
            this.panel4.Controls.Add(this.btnConsultarFestivos);
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 10);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new Padding(10);
            this.panel4.Size = new System.Drawing.Size(1172, 215);
            this.panel4.TabIndex = 2;
            // 
            // btnEliminarFranjaFestivo
            // 
            this.btnEliminarFranjaFestivo.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnEliminarFranjaFestivo.Cursor = Cursors.Hand;
            this.btnEliminarFranjaFestivo.FlatAppearance.BorderSize = 0;
            this.btnEliminarFranjaFestivo.FlatStyle = FlatStyle.Flat;
            this.btnEliminarFranjaFestivo.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnEliminarFranjaFestivo.ForeColor = System.Drawing.Color.White;
            this.btnEliminarFranjaFestivo.Location = new System.Drawing.Point(280, 163);
            this.btnEliminarFranjaFestivo.Name = "btnEliminarFranjaFestivo";
            this.btnEliminarFranjaFestivo.Size = new System.Drawing.Size(125, 38);
            this.btnEliminarFranjaFestivo.TabIndex = 3;
            this.btnEliminarFranjaFestivo.Text = "🗑\uFE0F Eliminar";
            this.btnEliminarFranjaFestivo.UseVisualStyleBackColor = false;
            this.btnEliminarFranjaFestivo.Click += new EventHandler(this.btnEliminarFranjaFestivo_Click);
            // 
            // btnAgregarFranjaFestivo
            // 
            this.btnAgregarFranjaFestivo.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnAgregarFranjaFestivo.Cursor = Cursors.Hand;
            this.btnAgregarFranjaFestivo.FlatAppearance.BorderSize = 0;
            this.btnAgregarFranjaFestivo.FlatStyle = FlatStyle.Flat;
            this.btnAgregarFranjaFestivo.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnAgregarFranjaFestivo.ForeColor = System.Drawing.Color.White;
            this.btnAgregarFranjaFestivo.Location = new System.Drawing.Point(145, 163);
            this.btnAgregarFranjaFestivo.Name = "btnAgregarFranjaFestivo";
            this.btnAgregarFranjaFestivo.Size = new System.Drawing.Size(125, 38);
            this.btnAgregarFranjaFestivo.TabIndex = 2;
            this.btnAgregarFranjaFestivo.Text = "➕ Agregar";
            this.btnAgregarFranjaFestivo.UseVisualStyleBackColor = false;
            this.btnAgregarFranjaFestivo.Click += new EventHandler(this.btnAgregarFranjaFestivo_Click);
            // 
            // btnConsultarFestivos
            // 
            this.btnConsultarFestivos.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnConsultarFestivos.Cursor = Cursors.Hand;
            this.btnConsultarFestivos.FlatAppearance.BorderSize = 0;
            this.btnConsultarFestivos.FlatStyle = FlatStyle.Flat;
            this.btnConsultarFestivos.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnConsultarFestivos.ForeColor = System.Drawing.Color.White;
            this.btnConsultarFestivos.Location = new System.Drawing.Point(10, 163);
            this.btnConsultarFestivos.Name = "btnConsultarFestivos";
            this.btnConsultarFestivos.Size = new System.Drawing.Size(125, 38);
            this.btnConsultarFestivos.TabIndex = 1;
            this.btnConsultarFestivos.Text = "🔍 Consultar";
            this.btnConsultarFestivos.UseVisualStyleBackColor = false;
            this.btnConsultarFestivos.Click += new EventHandler(this.btnConsultarFestivos_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dtpHoraFinFestivo);
            this.groupBox2.Controls.Add(this.dtpHoraInicioFestivo);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtHolidayDayId);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.groupBox2.Location = new System.Drawing.Point(10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(10);
            this.groupBox2.Size = new System.Drawing.Size(1152, 145);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configuración de Horario Festivo";
            // 
            // dtpHoraFinFestivo
            // 
            this.dtpHoraFinFestivo.CustomFormat = "HH:mm:ss";
            this.dtpHoraFinFestivo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraFinFestivo.Format = DateTimePickerFormat.Custom;
            this.dtpHoraFinFestivo.Location = new System.Drawing.Point(510, 95);
            this.dtpHoraFinFestivo.Name = "dtpHoraFinFestivo";
            this.dtpHoraFinFestivo.ShowUpDown = true;
            this.dtpHoraFinFestivo.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraFinFestivo.TabIndex = 5;
            // 
            // dtpHoraInicioFestivo
            // 
            this.dtpHoraInicioFestivo.CustomFormat = "HH:mm:ss";
            this.dtpHoraInicioFestivo.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraInicioFestivo.Format = DateTimePickerFormat.Custom;
            this.dtpHoraInicioFestivo.Location = new System.Drawing.Point(510, 55);
            this.dtpHoraInicioFestivo.Name = "dtpHoraInicioFestivo";
            this.dtpHoraInicioFestivo.ShowUpDown = true;
            this.dtpHoraInicioFestivo.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraInicioFestivo.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label4.Location = new System.Drawing.Point(410, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "Hora Fin:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label5.Location = new System.Drawing.Point(410, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Hora Inicio:";
            // 
            // txtHolidayDayId
            // 
            this.txtHolidayDayId.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtHolidayDayId.Location = new System.Drawing.Point(150, 55);
            this.txtHolidayDayId.Name = "txtHolidayDayId";
            this.txtHolidayDayId.Size = new System.Drawing.Size(250, 25);
            this.txtHolidayDayId.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label6.Location = new System.Drawing.Point(20, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "ID Día Festivo:";
            // 
            // tabDiasEspeciales
            // 
            this.tabDiasEspeciales.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDiasEspeciales.Controls.Add(this.panel5);
            this.tabDiasEspeciales.Controls.Add(this.panel6);
            this.tabDiasEspeciales.Location = new System.Drawing.Point(4, 26);
            this.tabDiasEspeciales.Name = "tabDiasEspeciales";
            this.tabDiasEspeciales.Padding = new Padding(10);
            this.tabDiasEspeciales.Size = new System.Drawing.Size(1192, 620);
            this.tabDiasEspeciales.TabIndex = 2;
            this.tabDiasEspeciales.Text = "⭐ Días Especiales";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Controls.Add(this.dgvDiasEspeciales);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(10, 280);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new Padding(10);
            this.panel5.Size = new System.Drawing.Size(1172, 330);
            this.panel5.TabIndex = 4;
            // 
            // dgvDiasEspeciales
            // 
            this.dgvDiasEspeciales.AllowUserToAddRows = false;
            this.dgvDiasEspeciales.AllowUserToDeleteRows = false;
            this.dgvDiasEspeciales.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDiasEspeciales.BackgroundColor = System.Drawing.Color.White;
            this.dgvDiasEspeciales.BorderStyle = BorderStyle.None;
            this.dgvDiasEspeciales.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(230, 126, 34);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(211, 84, 0);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.dgvDiasEspeciales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDiasEspeciales.ColumnHeadersHeight = 40;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(252, 243, 232);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.dgvDiasEspeciales.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDiasEspeciales.Dock = DockStyle.Fill;
            this.dgvDiasEspeciales.EnableHeadersVisualStyles = false;
            this.dgvDiasEspeciales.GridColor = System.Drawing.Color.FromArgb(189, 195, 199);
            this.dgvDiasEspeciales.Location = new System.Drawing.Point(10, 10);
            this.dgvDiasEspeciales.MultiSelect = false;
            this.dgvDiasEspeciales.Name = "dgvDiasEspeciales";
            this.dgvDiasEspeciales.ReadOnly = true;
            this.dgvDiasEspeciales.RowHeadersVisible = false;
            this.dgvDiasEspeciales.RowTemplate.Height = 35;
            this.dgvDiasEspeciales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDiasEspeciales.Size = new System.Drawing.Size(1152, 310);
            this.dgvDiasEspeciales.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.btnEliminarDiaEspecial);
            this.panel6.Controls.Add(this.btnAgregarFranjaDiaEspecial);
            this.panel6.Controls.Add(this.btnCrearDiaEspecial);
            this.panel6.Controls.Add(this.btnConsultarEspeciales);
            this.panel6.Controls.Add(this.groupBox3);
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(10, 10);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new Padding(10);
            this.panel6.Size = new System.Drawing.Size(1172, 270);
            this.panel6.TabIndex = 3;
            // 
            // btnEliminarDiaEspecial
            // 
            this.btnEliminarDiaEspecial.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
            this.btnEliminarDiaEspecial.Cursor = Cursors.Hand;
            this.btnEliminarDiaEspecial.FlatAppearance.BorderSize = 0;
            this.btnEliminarDiaEspecial.FlatStyle = FlatStyle.Flat;
            this.btnEliminarDiaEspecial.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnEliminarDiaEspecial.ForeColor = System.Drawing.Color.White;
            this.btnEliminarDiaEspecial.Location = new System.Drawing.Point(415, 218);
            this.btnEliminarDiaEspecial.Name = "btnEliminarDiaEspecial";
            this.btnEliminarDiaEspecial.Size = new System.Drawing.Size(125, 38);
            this.btnEliminarDiaEspecial.TabIndex = 4;
            this.btnEliminarDiaEspecial.Text = "🗑\uFE0F Eliminar";
            this.btnEliminarDiaEspecial.UseVisualStyleBackColor = false;
            this.btnEliminarDiaEspecial.Click += new EventHandler(this.btnEliminarDiaEspecial_Click);
            // 
            // btnAgregarFranjaDiaEspecial
            // 
            this.btnAgregarFranjaDiaEspecial.BackColor = System.Drawing.Color.FromArgb(243, 156, 18);
            this.btnAgregarFranjaDiaEspecial.Cursor = Cursors.Hand;
            this.btnAgregarFranjaDiaEspecial.FlatAppearance.BorderSize = 0;
            this.btnAgregarFranjaDiaEspecial.FlatStyle = FlatStyle.Flat;
            this.btnAgregarFranjaDiaEspecial.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnAgregarFranjaDiaEspecial.ForeColor = System.Drawing.Color.White;
            this.btnAgregarFranjaDiaEspecial.Location = new System.Drawing.Point(280, 218);
            this.btnAgregarFranjaDiaEspecial.Name = "btnAgregarFranjaDiaEspecial";
            this.btnAgregarFranjaDiaEspecial.Size = new System.Drawing.Size(125, 38);
            this.btnAgregarFranjaDiaEspecial.TabIndex = 3;
            this.btnAgregarFranjaDiaEspecial.Text = "➕ Agregar";
            this.btnAgregarFranjaDiaEspecial.UseVisualStyleBackColor = false;
            this.btnAgregarFranjaDiaEspecial.Click += new EventHandler(this.btnAgregarFranjaDiaEspecial_Click);
            // 
            // btnCrearDiaEspecial
            // 
            this.btnCrearDiaEspecial.BackColor = System.Drawing.Color.FromArgb(46, 204, 113);
            this.btnCrearDiaEspecial.Cursor = Cursors.Hand;
            this.btnCrearDiaEspecial.FlatAppearance.BorderSize = 0;
            this.btnCrearDiaEspecial.FlatStyle = FlatStyle.Flat;
            this.btnCrearDiaEspecial.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCrearDiaEspecial.ForeColor = System.Drawing.Color.White;
            this.btnCrearDiaEspecial.Location = new System.Drawing.Point(145, 218);
            this.btnCrearDiaEspecial.Name = "btnCrearDiaEspecial";
            this.btnCrearDiaEspecial.Size = new System.Drawing.Size(125, 38);
            this.btnCrearDiaEspecial.TabIndex = 2;
            this.btnCrearDiaEspecial.Text = "➕ Crear";
            this.btnCrearDiaEspecial.UseVisualStyleBackColor = false;
            this.btnCrearDiaEspecial.Click += new EventHandler(this.btnCrearDiaEspecial_Click);
            // 
            // btnConsultarEspeciales
            // 
            this.btnConsultarEspeciales.BackColor = System.Drawing.Color.FromArgb(52, 152, 219);
            this.btnConsultarEspeciales.Cursor = Cursors.Hand;
            this.btnConsultarEspeciales.FlatAppearance.BorderSize = 0;
            this.btnConsultarEspeciales.FlatStyle = FlatStyle.Flat;
            this.btnConsultarEspeciales.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnConsultarEspeciales.ForeColor = System.Drawing.Color.White;
            this.btnConsultarEspeciales.Location = new System.Drawing.Point(10, 218);
            this.btnConsultarEspeciales.Name = "btnConsultarEspeciales";
            this.btnConsultarEspeciales.Size = new System.Drawing.Size(125, 38);
            this.btnConsultarEspeciales.TabIndex = 1;
            this.btnConsultarEspeciales.Text = "🔍 Consultar";
            this.btnConsultarEspeciales.UseVisualStyleBackColor = false;
            this.btnConsultarEspeciales.Click += new EventHandler(this.btnConsultarEspeciales_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSpecialDayId);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.dtpHoraFinEspecial);
            this.groupBox3.Controls.Add(this.dtpHoraInicioEspecial);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.numMes);
            this.groupBox3.Controls.Add(this.numDia);
            this.groupBox3.Controls.Add(this.txtNombreDiaEspecial);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Dock = DockStyle.Top;
            this.groupBox3.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox3.ForeColor = System.Drawing.Color.FromArgb(44, 62, 80);
            this.groupBox3.Location = new System.Drawing.Point(10, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new Padding(10);
            this.groupBox3.Size = new System.Drawing.Size(1152, 200);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configuración de Día Especial";
            // 
            // txtSpecialDayId
            // 
            this.txtSpecialDayId.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtSpecialDayId.Location = new System.Drawing.Point(910, 35);
            this.txtSpecialDayId.Name = "txtSpecialDayId";
            this.txtSpecialDayId.Size = new System.Drawing.Size(220, 25);
            this.txtSpecialDayId.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(192, 57, 43);
            this.label12.Location = new System.Drawing.Point(770, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(134, 17);
            this.label12.TabIndex = 10;
            this.label12.Text = "ID Día Especial (*):";
            // 
            // dtpHoraFinEspecial
            // 
            this.dtpHoraFinEspecial.CustomFormat = "HH:mm:ss";
            this.dtpHoraFinEspecial.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraFinEspecial.Format = DateTimePickerFormat.Custom;
            this.dtpHoraFinEspecial.Location = new System.Drawing.Point(510, 155);
            this.dtpHoraFinEspecial.Name = "dtpHoraFinEspecial";
            this.dtpHoraFinEspecial.ShowUpDown = true;
            this.dtpHoraFinEspecial.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraFinEspecial.TabIndex = 9;
            // 
            // dtpHoraInicioEspecial
            // 
            this.dtpHoraInicioEspecial.CustomFormat = "HH:mm:ss";
            this.dtpHoraInicioEspecial.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.dtpHoraInicioEspecial.Format = DateTimePickerFormat.Custom;
            this.dtpHoraInicioEspecial.Location = new System.Drawing.Point(510, 115);
            this.dtpHoraInicioEspecial.Name = "dtpHoraInicioEspecial";
            this.dtpHoraInicioEspecial.ShowUpDown = true;
            this.dtpHoraInicioEspecial.Size = new System.Drawing.Size(250, 25);
            this.dtpHoraInicioEspecial.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label7.Location = new System.Drawing.Point(410, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 17);
            this.label7.TabIndex = 7;
            this.label7.Text = "Hora Fin:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label8.Location = new System.Drawing.Point(410, 119);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 17);
            this.label8.TabIndex = 6;
            this.label8.Text = "Hora Inicio:";
            // 
            // numMes
            // 
            this.numMes.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.numMes.Location = new System.Drawing.Point(150, 75);
            this.numMes.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numMes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMes.Name = "numMes";
            this.numMes.Size = new System.Drawing.Size(250, 25);
            this.numMes.TabIndex = 5;
            this.numMes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numDia
            // 
            this.numDia.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.numDia.Location = new System.Drawing.Point(150, 115);
            this.numDia.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numDia.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDia.Name = "numDia";
            this.numDia.Size = new System.Drawing.Size(250, 25);
            this.numDia.TabIndex = 4;
            this.numDia.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // txtNombreDiaEspecial
            // 
            this.txtNombreDiaEspecial.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtNombreDiaEspecial.Location = new System.Drawing.Point(150, 35);
            this.txtNombreDiaEspecial.Name = "txtNombreDiaEspecial";
            this.txtNombreDiaEspecial.Size = new System.Drawing.Size(610, 25);
            this.txtNombreDiaEspecial.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label11.Location = new System.Drawing.Point(20, 119);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Día:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label10.Location = new System.Drawing.Point(20, 79);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 1;
            this.label10.Text = "Mes:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.label9.Location = new System.Drawing.Point(20, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Nombre:";
            // 
            // drarolorHorariosRappi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1200, 650);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "drarolorHorariosRappi";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Gestión de Horarios Rappi";
            this.Load += new EventHandler(this.drarolorHorariosRappi_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabHorarioRegular.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorarioRegular)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabDiasFestivos.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHorariosFestivos)).EndInit();
            this.panel4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabDiasEspeciales.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiasEspeciales)).EndInit();
            this.panel6.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDia)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
