/*
 * Dialog that lets the user pick an entry's movement type from a combo holding every
 * eTipoMovimientoAsiento value. The constructor fills the combo first, so the
 * _TipoMovimientoAsiento setter can select a value in it. The caller sets that property, shows the
 * dialog and reads the property back after OK. An entry flagged _ISV or _Solo_Lectura makes the
 * dialog read-only when shown. Add-on controls accepted by the base class go into their own panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.functions;
using System.Linq;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public class frmAsientosTipo : FormDialog
    {
        private bool _lSoloLectura;
        public Asientos _Asiento = null;

        /// <summary>
        /// The setter also selects the matching combo item through ValueMember "Value", so
        /// CargarTipos must have run first.
        /// </summary>
        public eTipoMovimientoAsiento _TipoMovimientoAsiento
        {
            get
            {
                return tipoMovimientoAsiento;
            }
            set
            {
                tipoMovimientoAsiento = value;
                cmbTipoAsiento.SelectedValue = tipoMovimientoAsiento;
            }
        }

        private eTipoMovimientoAsiento tipoMovimientoAsiento;

        IContainer components = null;

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.objetos.ewpanel ewpanelObjetosAddons;
        private brinoria.objetos.ewpanel ewpanelTipoAsiento;
        private brinoria.objetos.ewcombobox cmbTipoAsiento;
        private brinoria.objetos.ewlabel ewlblImprimir;

        public frmAsientosTipo(Asientos asiento)
        {
            InitializeComponent();
            _Asiento = asiento;
            CargarTipos();
            if (!DesignMode)
            {
                // Only records the flag; OnShown applies it.
                if (_Asiento._ISV || asiento._Solo_Lectura)
                {
                    _lSoloLectura = true;
                }
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (_lSoloLectura)
            {
                btDocAceptar1.Visible = false;
                btDocCancelar1.Visible = false;
                btSalir1.Visible = true;
                // Exit takes Cancel's size and place, so a read-only dialog shows a single close
                // button where Cancel was.
                btSalir1.Size = btDocCancelar1.Size;
                btSalir1.Location = btDocCancelar1.Location;
                Text = Text.Trim() + " (Sólo lectura)";
                _ReadOnly = true;
            }
        }
        /// <summary>
        /// Items whose description equals Normal's are added first, and the rest follow sorted by
        /// description: Normal, then the others from A to Z. Descriptions serve as dictionary keys,
        /// so two values sharing one would make Add throw.
        /// </summary>
        private void CargarTipos()
        {
            Dictionary<string, eTipoMovimientoAsiento> lstordenar = new Dictionary<string, eTipoMovimientoAsiento>();
            Dictionary<string, eTipoMovimientoAsiento> lstTipos = new Dictionary<string, eTipoMovimientoAsiento>();
            foreach (eTipoMovimientoAsiento tipoAsiento in Enum.GetValues(typeof(eTipoMovimientoAsiento)))
            {
                if(FUNCTIONS._GetEnumDescription(tipoAsiento)== FUNCTIONS._GetEnumDescription(eTipoMovimientoAsiento.Normal))
                    lstTipos.Add(FUNCTIONS._GetEnumDescription(tipoAsiento), tipoAsiento);
                else
                    lstordenar.Add(FUNCTIONS._GetEnumDescription(tipoAsiento), tipoAsiento);
            }
            lstordenar.OrderBy(l => l.Key).ToList().ForEach(l => lstTipos.Add(l.Key, l.Value));
            cmbTipoAsiento.DisplayMember = "Key";
            cmbTipoAsiento.ValueMember = "Value";
            cmbTipoAsiento.DataSource = lstTipos.ToList();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Writes the backing field rather than the property, so the combo is not reselected.
            // Cancel leaves the field unchanged.
            tipoMovimientoAsiento = (eTipoMovimientoAsiento)cmbTipoAsiento.SelectedValue; 
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btSalir1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        public override bool _InsertarObjetoAddon(Control toControl)
        {
            var lInserted = base._InsertarObjetoAddon(toControl);

            if (lInserted)
            {
                ewpanelObjetosAddons.Controls.Add(toControl);
                // For an _ISV entry, the type cannot be changed once an add-on is present.
                if (_Asiento._ISV)
                {
                    cmbTipoAsiento.Enabled = false;
                }
            }
            return lInserted;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosTipo));
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewpanelObjetosAddons = new brinoria.objetos.ewpanel();
            this.ewpanelTipoAsiento = new brinoria.objetos.ewpanel();
            this.cmbTipoAsiento = new brinoria.objetos.ewcombobox();
            this.ewlblImprimir = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.ewpanelTipoAsiento.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(293, 118);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(317, 113);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(168, 118);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloOpciones
            // 
            // 
            // ewPanelTituloOpciones._Panel
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(200, 208);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Tipos de asiento";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(-1, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(419, 27);
            this.ewPanelTituloOpciones.TabIndex = 7;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewpanelObjetosAddons);
            this.ewpanelOpciones.Controls.Add(this.ewpanelTipoAsiento);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(-1, 29);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(419, 81);
            this.ewpanelOpciones.TabIndex = 8;
            // 
            // ewpanelObjetosAddons
            // 
            this.ewpanelObjetosAddons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelObjetosAddons.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelObjetosAddons.Location = new System.Drawing.Point(3, 43);
            this.ewpanelObjetosAddons.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelObjetosAddons.Name = "ewpanelObjetosAddons";
            this.ewpanelObjetosAddons.Size = new System.Drawing.Size(413, 35);
            this.ewpanelObjetosAddons.TabIndex = 8;
            // 
            // ewpanelTipoAsiento
            // 
            this.ewpanelTipoAsiento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelTipoAsiento.Controls.Add(this.cmbTipoAsiento);
            this.ewpanelTipoAsiento.Controls.Add(this.ewlblImprimir);
            this.ewpanelTipoAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTipoAsiento.Location = new System.Drawing.Point(3, 4);
            this.ewpanelTipoAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoAsiento.Name = "ewpanelTipoAsiento";
            this.ewpanelTipoAsiento.Size = new System.Drawing.Size(413, 35);
            this.ewpanelTipoAsiento.TabIndex = 6;
            // 
            // cmbTipoAsiento
            // 
            this.cmbTipoAsiento._ErrorValidation = false;
            this.cmbTipoAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoAsiento._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoAsiento._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoAsiento.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoAsiento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoAsiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoAsiento.FormattingEnabled = true;
            this.cmbTipoAsiento.Location = new System.Drawing.Point(53, 7);
            this.cmbTipoAsiento.Name = "cmbTipoAsiento";
            this.cmbTipoAsiento.Size = new System.Drawing.Size(303, 24);
            this.cmbTipoAsiento.TabIndex = 5;
            // 
            // ewlblImprimir
            // 
            this.ewlblImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImprimir.AutoSize = true;
            this.ewlblImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImprimir.Location = new System.Drawing.Point(10, 9);
            this.ewlblImprimir.Name = "ewlblImprimir";
            this.ewlblImprimir.Size = new System.Drawing.Size(37, 17);
            this.ewlblImprimir.TabIndex = 5;
            this.ewlblImprimir.Text = "Tipo:";
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // frmAsientosTipo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 169);
            this.Controls.Add(this.ewpanelOpciones);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAsientosTipo";
            this.Text = "Modificar tipo de asiento";
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.ewpanelOpciones, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelTipoAsiento.ResumeLayout(false);
            this.ewpanelTipoAsiento.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
