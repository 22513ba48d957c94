/*
 * Collects the date and, optionally, the series for a credit note. A caller may preload
 * _SerieDefecto and _FechaDefecto after construction, because those setters write straight into
 * the controls. After the dialog closes, the caller reads _Serie and _Fecha. Accept copies the
 * control values into those properties. Cancel sets the series to empty and the date to today.
 */
using brinoria.botones;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmSeleccionarSerieRectificativa : FormDialog
    {
        /// <summary>
        /// Read once, when the form is created. If this flag is false, the series label and
        /// selector are hidden.
        /// </summary>
        private bool llSerFact = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Serfact"));
        /// <summary>
        /// Only stored and returned; no code in this class reads it.
        /// </summary>
        private object _oDocumento;
        private string _cSerieDefecto = "";
        private DateTime _dFechaDefecto = DateTime.Now.Date;
        private string _cSerie = "";
        private DateTime _dFecha = DateTime.Now.Date;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo panelTitulo;
        private brinoria.txtbox.UserControls.txtSerieRectificativa txtSerieRectificativa1;
        private brinoria.objetos.ewlabel lblSerie;
        private brinoria.objetos.ewdate txtFechaAbono;
        private brinoria.objetos.ewlabel lblFecha;

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public string _SerieDefecto
        {
            get { return _cSerieDefecto; }
            set
            {
                // Blank or whitespace values are ignored, so the previous default and the
                // control's code stay in place.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _cSerieDefecto = value;
                    txtSerieRectificativa1._Codigo = value;
                }
            }
        }

        public DateTime _FechaDefecto
        {
            get { return _dFechaDefecto; }
            // Unlike the series setter, any date is accepted and copied into the picker.
            set { _dFechaDefecto = value; txtFechaAbono.Value = value; }
        }

        public string _Serie
        {
            get { return _cSerie; }
            set { _cSerie = value; }
        }

        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }

        public frmSeleccionarSerieRectificativa()
        {
            InitializeComponent();
            this.Text = "Datos para el abono";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            if (llSerFact)
            {
                txtSerieRectificativa1._MostrarCodigoNombreEnDescripcion();
            }
            else
            {
                lblSerie.Visible = false;
                txtSerieRectificativa1.Visible = false;
            }

            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;

            // The accept and cancel handlers are attached here, in the constructor, not in
            // InitializeComponent.
            btDocAceptar1.Click += BtDocAceptar1_Click;
            btDocCancelar1.Click += BtDocCancelar1_Click;
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            _Fecha = txtFechaAbono.Value;
            // A typed code takes priority. Otherwise the combo's selected value is used, and
            // Convert.ToString turns a null selection into an empty string, so the length check
            // below is safe.
            if (string.IsNullOrWhiteSpace(txtSerieRectificativa1._Codigo))
            {
                _Serie = Convert.ToString(txtSerieRectificativa1._GetComboBox().SelectedValue);
            }
            else
            {
                _Serie = txtSerieRectificativa1._Codigo;
            }
            // One-character series are padded to two characters, for example "A" becomes "A ".
            // Empty or longer values pass through unchanged.
            if (_Serie.Length == 1)
            {
                _Serie = _Serie.PadRight(2, ' ');
            }
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // An empty series together with today's date marks a cancelled choice.
            _Serie = "";
            _Fecha = DateTime.Now.Date;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarSerieRectificativa));
            this.panelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtSerieRectificativa1 = new brinoria.txtbox.UserControls.txtSerieRectificativa();
            this.lblSerie = new brinoria.objetos.ewlabel();
            this.txtFechaAbono = new brinoria.objetos.ewdate();
            this.lblFecha = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(311, 153);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-175, -21);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(186, 153);
            // 
            // panelTitulo
            // 
            this.panelTitulo._Panel.AllowDrop = true;
            this.panelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo._Panel.Name = "_Panel";
            this.panelTitulo._Panel.Size = new System.Drawing.Size(425, 27);
            this.panelTitulo._Panel.TabIndex = 1;
            this.panelTitulo._Titulo = "Seleccione los datos para crear el abono:";
            this.panelTitulo.AllowDrop = true;
            this.panelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.panelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTitulo.Location = new System.Drawing.Point(9, 9);
            this.panelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(425, 27);
            this.panelTitulo.TabIndex = 4;
            // 
            // txtSerieRectificativa1
            // 
            this.txtSerieRectificativa1._Alto_Despleg_Combo = 106;
            this.txtSerieRectificativa1._Ancho_Despleg_Combo = 339;
            this.txtSerieRectificativa1._AnchoCombo = 0;
            this.txtSerieRectificativa1._Autoload_Mante_FirstValue = false;
            this.txtSerieRectificativa1._CaracterAncho = ' ';
            this.txtSerieRectificativa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieRectificativa1._CrearManteSiCodigoNoExiste = true;
            this.txtSerieRectificativa1._DescripcionError = "";
            this.txtSerieRectificativa1._DescripcionOpcional = null;
            this.txtSerieRectificativa1._EditMode = false;
            this.txtSerieRectificativa1._EsOpcionalConfigUser = false;
            this.txtSerieRectificativa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieRectificativa1._ListaTodosCodigos")));
            this.txtSerieRectificativa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieRectificativa1._Mostrar_Mensaje = true;
            this.txtSerieRectificativa1._PermitirConfigUser = true;
            this.txtSerieRectificativa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieRectificativa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieRectificativa1._UsuarioPermiteConfigUser = false;
            this.txtSerieRectificativa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativa1.Location = new System.Drawing.Point(76, 95);
            this.txtSerieRectificativa1.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieRectificativa1.Name = "txtSerieRectificativa1";
            this.txtSerieRectificativa1.Size = new System.Drawing.Size(343, 25);
            this.txtSerieRectificativa1.TabIndex = 3;
            // 
            // lblSerie
            // 
            this.lblSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSerie.AutoSize = true;
            this.lblSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerie.Location = new System.Drawing.Point(25, 98);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(40, 17);
            this.lblSerie.TabIndex = 6;
            this.lblSerie.Text = "Serie:";
            // 
            // txtFechaAbono
            // 
            this.txtFechaAbono._ErrorValidation = false;
            this.txtFechaAbono._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaAbono._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaAbono._Intervalo_Ejercicio = false;
            this.txtFechaAbono.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaAbono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaAbono.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaAbono.Location = new System.Drawing.Point(76, 56);
            this.txtFechaAbono.Name = "txtFechaAbono";
            this.txtFechaAbono.Size = new System.Drawing.Size(132, 24);
            this.txtFechaAbono.TabIndex = 2;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(25, 59);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(44, 17);
            this.lblFecha.TabIndex = 8;
            this.lblFecha.Text = "Fecha:";
            // 
            // frmSeleccionarSerieRectificativa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 209);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.txtFechaAbono);
            this.Controls.Add(this.lblSerie);
            this.Controls.Add(this.txtSerieRectificativa1);
            this.Controls.Add(this.panelTitulo);
            this.Name = "frmSeleccionarSerieRectificativa";
            this.Text = "frmSeleccionarSerieRectificativa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panelTitulo, 0);
            this.Controls.SetChildIndex(this.txtSerieRectificativa1, 0);
            this.Controls.SetChildIndex(this.lblSerie, 0);
            this.Controls.SetChildIndex(this.txtFechaAbono, 0);
            this.Controls.SetChildIndex(this.lblFecha, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
