/*
 * Dialog that edits an accounting entry's additional invoice data on a copy and writes the data
 * back only on accept. Assigning _Asiento clones the data and points the accounting tab at the
 * clone. For rectifying invoices the rectification tab uses the clone as well; for other entries
 * that tab is removed. On accept the clone is copied into the entry and saved, with the add-on's
 * read-only validation switched off during the save.
 */
using System;
using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Documentos;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.docsven;
using brinoria.interficies;

namespace gardenix.factucert.Visual.Forms
{
    public class frmDatosAdiTerceros : brinoria.formul.Forms.FormDialog
    {
        #region VARIABLES PRIVADAS

        IAsientos _oAsiento;
        /// <summary>
        /// Working copy edited by both tabs; cancelling leaves the entry's own data unchanged.
        /// </summary>
        IDatosAdicionalesFactura _oDatosAdiFraClon;
        #endregion

        #region PROPIEDADES PUBLICAS
        
        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set
            {
                _oAsiento = value;
                if (_oAsiento != null)
                {
                    _oDatosAdiFraClon = new brinoria.contabilidad.DatosAdicionalesFactura();
                    _oDatosAdiFraClon._Clonar(_oAsiento._DatosAdicionalesFactura);

                    // Both configure calls need the clone, so they run only after it is built.
                    // Assigning null leaves the tabs as they were.
                    ConfigurarTabContabilizacion();
                    ConfigurarTabRectificativa();
                }
            }
        }
        #endregion

        /// <summary>
        /// CONSTRUCTOR - DATOS ADICIONALES DE FACTURA DEL ASIENTO
        /// </summary>
        public frmDatosAdiTerceros()
            : base()
        {
            InitializeComponent();
            btDocAceptar1.Click += new EventHandler(BtDocAceptar1_Click);           
        }

        /// <summary>
        /// Realiza la configuración de la página contabilidad.
        /// </summary>
        private void ConfigurarTabContabilizacion()
        {
            if (_oAsiento == null)
                return;

            datosFacturaContabilizacionTerceros._ReadOnly = false;
            datosFacturaContabilizacionTerceros._DatosAdicionalesFactura = _oDatosAdiFraClon;
            datosFacturaContabilizacionTerceros._Factura = null;
            datosFacturaContabilizacionTerceros._FormCreado = true;
            datosFacturaContabilizacionTerceros._Binding();
        }

        private void ConfigurarTabRectificativa()
        {            
            if (_oAsiento == null)
                return;

            DateTime? dfecOriginal = new DateTime?();
            // _EsFacturaRectificativa also fills dfecOriginal by reference, but only its boolean
            // result is used here.
            if (!_oAsiento._EsFacturaRectificativa(ref dfecOriginal))
            {
                // Entries that are not rectifying invoices lose the rectification page entirely.
                ewTabControlAdicionales.TabPages.Remove(tabRectifica);
                return;
            }

            datosFacturaRectificativaTerceros._ReadOnly = false;
            // This binds the clone's own rectification object, so edits made on this tab reach the
            // entry on accept.
            datosFacturaRectificativaTerceros._DatosRectificativa = _oDatosAdiFraClon._DatosRectificativa;
            datosFacturaRectificativaTerceros._Binding();
        }

        #region EVENTOS

        private void BtDocAceptar1_Click(object sender, System.EventArgs e)
        {
            _oAsiento._DatosAdicionalesFactura._Clonar(_oDatosAdiFraClon);

            // The cast requires the concrete Asientos type and throws InvalidCastException
            // otherwise. _Asiento must be set before accept.
            ExtensionAsientos oExAsiento = (ExtensionAsientos)((Asientos)_oAsiento)._Addons[FACTUCERT._NombreAddOn];
            // The flag is raised only around _Save, which bypasses the read-only check for this
            // one save; it is cleared right afterwards.
            oExAsiento._NoValidarSoloLectura = true;
            _oAsiento._DatosAdicionalesFactura._Save();
            oExAsiento._NoValidarSoloLectura = false;
        }

        #endregion

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosAdiTerceros));
            this.ewTabControlAdicionales = new brinoria.objetos.ewtabcontrol();
            this.tabContabil = new System.Windows.Forms.TabPage();
            this.datosFacturaContabilizacionTerceros = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacion();
            this.tabRectifica = new System.Windows.Forms.TabPage();
            this.datosFacturaRectificativaTerceros = new brinoria.contabilidad.UserControls.DatosFacturaRectificativa();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewTabControlAdicionales.SuspendLayout();
            this.tabContabil.SuspendLayout();
            this.tabRectifica.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(380, 639);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 225);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(500, 639);
            // 
            // ewTabControlAdicionales
            // 
            this.ewTabControlAdicionales._NavegacionTeclasEspeciales = false;
            this.ewTabControlAdicionales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewTabControlAdicionales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTabControlAdicionales.Controls.Add(this.tabContabil);
            this.ewTabControlAdicionales.Controls.Add(this.tabRectifica);
            this.ewTabControlAdicionales.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewTabControlAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlAdicionales.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlAdicionales.Name = "ewTabControlAdicionales";
            this.ewTabControlAdicionales.SelectedIndex = 0;
            this.ewTabControlAdicionales.Size = new System.Drawing.Size(622, 633);
            this.ewTabControlAdicionales.TabIndex = 4;
            // 
            // tabContabil
            // 
            this.tabContabil.BackColor = System.Drawing.SystemColors.Control;
            this.tabContabil.Controls.Add(this.datosFacturaContabilizacionTerceros);
            this.tabContabil.Location = new System.Drawing.Point(4, 29);
            this.tabContabil.Name = "tabContabil";
            this.tabContabil.Padding = new System.Windows.Forms.Padding(3);
            this.tabContabil.Size = new System.Drawing.Size(614, 600);
            this.tabContabil.TabIndex = 0;
            this.tabContabil.Text = "Datos Contabilización";
            // 
            // datosFacturaContabilizacionTerceros
            // 
            this.datosFacturaContabilizacionTerceros._DatosAdicionalesFactura = null;
            this.datosFacturaContabilizacionTerceros._Documento = null;
            this.datosFacturaContabilizacionTerceros._Factura = null;
            this.datosFacturaContabilizacionTerceros._FormCreado = false;
            this.datosFacturaContabilizacionTerceros._ModoEntregas = false;
            this.datosFacturaContabilizacionTerceros._ReadOnly = false;
            this.datosFacturaContabilizacionTerceros._TituloPagina = "";
            this.datosFacturaContabilizacionTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaContabilizacionTerceros.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaContabilizacionTerceros.Location = new System.Drawing.Point(3, 3);
            this.datosFacturaContabilizacionTerceros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.datosFacturaContabilizacionTerceros.Name = "datosFacturaContabilizacionTerceros";
            this.datosFacturaContabilizacionTerceros.Size = new System.Drawing.Size(608, 594);
            this.datosFacturaContabilizacionTerceros.TabIndex = 4;
            // 
            // tabRectifica
            // 
            this.tabRectifica.BackColor = System.Drawing.SystemColors.Control;
            this.tabRectifica.Controls.Add(this.datosFacturaRectificativaTerceros);
            this.tabRectifica.Location = new System.Drawing.Point(4, 29);
            this.tabRectifica.Name = "tabRectifica";
            this.tabRectifica.Padding = new System.Windows.Forms.Padding(3);
            this.tabRectifica.Size = new System.Drawing.Size(614, 600);
            this.tabRectifica.TabIndex = 1;
            this.tabRectifica.Text = "Datos Rectificativa";
            // 
            // datosFacturaRectificativaTerceros
            // 
            this.datosFacturaRectificativaTerceros._DatosRectificativa = null;
            this.datosFacturaRectificativaTerceros._Documento = null;
            this.datosFacturaRectificativaTerceros._ReadOnly = false;
            this.datosFacturaRectificativaTerceros._TituloPagina = "";
            this.datosFacturaRectificativaTerceros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.datosFacturaRectificativaTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaRectificativaTerceros.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaRectificativaTerceros.Location = new System.Drawing.Point(3, 3);
            this.datosFacturaRectificativaTerceros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.datosFacturaRectificativaTerceros.MinimumSize = new System.Drawing.Size(432, 634);
            this.datosFacturaRectificativaTerceros.Name = "datosFacturaRectificativaTerceros";
            this.datosFacturaRectificativaTerceros.Padding = new System.Windows.Forms.Padding(3);
            this.datosFacturaRectificativaTerceros.Size = new System.Drawing.Size(608, 634);
            this.datosFacturaRectificativaTerceros.TabIndex = 0;
            // 
            // frmDatosAdiTerceros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 691);
            this.Controls.Add(this.ewTabControlAdicionales);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmDatosAdiTerceros";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewTabControlAdicionales, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewTabControlAdicionales.ResumeLayout(false);
            this.tabContabil.ResumeLayout(false);
            this.tabRectifica.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region VARIABLES
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtabcontrol ewTabControlAdicionales;
        private System.Windows.Forms.TabPage tabContabil;
        private System.Windows.Forms.TabPage tabRectifica;
        private DatosFacturaContabilizacion datosFacturaContabilizacionTerceros;
        private DatosFacturaRectificativa datosFacturaRectificativaTerceros;
        #endregion
    }
}
