namespace brinoria.serie.Forms
{
    partial class frmVentaSeries
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVentaSeries));
            this.btSeleccionMultiple = new brinoria.objetos.ewbutton();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).BeginInit();
            this._oPanelSerieIni.SuspendLayout();
            this._oPanelSerieFin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowSeries
            // 
            this._btBrowSeries._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowSeries._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowSeries.FlatAppearance.BorderSize = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.btSeleccionMultiple);
            this.ewRecuadro1.Controls.SetChildIndex(this.mantegrid1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblarticulo, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lbldefinicion, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblpendientes, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.lblunidades, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewtxtboxArticulo, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewtxtboxDefinicion, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewchkCerrar, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewpicturebox1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewTxtUnidades1, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.ewTxtPendientes, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this._oPanelSerieFin, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this._oPanelSerieIni, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.btSeleccionMultiple, 0);
            // 
            // ewtxtboxDefinicion
            // 
            this.ewtxtboxDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxDefinicion.ReadOnly = true;
            // 
            // ewtxtboxArticulo
            // 
            this.ewtxtboxArticulo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxArticulo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxArticulo.ReadOnly = true;
            // 
            // ewchkCerrar
            // 
            this.ewchkCerrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCerrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewTxtUnidades1
            // 
            this.ewTxtUnidades1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtUnidades1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtUnidades1._ReadOnly = true;
            this.ewTxtUnidades1.DecimalPlaces = 0;
            this.ewTxtUnidades1.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtUnidades1.ReadOnly = true;
            // 
            // ewTxtPendientes
            // 
            this.ewTxtPendientes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtPendientes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtPendientes._ReadOnly = true;
            this.ewTxtPendientes.DecimalPlaces = 0;
            this.ewTxtPendientes.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTxtPendientes.ReadOnly = true;
            // 
            // ewtxtserieini
            // 
            this.ewtxtserieini._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // ewtxtseriefin
            // 
            this.ewtxtseriefin._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // mantegrid1
            // 
            this.mantegrid1._Anadir_Visible = false;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(869, 473);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            // 
            // btSeleccionMultiple
            // 
            this.btSeleccionMultiple._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSeleccionMultiple._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSeleccionMultiple._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSeleccionMultiple._Tooltip = "";
            this.btSeleccionMultiple.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSeleccionMultiple.Location = new System.Drawing.Point(794, 102);
            this.btSeleccionMultiple.Name = "btSeleccionMultiple";
            this.btSeleccionMultiple.Size = new System.Drawing.Size(150, 23);
            this.btSeleccionMultiple.TabIndex = 22;
            this.btSeleccionMultiple.Text = "Selección múltiple";
            this.btSeleccionMultiple.UseVisualStyleBackColor = true;
            // 
            // frmVentaSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(980, 530);
            this.Name = "frmVentaSeries";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).EndInit();
            this._oPanelSerieIni.ResumeLayout(false);
            this._oPanelSerieIni.PerformLayout();
            this._oPanelSerieFin.ResumeLayout(false);
            this._oPanelSerieFin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private objetos.ewbutton btSeleccionMultiple;
    }
}
