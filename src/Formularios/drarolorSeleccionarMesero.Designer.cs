using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


    namespace SELRAZO.Formularios
    {
    public class drarolorSeleccionarMesero : Form
    {
        // attributos

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTexto;
        private System.Windows.Forms.Panel pnlMeseros;
        public String Documento = "";
        public String Nombres = "";


        private bool gempleados = false;


        System.ComponentModel.IContainer components = null;

        #region "Constructores"
        public drarolorSeleccionarMesero()
        {
            this.InitializeComponent();
        }

        public drarolorSeleccionarMesero(bool pempleados)
        {
            this.InitializeComponent();
            gempleados = pempleados;
        }
        public drarolorSeleccionarMesero(string pcaption)
        {
            this.InitializeComponent();
            this.Text = pcaption;
        }
        #endregion


        private void drarolorSeleccionarMeseroP_Load(object sender, System.EventArgs e)
        {
            DataTable tt = new
            System.Data.DataTable();
            try
            {
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "PELQ":
                        this.Text = "Seleccionar peluquero";
                        this.lblTexto.Text = "Seleccionar peluquero";
                        break;
                }
                if (!this.gempleados)

                    tt = ReglasNegocio.clsVendedores.SeleccionarMeseros();

                else
                    tt = ReglasNegocio.clsVendedores.SeleccionarEmpleados();
                    this.pnlMeseros.Controls.Clear();
                    int fila = this.pnlMeseros.Top-30;
                    int colu = this.pnlMeseros.Left;
                for (int i = 0; i < tt.Rows.Count; i++)
                {
                    for (int c = 0; c < 8; c++)
                    {
                        if (i < tt.Rows.Count)
                        {

                            System.Windows.Forms.Button getBut = new System.Windows.Forms.Button();
                            getBut.FlatStyle = FlatStyle.Flat;
                            getBut.BackColor = System.Drawing.Color.PowderBlue;
                            getBut.Size = new Size(100, 70);
                            getBut.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                            getBut.Top = fila;
                            getBut.Left = colu;
                            getBut.Name = tt.Rows[i]["Documento"].ToString();
                            getBut.Text = tt.Rows[i]["Nombres"].ToString();
                            getBut.Tag = tt.Rows[i]["Documento"].ToString();
                            getBut.Click += new System.EventHandler(this.btnMesero_Click);
                            colu += 101;
                            this.pnlMeseros.Controls.Add(getBut);
                            i++;
                        }
                        else
                        {
                            return;
                        }
                    }
                    fila += 71;
                    colu = this.pnlMeseros.Left;
                    i -= 1;
                }

                Application.DoEvents();
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores oError = new SELRAZO.Formularios.frmErrores(ex);
                oError.BringToFront();
                oError.ShowDialog(this);
                oError.Dispose();
            }
            finally
            {
                tt.Dispose();
            }
        }
        private void btnMesero_Click(object sender, EventArgs e)
        {
            Button uc = (Button)sender;
            this.Documento = uc.Name;
            this.Nombres = uc.Text;
            uc.Dispose();
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorSeleccionarMesero));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTexto = new System.Windows.Forms.Label();
            this.pnlMeseros = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.lblTexto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(820, 34);
            this.panel1.TabIndex = 0;
            // 
            // lblTexto
            // 
            this.lblTexto.AutoSize = true;
            this.lblTexto.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTexto.Location = new System.Drawing.Point(274, 5);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(216, 24);
            this.lblTexto.TabIndex = 0;
            this.lblTexto.Text = "Seleccionar vendedor";
            // 
            // pnlMeseros
            // 
            this.pnlMeseros.AutoScroll = true;
            this.pnlMeseros.BackColor = System.Drawing.Color.DimGray;
            this.pnlMeseros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMeseros.Location = new System.Drawing.Point(0, 34);
            this.pnlMeseros.Name = "pnlMeseros";
            this.pnlMeseros.Size = new System.Drawing.Size(820, 513);
            this.pnlMeseros.TabIndex = 1;
            // 
            // drarolorSeleccionarMesero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 547);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMeseros);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorSeleccionarMesero";
            this.Text = "Seleccionar Mesero";
            this.Load += new System.EventHandler(this.drarolorSeleccionarMeseroP_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
    }
