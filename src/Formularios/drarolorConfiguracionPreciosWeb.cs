/*
 * Shows a dialog where the per-document price for electronic invoices and for support or expense
 * documents of one client can be adjusted. Each section shows a running total of price times
 * successful documents. The constructor builds the controls. CargarDatos then reads both prices
 * from the Clientes table, keyed by the NIT with its check digit removed by LimpiarNIT, and puts
 * them into the spinners. Each spinner change recomputes its total and writes the price back to
 * Clientes straight away, so the database follows every edit while the dialog is open. Aceptar
 * only hands the spinner values to the caller; Cancelar writes back the prices captured at load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Formulario para configurar precios de transmisión Web
    /// Permite usar precios existentes o ajustar valores
    /// </summary>
    public class drarolorConfiguracionPreciosWeb : Form
    {
        /// <summary>
        /// Source of the client name, period, NIT, the two Tiene flags and the successful-document
        /// counts; set once in the constructor and read by every handler.
        /// </summary>
        private DatosFacturacionWeb datosWeb;
        /// <summary>
        /// Load-time prices that btnCancelar_Click compares against and writes back to the
        /// database.
        /// </summary>
        private decimal precioOriginalFacturas;
        private decimal precioOriginalGastos;

        // Controles del formulario
        private Label lblCliente;
        private Label lblPeriodo;
        private GroupBox groupFacturas;
        private NumericUpDown txtPrecioFacturas;
        private Label lblTotalFacturas;
        private Label lblPrecioFacturas;
        private Label lblFacturasInfo;
        private GroupBox groupGastos;
        private NumericUpDown txtPrecioGastos;
        private Label lblTotalGastos;
        private Label lblPrecioGastos;
        private Label lblGastosInfo;
        private Button btnAceptar;
        private Button btnCancelar;

        // Propiedades públicas para retornar valores
        public decimal PrecioFacturas { get; private set; }
        public decimal PrecioGastos { get; private set; }
        /// <summary>
        /// Stays false unless Aceptar runs; closing the window by the title bar leaves it false and
        /// does not run the Cancel restore either.
        /// </summary>
        public bool ConfiguracionConfirmada { get; private set; } = false;

        /// <summary>
        /// InitializeComponent must run first because it creates the controls and attaches the
        /// ValueChanged handlers. When CargarDatos then loads a nonzero price, those handlers fire
        /// and write that same price back to Clientes.
        /// </summary>
        public drarolorConfiguracionPreciosWeb(DatosFacturacionWeb datos)
        {
            InitializeComponent();
            this.datosWeb = datos;
            CargarDatos();
        }

        /// <summary>
        /// Carga los datos en el formulario
        /// </summary>
        private void CargarDatos()
        {
            // Any exception jumps to the message box and skips the remaining sections, leaving
            // their controls at designer defaults. This includes the ArgumentOutOfRangeException
            // thrown when a stored price falls outside the spinner range of 0 to 999999.
            try
            {
                // Mostrar información del cliente
                lblCliente.Text = $"Cliente: {datosWeb.RazonSocial}";
                lblPeriodo.Text = $"Período: {datosWeb.Periodo}";
                // Captured before any spinner Value is set, since those assignments trigger saves;
                // a missing client or a failed query yields 0 here.
                precioOriginalFacturas = ObtenerPrecioTransmisionPorNIT(datosWeb.NIT);
                precioOriginalGastos = ObtenerPrecioGastosPorNIT(datosWeb.NIT);

                // Configurar sección de facturas
                this.groupFacturas.Enabled = this.datosWeb.TieneFacturas;
                this.lblFacturasInfo.Text = $"Documentos exitosos: {datosWeb.DocumentosExitososFacturas}";

                // Needs both the flag and a positive count. With zero successful documents the
                // spinner is set to 0, but it already starts at 0, so no ValueChanged fires and
                // the stored price is left alone.
                if (datosWeb.TieneFacturas && datosWeb.DocumentosExitososFacturas > 0)
                {
                    // Obtener precio actual de la BD
                    decimal precioActualFacturas = ObtenerPrecioTransmisionPorNIT(datosWeb.NIT);
                    this.txtPrecioFacturas.Value = precioActualFacturas;

                    // Calcular total inicial
                    decimal totalFacturas = precioActualFacturas * datosWeb.DocumentosExitososFacturas;
                    this.lblTotalFacturas.Text = $"Total: ${totalFacturas:N2}";
                }
                else
                {
                    this.txtPrecioFacturas.Value = 0;
                    this.lblTotalFacturas.Text = "Total: $0.00";
                }

                // Configurar sección de gastos con el mismo comportamiento que facturas
                this.groupGastos.Enabled = datosWeb.TieneGastos;
                this.lblGastosInfo.Text = $"Documentos exitosos: {datosWeb.DocumentosExitososGastos}";

                // Same rules as the invoice section: no flag or a zero count leaves the spinner at
                // 0 without writing to the database.
                if (datosWeb.TieneGastos && datosWeb.DocumentosExitososGastos > 0)
                {
                    // Obtener precio de gastos de la BD (tabla Clientes)
                    decimal precioActualGastos = ObtenerPrecioGastosPorNIT(datosWeb.NIT);
                    this.txtPrecioGastos.Value = precioActualGastos;

                    // Calcular total inicial
                    decimal totalGastos = precioActualGastos * datosWeb.DocumentosExitososGastos;
                    this.lblTotalGastos.Text = $"Total: ${totalGastos:N2}";
                }
                else
                {
                    this.txtPrecioGastos.Value = 0;
                    this.lblTotalGastos.Text = "Total: $0.00";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error cargando datos: {ex.Message}",
                              "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Obtiene el precio de transmisión actual de la BD por NIT
        /// </summary>
        private decimal ObtenerPrecioTransmisionPorNIT(string nitCompleto)
        {
            // Returns 0 when no row matches, when PrecioTransmision is NULL, or on any exception
            // (logged only to debug output), so callers cannot tell a missing client from a zero
            // price.
            try
            {
                // Limpiar NIT (tomar solo la parte antes del guión)
                string nitLimpio = LimpiarNIT(nitCompleto);

                using (clsAccesoDatos clsAcc = new clsAccesoDatos())
                {
                    // Only the first returned row is read; IdCliente is matched against the
                    // cleaned NIT passed as a string parameter.
                    string consulta = "SELECT PrecioTransmision FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = { new SqlParameter("@IdCliente", nitLimpio) };

                    DataTable resultado = clsAcc.EjecutarQry(consulta, parametros);

                    if (resultado != null && resultado.Rows.Count > 0)
                    {
                        object valor = resultado.Rows[0]["PrecioTransmision"];
                        if (valor != null && valor != DBNull.Value)
                        {
                            return Convert.ToDecimal(valor);
                        }
                    }
                }

                return 0; // Valor por defecto si no se encuentra
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error obteniendo PrecioTransmision para NIT {nitCompleto}: {ex.Message}");
                return 0; // Valor por defecto si hay error
            }
        }

        /// <summary>
        /// Obtiene el precio de gastos actual de la BD por NIT
        /// </summary>
        private decimal ObtenerPrecioGastosPorNIT(string nitCompleto)
        {
            // Mirrors ObtenerPrecioTransmisionPorNIT but reads PrecioGastos, with the same
            // fallback to 0.
            try
            {
                // Limpiar NIT (tomar solo la parte antes del guión)
                string nitLimpio = LimpiarNIT(nitCompleto);

                using (clsAccesoDatos clsAcc = new clsAccesoDatos())
                {
                    string consulta = "SELECT PrecioGastos FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = { new SqlParameter("@IdCliente", nitLimpio) };

                    DataTable resultado = clsAcc.EjecutarQry(consulta, parametros);

                    if (resultado != null && resultado.Rows.Count > 0)
                    {
                        object valor = resultado.Rows[0]["PrecioGastos"];
                        if (valor != null && valor != DBNull.Value)
                        {
                            return Convert.ToDecimal(valor);
                        }
                    }
                }

                return 0; // Valor por defecto si no se encuentra
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error obteniendo PrecioGastos para NIT {nitCompleto}: {ex.Message}");
                return 0; // Valor por defecto si hay error
            }
        }

        /// <summary>
        /// Limpia el NIT tomando solo la parte antes del guión y elimina espacios
        /// </summary>
        /// <param name="nit">NIT completo (ej. "123456789-0")</param>
        /// <returns>NIT limpio (ej. "123456789")</returns>
        private string LimpiarNIT(string nit)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(nit)) return nit;

            // Tomar solo la parte antes del guión
            if (nit.Contains("-"))
            {
                // Everything from the first hyphen on is dropped: "900123456-7" gives "900123456",
                // "1-2-3" gives "1", and "-7" gives an empty string.
                return nit.Split('-')[0].Trim();
            }

            return nit.Trim();
        }

        /// <summary>
        /// Se ejecuta cuando cambia el precio de facturas - recalcular automáticamente
        /// </summary>
        private void txtPrecioFacturas_ValueChanged(object sender, EventArgs e)
        {
            // Every change, including each spin-button step, issues an UPDATE at once. Cancel writes
            // back the prices read when the form was loaded.
            if (datosWeb.TieneFacturas)
            {
                // The count can be zero when the flag is set, giving a total of 0 while the edited
                // price is still saved.
                decimal totalFacturas = txtPrecioFacturas.Value * datosWeb.DocumentosExitososFacturas;
                lblTotalFacturas.Text = $"Total: ${totalFacturas:N2}";

                // Actualizar precio en Base de Datos en tiempo real
                GuardarPrecioTransmisionEnBD(txtPrecioFacturas.Value);
            }
        }

        /// <summary>
        /// Se ejecuta cuando cambia el precio de gastos - recalcular automáticamente
        /// </summary>
        private void txtPrecioGastos_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the invoice handler: nothing is written when the client has no expense
            // documents.
            if (datosWeb.TieneGastos)
            {
                decimal totalGastos = txtPrecioGastos.Value * datosWeb.DocumentosExitososGastos;
                lblTotalGastos.Text = $"Total: ${totalGastos:N2}";

                // Actualizar precio en Base de Datos en tiempo real
                GuardarPrecioGastosEnBD(txtPrecioGastos.Value);
            }
        }

        /// <summary>
        /// Guarda el precio de transmisión en la BD cuando se cambia
        /// </summary>
        private void GuardarPrecioTransmisionEnBD(decimal nuevoPrecio)
        {
            // Failures go only to debug output, so the user gets no sign that a price was not
            // saved; a NIT that matches no row updates nothing.
            try
            {
                string nitLimpio = LimpiarNIT(datosWeb.NIT);
                using (clsAccesoDatos clsAcc = new clsAccesoDatos())
                {
                    string consulta = "UPDATE Clientes SET PrecioTransmision = @Precio WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = {
                        new SqlParameter("@Precio", nuevoPrecio),
                        new SqlParameter("@IdCliente", nitLimpio)
                    };
                    clsAcc.EjecutarComando(consulta, parametros);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error guardando PrecioTransmision: {ex.Message}");
            }
        }

        /// <summary>
        /// Guarda el precio de gastos en la BD cuando se cambia
        /// </summary>
        private void GuardarPrecioGastosEnBD(decimal nuevoPrecio)
        {
            try
            {
                // Uses the same cleaned NIT as the read, so reads and writes address the same
                // Clientes row.
                string nitLimpio = LimpiarNIT(datosWeb.NIT);
                using (clsAccesoDatos clsAcc = new clsAccesoDatos())
                {
                    string consulta = "UPDATE Clientes SET PrecioGastos = @Precio WHERE IdCliente = @IdCliente";
                    SqlParameter[] parametros = {
                        new SqlParameter("@Precio", nuevoPrecio),
                        new SqlParameter("@IdCliente", nitLimpio)
                    };
                    clsAcc.EjecutarComando(consulta, parametros);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error guardando PrecioGastos: {ex.Message}");
            }
        }

        /// <summary>
        /// Botón Aceptar - confirmar configuración PARA FACTURACION WEB
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The ValueChanged handlers have already stored the prices, so this only copies the
            // spinner values into the public properties. A section that was never enabled
            // contributes 0.
            try
            {
                // Guardar valores en propiedades públicas para FACTURACION WEB
                PrecioFacturas = txtPrecioFacturas.Value;
                PrecioGastos = txtPrecioGastos.Value;

                ConfiguracionConfirmada = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al confirmar configuración: {ex.Message}",
                              "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Botón Cancelar
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Writes back only when a section is active and its value differs from the load-time
            // price, so an unedited dialog issues no UPDATE. The spinners are not changed here, so
            // no ValueChanged handler runs.
            if (datosWeb.TieneFacturas && txtPrecioFacturas.Value != precioOriginalFacturas)
                GuardarPrecioTransmisionEnBD(precioOriginalFacturas);
            if (datosWeb.TieneGastos && txtPrecioGastos.Value != precioOriginalGastos)
                GuardarPrecioGastosEnBD(precioOriginalGastos);
            ConfiguracionConfirmada = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Inicialización de componentes

        /// <summary>
        /// BeginInit on each NumericUpDown defers range checks until EndInit. Minimum stays at its
        /// default of 0, so prices run from 0 to 999999 with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCliente = new Label();
            this.lblPeriodo = new Label();
            this.groupFacturas = new GroupBox();
            this.txtPrecioFacturas = new NumericUpDown();
            this.lblTotalFacturas = new Label();
            this.lblPrecioFacturas = new Label();
            this.lblFacturasInfo = new Label();
            this.groupGastos = new GroupBox();
            this.txtPrecioGastos = new NumericUpDown();
            this.lblTotalGastos = new Label();
            this.lblPrecioGastos = new Label();
            this.lblGastosInfo = new Label();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();

            this.groupFacturas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioFacturas)).BeginInit();
            this.groupGastos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioGastos)).BeginInit();
            this.SuspendLayout();

            // lblCliente
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCliente.Location = new Point(20, 20);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new Size(58, 15);
            this.lblCliente.TabIndex = 0;
            this.lblCliente.Text = "Cliente:";

            // lblPeriodo
            this.lblPeriodo.AutoSize = true;
            this.lblPeriodo.Location = new Point(20, 45);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Size = new Size(51, 13);
            this.lblPeriodo.TabIndex = 1;
            this.lblPeriodo.Text = "Período:";

            // groupFacturas
            this.groupFacturas.Controls.Add(this.txtPrecioFacturas);
            this.groupFacturas.Controls.Add(this.lblTotalFacturas);
            this.groupFacturas.Controls.Add(this.lblPrecioFacturas);
            this.groupFacturas.Controls.Add(this.lblFacturasInfo);
            this.groupFacturas.Location = new Point(20, 80);
            this.groupFacturas.Name = "groupFacturas";
            this.groupFacturas.Size = new Size(440, 80);
            this.groupFacturas.TabIndex = 2;
            this.groupFacturas.TabStop = false;
            this.groupFacturas.Text = "Facturas Electrónicas";

            // txtPrecioFacturas
            this.txtPrecioFacturas.DecimalPlaces = 2;
            this.txtPrecioFacturas.Location = new Point(170, 48);
            this.txtPrecioFacturas.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.txtPrecioFacturas.Name = "txtPrecioFacturas";
            this.txtPrecioFacturas.Size = new Size(100, 20);
            this.txtPrecioFacturas.TabIndex = 3;
            this.txtPrecioFacturas.ValueChanged += new EventHandler(this.txtPrecioFacturas_ValueChanged);

            // lblTotalFacturas
            this.lblTotalFacturas.AutoSize = true;
            this.lblTotalFacturas.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalFacturas.Location = new Point(280, 50);
            this.lblTotalFacturas.Name = "lblTotalFacturas";
            this.lblTotalFacturas.Size = new Size(66, 13);
            this.lblTotalFacturas.TabIndex = 2;
            this.lblTotalFacturas.Text = "Total: $0.00";

            // lblPrecioFacturas
            this.lblPrecioFacturas.AutoSize = true;
            this.lblPrecioFacturas.Location = new Point(10, 50);
            this.lblPrecioFacturas.Name = "lblPrecioFacturas";
            this.lblPrecioFacturas.Size = new Size(116, 13);
            this.lblPrecioFacturas.TabIndex = 1;
            this.lblPrecioFacturas.Text = "Precio por documento:";

            // lblFacturasInfo
            this.lblFacturasInfo.AutoSize = true;
            this.lblFacturasInfo.Location = new Point(10, 25);
            this.lblFacturasInfo.Name = "lblFacturasInfo";
            this.lblFacturasInfo.Size = new Size(130, 13);
            this.lblFacturasInfo.TabIndex = 0;
            this.lblFacturasInfo.Text = "Documentos exitosos: 0";

            // groupGastos
            this.groupGastos.Controls.Add(this.txtPrecioGastos);
            this.groupGastos.Controls.Add(this.lblTotalGastos);
            this.groupGastos.Controls.Add(this.lblPrecioGastos);
            this.groupGastos.Controls.Add(this.lblGastosInfo);
            this.groupGastos.Location = new Point(20, 170);
            this.groupGastos.Name = "groupGastos";
            this.groupGastos.Size = new Size(440, 80);
            this.groupGastos.TabIndex = 3;
            this.groupGastos.TabStop = false;
            this.groupGastos.Text = "Documentos Soporte / Gastos";

            // txtPrecioGastos
            this.txtPrecioGastos.DecimalPlaces = 2;
            this.txtPrecioGastos.Location = new Point(170, 48);
            this.txtPrecioGastos.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.txtPrecioGastos.Name = "txtPrecioGastos";
            this.txtPrecioGastos.Size = new Size(100, 20);
            this.txtPrecioGastos.TabIndex = 3;
            this.txtPrecioGastos.ValueChanged += new EventHandler(this.txtPrecioGastos_ValueChanged);

            // lblTotalGastos
            this.lblTotalGastos.AutoSize = true;
            this.lblTotalGastos.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalGastos.Location = new Point(280, 50);
            this.lblTotalGastos.Name = "lblTotalGastos";
            this.lblTotalGastos.Size = new Size(66, 13);
            this.lblTotalGastos.TabIndex = 2;
            this.lblTotalGastos.Text = "Total: $0.00";

            // lblPrecioGastos
            this.lblPrecioGastos.AutoSize = true;
            this.lblPrecioGastos.Location = new Point(10, 50);
            this.lblPrecioGastos.Name = "lblPrecioGastos";
            this.lblPrecioGastos.Size = new Size(116, 13);
            this.lblPrecioGastos.TabIndex = 1;
            this.lblPrecioGastos.Text = "Precio por documento:";

            // lblGastosInfo
            this.lblGastosInfo.AutoSize = true;
            this.lblGastosInfo.Location = new Point(10, 25);
            this.lblGastosInfo.Name = "lblGastosInfo";
            this.lblGastosInfo.Size = new Size(130, 13);
            this.lblGastosInfo.TabIndex = 0;
            this.lblGastosInfo.Text = "Documentos exitosos: 0";

            // btnAceptar
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new Point(290, 270);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 30);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);

            // btnCancelar
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(375, 270);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 30);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);

            // Formulario principal
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 320);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.groupGastos);
            this.Controls.Add(this.groupFacturas);
            this.Controls.Add(this.lblPeriodo);
            this.Controls.Add(this.lblCliente);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = true;
            this.Name = "drarolorConfiguracionPreciosWeb";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configuración de Precios - Facturación Web";

            this.groupFacturas.ResumeLayout(false);
            this.groupFacturas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioFacturas)).EndInit();
            this.groupGastos.ResumeLayout(false);
            this.groupGastos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioGastos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container if one exists, then lets the base Form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
