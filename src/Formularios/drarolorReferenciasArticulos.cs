/*
 * Lets the user choose optional components for one document line at a given level. Load binds the
 * right-hand grid to the components already on the line and fills panelArticulos with one button
 * per available option. A button click appends that option's rows to the grid's own DataTable, as
 * long as the running quantity total is below a maximum "toques" count. Aumentar, Disminuir and
 * Quitar edit the selected row unless its obligatorio value is "1". Aceptar checks a minimum total
 * and then exposes the grid's table through dtResultado; Cancelar only raises gcancelar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorReferenciasArticulos : Form
    {
        /// <summary>
        /// Assigned by Aceptar to the DataTable bound to grdDetalle. It stays null after Cancelar,
        /// after a failed minimum check, or when TipoInformacion matches neither case.
        /// </summary>
        public DataTable dtResultado;

        /// <summary>
        /// Identifiers of the document line being edited, passed to SeleccionarComponentesDocumento
        /// and to the clsReferencias queries.
        /// </summary>
        private string IdReferencia = "";
        private string Numero = "";
        private string IdRegistro = "";
        /// <summary>
        /// Multiplier applied to each option row's quantity when a component button adds rows. With
        /// the parameterless constructor it stays 0, so every added row gets quantity 0.
        /// </summary>
        private decimal Cantidad = 0;
        /// <summary>
        /// Lowercase mode text derived from Tipo. Load and Aceptar switch on it, and an empty value
        /// matches no case.
        /// </summary>
        private string TipoInformacion = "";

        /// <summary>
        /// Set to true only by Cancelar.
        /// </summary>
        public bool gcancelar = false;
        /// <summary>
        /// Level passed to every level-aware clsReferencias query and to
        /// SeleccionarComponentesDocumento.
        /// </summary>
        private int Nivel = 1;

        /// <summary>
        /// Converted into TipoInformacion by the parameterized constructor.
        /// </summary>
        public enum Tipo { Opcionales, Modificar }

        /// <summary>
        /// Leaves every field at its default, so Load binds nothing and builds no buttons.
        /// </summary>
        public drarolorReferenciasArticulos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// parareferencia is used only as header text. The other arguments are stored for the
        /// queries made in Load and the click handlers.
        /// </summary>
        public drarolorReferenciasArticulos(string paranumero, string paraidreferencia, string parareferencia, string paraidregistro, decimal paracantidad, Tipo paraTipo, int pnivel)
        {
            InitializeComponent();
            IdReferencia = paraidreferencia;
            lblProducto.Text = parareferencia;
            Numero = paranumero;
            IdRegistro = paraidregistro;
            Cantidad = paracantidad;
            Nivel = pnivel;

            switch (paraTipo)
            {
                case Tipo.Opcionales:
                    TipoInformacion = "opcionales";
                    break;
                case Tipo.Modificar:
                    TipoInformacion = "modificar";
                    break;
            }
        }

        /// <summary>
        /// Fills the grid and builds the option buttons. Both mode branches build the same button
        /// layout; they differ only in which grid columns are shown and how they are sized.
        /// </summary>
        private void drarolorReferenciasArticulosP_Load(object sender, EventArgs e)
        {
            DataTable valores = new DataTable();

            try
            {
                // The connector text for this reference and level appears above the button panel.
                lblConector.Text = clsReferencias.ConsultarConectorNivel(IdReferencia, Nivel);

                // Button coordinates are relative to panelArticulos. Each button is 90x70 and the
                // cursor steps by 93 horizontally and 74 vertically, leaving 3 and 4 pixel gaps.
                // For example, the eighth option (index 7) sits in row 2, column 3: top 1+74=75,
                // left 1+2*93=187 when the panel's Left is 0.
                int topInicio = 1;
                int leftInicio = panelArticulos.Left + 1;
                Padding margenBoton = new Padding(2, 2, 2, 2);

               switch (TipoInformacion.ToLower())
                {
                    case "opcionales":
                        // The grid binds directly to the returned DataTable. Later handlers cast
                        // DataSource back to DataTable and edit it in place.
                        grdDetalle.DataSource = clsFacturacion.SeleccionarComponentesDocumento(Numero, IdReferencia, IdRegistro, Nivel);
                        
                        // A column name missing from the result makes one of these lines throw,
                        // and the catch below reports it before any buttons are built. In this
                        // mode obligatorio stays hidden.
                        grdDetalle.Columns["idreferencia"].Visible = false;
                        grdDetalle.Columns["idcomponente"].Visible = false;
                        grdDetalle.Columns["obligatorio"].Visible = false;
                        grdDetalle.Columns["estado"].Visible = false;
                        grdDetalle.Columns["fechaenviocomanda"].Visible = false;
                        grdDetalle.Columns["comandaenviada"].Visible = false;
                        grdDetalle.Columns["idregistro"].Visible = false;
                        grdDetalle.Columns["iva"].Visible = false;
                        grdDetalle.Columns["impoconsumo"].Visible = false;
                        grdDetalle.Columns["costoreal"].Visible = false;
                        grdDetalle.Columns["idbodega"].Visible = false;

                        grdDetalle.Columns["componente"].HeaderText = "Comp. asignados";
                        grdDetalle.Columns["cantidad"].HeaderText = "Cantidad";

                        grdDetalle.Columns["componente"].Width = 212;
                        grdDetalle.Columns["cantidad"].Width = 80;
                        grdDetalle.Columns["valor"].Width = 90;

                        // "c1" and "c0" are currency formats in the current culture.
                        grdDetalle.Columns["cantidad"].DefaultCellStyle.Format = "c1";
                        grdDetalle.Columns["valor"].DefaultCellStyle.Format = "c0";
                        grdDetalle.Columns["costoreal"].DefaultCellStyle.Format = "c2";

                        // Returns one row per selectable option, each carrying idcomponente,
                        // idreferencia, Componente and Valor.
                        valores = clsReferencias.ConsultarOpcionalesNivel(IdReferencia,Nivel);

                        // Lays out five buttons per row. The outer loop steps by 5 and the inner
                        // loop breaks past the last row. With 12 options, i takes 0, 5 and 10, and
                        // the last row holds two buttons.
                        for (int i = 0; i < valores.Rows.Count; i += 5)
                        {
                            for (int y = 0; y < 5; ++y)
                            {
                                if (i + y < valores.Rows.Count)
                                {
                                    System.Windows.Forms.Button BtnArticulo = new System.Windows.Forms.Button();
                                    BtnArticulo.Size = new Size(90, 70);
                                    BtnArticulo.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                                    BtnArticulo.BackColor = Color.White;
                                    BtnArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                    BtnArticulo.FlatAppearance.BorderColor = Color.MediumAquamarine;
                                    BtnArticulo.Margin = margenBoton;
                                    BtnArticulo.Top = topInicio;
                                    BtnArticulo.Left = leftInicio;
                                    // BtnArticulo_Click reads the component id from Name. Tag
                                    // keeps the option's idreferencia.
                                    BtnArticulo.Name = valores.Rows[i + y]["idcomponente"].ToString();
                                    BtnArticulo.Tag = valores.Rows[i + y]["idreferencia"].ToString();
                                    // Valor is parsed from its text form, so an empty or
                                    // non-numeric value throws and the catch reports it. Only a
                                    // positive price is shown, on a second line under the trimmed
                                    // name.
                                    if (decimal.Parse(valores.Rows[i + y]["Valor"].ToString())>0)
                                    {                                        
                                        BtnArticulo.Text = valores.Rows[i + y]["Componente"].ToString().TrimEnd().TrimStart() + System.Environment.NewLine + '$'+decimal.Parse(valores.Rows[i + y]["Valor"].ToString()).ToString("c0");
                                    }
                                    else {
                                        BtnArticulo.Text = valores.Rows[i + y]["Componente"].ToString().TrimEnd().TrimStart();
                                    }                                    
                                    // Every option button shares one handler, which tells them
                                    // apart by Name.
                                    BtnArticulo.Click += new EventHandler(BtnArticulo_Click);
                                    panelArticulos.Controls.Add(BtnArticulo);
                                    leftInicio = leftInicio + 93;
                                }
                                else { break; }
                            }
                            // Starts the next row of five back at the panel's left edge.
                            topInicio = topInicio + 74;
                            leftInicio = panelArticulos.Left + 1;
                        }

                        break;
                    // Same as opcionales, except obligatorio is shown as "Obligat" and column
                    // widths are narrower.
                    case "modificar":
                       
                        grdDetalle.DataSource = clsFacturacion.SeleccionarComponentesDocumento(Numero, IdReferencia, IdRegistro, Nivel);

                        grdDetalle.Columns["idreferencia"].Visible = false;
                        grdDetalle.Columns["idcomponente"].Visible = false;
                        grdDetalle.Columns["estado"].Visible = false;
                        grdDetalle.Columns["fechaenviocomanda"].Visible = false;
                        grdDetalle.Columns["comandaenviada"].Visible = false;
                        grdDetalle.Columns["iva"].Visible = false;
                        grdDetalle.Columns["impoconsumo"].Visible = false;
                        grdDetalle.Columns["idregistro"].Visible = false;
                        grdDetalle.Columns["idbodega"].Visible = false;
                        grdDetalle.Columns["costoreal"].Visible = false;

                        grdDetalle.Columns["componente"].HeaderText ="Artículos asignados";
                        grdDetalle.Columns["obligatorio"].HeaderText = "Obligat";
                        grdDetalle.Columns["cantidad"].HeaderText ="Cant";
                        
                        grdDetalle.Columns["componente"].Width =180;
                        grdDetalle.Columns["cantidad"].Width = 70;
                        grdDetalle.Columns["valor"].Width = 90;
                        grdDetalle.Columns["obligatorio"].Width = 60;

                        grdDetalle.Columns["cantidad"].DefaultCellStyle.Format = "c1";
                        grdDetalle.Columns["valor"].DefaultCellStyle.Format = "c0";

                        valores = clsReferencias.ConsultarOpcionalesNivel(IdReferencia,Nivel);
                      
                        topInicio = 1;

                        for (int i = 0; i < valores.Rows.Count; i += 5)
                        {
                            for (int y = 0; y < 5; ++y)
                            {
                                if (i + y < valores.Rows.Count)
                                {
                                    System.Windows.Forms.Button BtnArticulo = new System.Windows.Forms.Button();
                                    BtnArticulo.Size = new Size(90, 70);
                                    BtnArticulo.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                                    BtnArticulo.BackColor = Color.White;
                                    BtnArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                                    BtnArticulo.FlatAppearance.BorderColor = Color.MediumAquamarine;
                                    BtnArticulo.Margin = margenBoton;
                                    BtnArticulo.Top = topInicio;
                                    BtnArticulo.Left = leftInicio;
                                    BtnArticulo.Name = valores.Rows[i + y]["idcomponente"].ToString();
                                    BtnArticulo.Tag = valores.Rows[i + y]["idreferencia"].ToString();                                    
                                    if (decimal.Parse(valores.Rows[i + y]["Valor"].ToString()) > 0)
                                    {
                                        BtnArticulo.Text = valores.Rows[i + y]["Componente"].ToString().TrimEnd().TrimStart() + System.Environment.NewLine + '$' +decimal.Parse(valores.Rows[i + y]["Valor"].ToString()).ToString("c0");
                                    }
                                    else
                                    {
                                        BtnArticulo.Text = valores.Rows[i + y]["Componente"].ToString().TrimEnd().TrimStart();
                                    }
                                    BtnArticulo.Click += new EventHandler(BtnArticulo_Click);
                                    panelArticulos.Controls.Add(BtnArticulo);
                                    leftInicio = leftInicio + 93;
                                }
                                else { break; }
                            }
                            topInicio = topInicio + 74;
                            leftInicio = panelArticulos.Left + 1;
                        }

                        break; 
                }
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Only the option table is disposed. The buttons have already copied the strings
                // they need from it.
                valores.Dispose();
            }
        }

        /// <summary>
        /// Adds the clicked option's rows to the grid table. It first checks the quantity limit and
        /// then checks whether the component is already present.
        /// </summary>
        private void BtnArticulo_Click(object sender, EventArgs e)
        {
            Button BtnArticulo = (Button)sender;

            DataTable original = new DataTable();
            DataTable referencias = new DataTable();

            try
            {
                // A button with an empty Name adds nothing.
                if (BtnArticulo.Name.ToString() == "") return;

                DataRow fila;
                string idcomponente = BtnArticulo.Name.ToString();
                // This is the grid's own table, not a copy, so rows added below appear in the
                // grid.
                original = (DataTable)grdDetalle.DataSource;

                bool existe = false;

                int numerotoques = 0;
                // The level-specific maximum is used when it is nonzero; otherwise the
                // reference-wide NumeroToques value is used.
                numerotoques= clsReferencias.ToquesMaximoNivel(IdReferencia,Nivel);

                if (numerotoques == 0) numerotoques = clsReferencias.NumeroToques(IdReferencia);

                decimal totalActual = 0;

                // One pass both sums every row's cantidad and looks for the clicked component id.
                for (int i = 0; i < original.Rows.Count; i++)
                {
                    if (idcomponente == original.Rows[i]["idcomponente"].ToString()) existe = true;
                    totalActual +=  decimal.Parse(original.Rows[i]["cantidad"].ToString());
                }

                // The limit is tested against the total before this click, so rows added now are
                // not counted. With a maximum of 3 and rows of 1 and 2, the total is 3 and the
                // warning appears. Because this comes before the duplicate test, a full selection
                // also warns on an already added button.
                if (totalActual >= decimal.Parse(numerotoques.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Se ha superado el número de toques permitidos: Máximo {0}",numerotoques), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A component can be added only once this way; repeated clicks change nothing.
                if (existe)return;

                // This overload returns the rows that make up the chosen component at this level.
                referencias = clsReferencias.ConsultarOpcionalesNivel(IdReferencia,idcomponente,Nivel);

                for (int i = 0; i < referencias.Rows.Count; i++)
                {
                    fila = original.NewRow();
                    fila["idcomponente"] = idcomponente;
                    fila["componente"] =referencias.Rows[i]["componente"].ToString();
                    // The option quantity is scaled by the line quantity. For example, 0.5 per
                    // unit with Cantidad 2 gives 1.
                    fila["cantidad"] = decimal.Parse(referencias.Rows[i]["cantidad"].ToString())*Cantidad;
                    fila["valor"] = referencias.Rows[i]["valor"];
                    fila["iva"] = referencias.Rows[i]["iva"];
                    fila["impoconsumo"] = referencias.Rows[i]["impoconsumo"];
                    fila["obligatorio"] = referencias.Rows[i]["obligatorio"];
                    fila["costoreal"] = referencias.Rows[i]["costoreal"];
                    fila["idbodega"] = referencias.Rows[i]["idbodega"];

                    // New rows are marked active and tied to the line being edited, not to the
                    // option's own reference.
                    fila["estado"] = true;
                    fila["idregistro"] = IdRegistro;
                    fila["idreferencia"] = IdReferencia;

                    original.Rows.Add(fila);
                }
                // Marks the added rows as unchanged in the table.
                original.AcceptChanges();

                grdDetalle.DataSource = original;
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {                
            }
        }

        /// <summary>
        /// Enforces a minimum quantity total before returning the grid table. A minimum of 0 from
        /// both queries skips the check.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                int numerotoques = 0;

                numerotoques = clsReferencias.ToquesMinimoNivel(IdReferencia, Nivel);

                // Falls back to the reference-wide minimum when the level minimum is 0.
                if (numerotoques == 0) numerotoques = clsReferencias.NumeroToquesMinimo(IdReferencia);

                if (numerotoques > 0)
                {
                   DataTable temporal = new DataTable();
                    // The sum is taken over a copy, so the bound table is not touched by the
                    // check.
                    temporal = (grdDetalle.DataSource as DataTable).Copy();

                    decimal totalActual = 0;

                    for (int i = 0; i < temporal.Rows.Count; i++)
                    {
                        totalActual +=  decimal.Parse(temporal.Rows[i]["cantidad"].ToString());
                    }

                    // With a minimum of 2 and rows totalling 1.5, the warning appears and the form
                    // stays open.
                    if (totalActual < decimal.Parse(numerotoques.ToString()))
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format("Debe ingresar un número de toques míminos: Mínimo {0}", numerotoques), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    temporal.Dispose();
                }
                // Both modes return the same bound table, which also holds rows loaded at start.
                switch (TipoInformacion.ToLower())
                {
                    case "opcionales":
                        dtResultado = (DataTable)grdDetalle.DataSource;
                        break;
                    case "modificar":
                        dtResultado = (DataTable)grdDetalle.DataSource;
                        break;
                }

                Close();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }

        /// <summary>
        /// Deletes the selected row from the bound table, unless the row is marked obligatorio "1".
        /// </summary>
        private void btnQuitar_Click(object sender, EventArgs e)
        {
            DataRow dr;
            DataTable temporal = new DataTable();

            try
            {
                // Nothing happens when no cell is selected or the selected row has no bound
                // DataRow.
                if (grdDetalle.CurrentCell == null) return;
                int row = grdDetalle.CurrentCell.RowIndex;

                if (grdDetalle.Rows[row].DataBoundItem == null) return;

                dr = (grdDetalle.Rows[row].DataBoundItem as DataRowView).Row;
                if (dr == null) return;
                if (dr["obligatorio"].ToString() == "1")return;

                temporal = grdDetalle.DataSource as DataTable;
                // Removing the row from the table also removes it from the grid through data
                // binding.
                temporal.Rows.Remove(dr);
                temporal.AcceptChanges();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dr = null;
                if (temporal != null) temporal.Dispose();
            }
        }

        /// <summary>
        /// Adds 1 to the selected row's quantity while the grid total is below the maximum.
        /// Obligatory rows are left unchanged.
        /// </summary>
        private void btnAumentar_Click(object sender, EventArgs e)
        {
            DataRow dr;
            DataTable original = new DataTable();

            try
            {
                if (grdDetalle.CurrentCell == null) return;
                int row = grdDetalle.CurrentCell.RowIndex;

                if (grdDetalle.Rows[row].DataBoundItem == null) return;

                dr = (grdDetalle.Rows[row].DataBoundItem as DataRowView).Row;
                if (dr == null) return;
                if (dr["obligatorio"].ToString() == "1") return;

                int numerotoques = 0;
                // The limit is looked up by the row's own idreferencia, with the same fallback
                // used when adding options.
                numerotoques = clsReferencias.ToquesMaximoNivel(dr["idreferencia"].ToString(), Nivel);

                if (numerotoques == 0) numerotoques = clsReferencias.NumeroToques(dr["idreferencia"].ToString());

                decimal cantidad = decimal.Parse(dr["cantidad"].ToString());

                original = grdDetalle.DataSource as DataTable;

                decimal totalActual = 0;

                for (int i = 0; i < original.Rows.Count; i++)
                {
                    totalActual += decimal.Parse(original.Rows[i]["cantidad"].ToString());
                }

                // With a maximum of 4, a total of 3 lets the row grow by 1, reaching 4; at 4 the
                // warning appears.
                if (totalActual >= decimal.Parse(numerotoques.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Se ha superado el número de toques permitidos: Máximo {0}", numerotoques), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The step is always 1, whatever Cantidad multiplier was used when the row was
                // added.
                dr["cantidad"] = cantidad + 1;
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dr = null;
                if (original != null) original.Dispose();
            }
        }

        /// <summary>
        /// Lowers the selected row's quantity by 1, never below 1, for rows not marked obligatorio
        /// "1". No limit is queried.
        /// </summary>
        private void btnDisminuir_Click(object sender, EventArgs e)
        {
            DataRow dr;
            DataTable original = new DataTable();

            try
            {
                if (grdDetalle.CurrentCell == null) return;
                int row = grdDetalle.CurrentCell.RowIndex;

                if (grdDetalle.Rows[row].DataBoundItem == null) return;

                dr = (grdDetalle.Rows[row].DataBoundItem as DataRowView).Row;
                if (dr == null) return;
                if (dr["obligatorio"].ToString() == "1") return;

                decimal cantidad = decimal.Parse(dr["cantidad"].ToString());

                // A value of 1 or less is written back unchanged. 2.5 becomes 1.5, 1.5 becomes 1
                // through Math.Max, and 0.5 stays 0.5. Only Quitar removes a row.
                if (cantidad <= 1)
                    dr["cantidad"] = cantidad;
                else
                    dr["cantidad"] = Math.Max(cantidad - 1, 1);
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dr = null;
                if (original != null) original.Dispose();
            }
        }

        /// <summary>
        /// Closes without assigning dtResultado, so the caller can tell a cancel from gcancelar.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            gcancelar = true;
            Close();
        }
    }
}
