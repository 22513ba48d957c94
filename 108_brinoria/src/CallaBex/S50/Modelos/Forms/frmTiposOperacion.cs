// Written from its callers: ConfiguracionModelos opens it on an active operation key of the
// model's tax configuration (_TipoOperacionSeleccionada), to add ("Añadir") or edit ("Editar",
// _ModoEdicion) the VAT/IGIC types assigned to that key. Each new type is checked by
// _ValidarTipoImpuesto when ticked; the ticks go to the configuration in memory
// (_TiposModelo._AddTipo/_RemoveTipo) when the dialog closes with OK, and the caller then
// rebuilds its tree.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace CallaBex.S50.Modelos.Forms
{
    public class frmTiposOperacion : FormDialog
    {
        private ewlabel ewlblOperacion;
        private CheckedListBox chlImpuestos;
        private DataTable _dtImpuestos;
        private List<string> _lstAsignados;
        private bool _lCargando = false;

        public Empresa _Empresa { get; set; }

        public ITiposModelo _TiposModelo { get; set; }

        public ITipoOperacionModelo _TipoOperacionSeleccionada { get; set; }

        public bool _ModoEdicion { get; set; }

        public frmTiposOperacion()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        /// <summary>
        /// Lists every tax type of the configured kind, checking the ones assigned to the key.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.DesignMode || _TiposModelo == null || _TipoOperacionSeleccionada == null)
            {
                return;
            }

            ewlblOperacion.Text = _TipoOperacionSeleccionada._Clave + " - " + _TipoOperacionSeleccionada._Definicion;

            _lstAsignados = _TiposModelo._Tipos(_TipoOperacionSeleccionada).Select(tipo => tipo._Tipo_Iva.Trim()).ToList();

            _lCargando = true;
            _dtImpuestos = _TiposModelo._GetImpuestos();
            chlImpuestos.Items.Clear();
            foreach (DataRow loRow in _dtImpuestos.Rows)
            {
                string lcCodigo = Convert.ToString(loRow["CODIGO"]).Trim();
                int lnIndex = chlImpuestos.Items.Add(lcCodigo + " - " + Convert.ToString(loRow["NOMBRE"]).Trim());
                chlImpuestos.SetItemChecked(lnIndex, _lstAsignados.Contains(lcCodigo));
            }
            _lCargando = false;
        }

        private void chlImpuestos_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_lCargando)
            {
                return;
            }

            DataRow loRow = _dtImpuestos.Rows[e.Index];
            string lcCodigo = Convert.ToString(loRow["CODIGO"]).Trim();

            if (e.NewValue == CheckState.Checked)
            {
                // A type the key does not admit stays unchecked, with the reason (one it already
                // holds is admitted).
                if (!_lstAsignados.Contains(lcCodigo) && !_TiposModelo._ValidarTipoImpuesto(lcCodigo, _TipoOperacionSeleccionada))
                {
                    FUNCTIONS._MessageBox(_TiposModelo._ErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.NewValue = CheckState.Unchecked;
                }
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The ticks reach the configuration only when the dialog is accepted.
            for (int lnIndex = 0; lnIndex < chlImpuestos.Items.Count; lnIndex++)
            {
                DataRow loRow = _dtImpuestos.Rows[lnIndex];
                string lcCodigo = Convert.ToString(loRow["CODIGO"]).Trim();
                if (chlImpuestos.GetItemChecked(lnIndex))
                    _TiposModelo._AddTipo(_TipoOperacionSeleccionada, lcCodigo, Convert.ToString(loRow["NOMBRE"]).Trim());
                else
                    _TiposModelo._RemoveTipo(_TipoOperacionSeleccionada, lcCodigo);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ewlblOperacion = new ewlabel();
            this.chlImpuestos = new CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocAceptar1.Location = new Point(266, 400);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocCancelar1.Location = new Point(391, 400);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // ewlblOperacion
            // 
            this.ewlblOperacion.AutoSize = true;
            this.ewlblOperacion.Location = new Point(12, 12);
            this.ewlblOperacion.Name = "ewlblOperacion";
            // 
            // chlImpuestos
            // 
            this.chlImpuestos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chlImpuestos.CheckOnClick = true;
            this.chlImpuestos.Location = new Point(12, 40);
            this.chlImpuestos.Name = "chlImpuestos";
            this.chlImpuestos.Size = new Size(496, 345);
            this.chlImpuestos.TabIndex = 0;
            this.chlImpuestos.ItemCheck += new ItemCheckEventHandler(this.chlImpuestos_ItemCheck);
            // 
            // frmTiposOperacion
            // 
            this.ClientSize = new Size(520, 452);
            this.Controls.Add(this.ewlblOperacion);
            this.Controls.Add(this.chlImpuestos);
            this.Name = "frmTiposOperacion";
            this.Text = "Tipos de operación";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
