namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferencias));
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1197, 641);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(140, 57);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1064, 471);
            this.panel1.TabIndex = 159;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.panel1;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(1012, 387);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(50, 20);
            // 
            // radialMenu1
            // 
            this.radialMenu1.Name = "radialMenu1";
            this.radialMenu1.Ribbon = this.ribbon;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1197, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 769);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1197, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 769);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1197, 0);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 769);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // txtPrecioVentaRappi
            // 
            this.txtPrecioVentaRappi.EditValue = "0";
            this.txtPrecioVentaRappi.Location = new System.Drawing.Point(666, 501);
            this.txtPrecioVentaRappi.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPrecioVentaRappi.Name = "txtPrecioVentaRappi";
            this.txtPrecioVentaRappi.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrecioVentaRappi.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPrecioVentaRappi.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrecioVentaRappi.Properties.Mask.EditMask = "c2";
            this.txtPrecioVentaRappi.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPrecioVentaRappi.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPrecioVentaRappi.Properties.MaxLength = 16;
            this.txtPrecioVentaRappi.Size = new System.Drawing.Size(114, 22);
            this.txtPrecioVentaRappi.TabIndex = 263;
            // 
            // labelControl68
            // 
            this.labelControl68.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl68.Location = new System.Drawing.Point(514, 501);
            this.labelControl68.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(142, 18);
            this.labelControl68.TabIndex = 264;
            this.labelControl68.Text = "Precio de Venta Rappi";
            // 
            // drarolorMaestroReferencias
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1197, 769);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "drarolorMaestroReferencias";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "40";
            this.Text = "Maestro de Referencias";
            this.Load += new System.EventHandler(this.drarolorMaestroReferencias_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
            this.popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReferencias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwReferencias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBarCode)).EndInit();
            this.popupGridBarCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBarCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwBarCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRappi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesperdicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReferenciaProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTarifaIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadML_IBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFacturaCompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManifiesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgClasificacionimpuesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtregistroinvima.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejavencimiento.Properties)).EndInit();
            this.groupBoxMetodoLote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgmetodolote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejalotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechavencimiento.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechavencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcostoreal.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtColorBoton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBoton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLetra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtColorletra.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkprioridadimpresorasalon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImpresoras.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMinimoToques.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSolicitaPeluquero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkModificaPrecio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMaximoToques.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgotado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgListaPrecioHoraFeliz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtminicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDomingo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSabado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViernes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJueves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMiercoles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMartes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLunes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdGrupoCaracteristicas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmetalcontrolado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejaseriales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostoEstandar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            this.groupControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTipoCosto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUltimoCosto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostoPonderado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorRentabilidad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComisión.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompuesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrecioVentaDorales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHomologacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTipo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioInicial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUbicacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMaximo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMinimo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEstado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdReferencia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyCompuestos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManejaInventario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRefCompuesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdRefCompuesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompuestos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwCompuestos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReferencia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRutaImagen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlArticulos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdComponentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwComponentes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVentaRappi.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
