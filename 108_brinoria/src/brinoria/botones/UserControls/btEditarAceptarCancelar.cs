/*
 * A toolstrip with Editar, Aceptar and Cancelar buttons that forwards each button's click to its
 * own public event and enables the buttons according to the maintenance state assigned to _Estado.
 * Assigning _ReadOnly, or assigning _Estado while _ReadOnly is true, disables all three unless
 * _Evitar_ReadOnly is set. Any item click first validates the hosting form. Setting _Tactil to
 * true switches to larger images and a taller strip.
 */
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Properties = brinoria.images.Properties;

namespace brinoria.botones.UserControls
{
    public partial class btEditarAceptarCancelar : ewtoolstrip
    {
        /// <summary>
        /// The click handlers below raise these events with the clicked ToolStripButton as sender,
        /// not this toolstrip.
        /// </summary>
        public delegate void _btEditarAceptarCancelar_Editar_Handler(object sender, EventArgs e);
        public event _btEditarAceptarCancelar_Editar_Handler _btEditarAceptarCancelar_Editar;

        public delegate void _btEditarAceptarCancelar_Guardar_Handler(object sender, EventArgs e);
        public event _btEditarAceptarCancelar_Guardar_Handler _btEditarAceptarCancelar_Guardar;

        public delegate void _btEditarAceptarCancelar_Cancelar_Handler(object sender, EventArgs e);
        public event _btEditarAceptarCancelar_Cancelar_Handler _btEditarAceptarCancelar_Cancelar;

        private bool _lTactil = false;
        private bool _lPermitir_borrado = true;
        private bool _lPermitir_edicion = true;
        /// <summary>
        /// When true, _ReadOnly no longer touches the buttons, and _EstadoBotones always applies
        /// its state table.
        /// </summary>
        private bool _lSkipReadOnly;

        /// <summary>
        /// Setting it true reconfigures for touch; setting it false later leaves the large images
        /// and size in place.
        /// </summary>
        [DefaultValue(false)]
        public bool _Tactil { get { return _lTactil; } set { _lTactil = value; configurarTactil(); } }

        [DefaultValue(false)]
        [Browsable(false)]
        public bool _Evitar_ReadOnly { get { return _lSkipReadOnly; } set { _lSkipReadOnly = value; } }

        [DefaultValue(true)]
        [Browsable(false)]
        public bool _Permitir_borrado { get { return _lPermitir_borrado; } set { _lPermitir_borrado = value; } }

        [DefaultValue(true)]
        [Browsable(false)]
        public bool _Permitir_edicion { get { return _lPermitir_edicion; } set { _lPermitir_edicion = value; } }

        private ewbase.ewMante._EstadosMantenimiento _eEstado;
        /// <summary>
        /// Every assignment reapplies the button states, even when the value is unchanged.
        /// </summary>
        public ewbase.ewMante._EstadosMantenimiento _Estado { 
            get { return _eEstado; }
            set 
            { _eEstado = value;
                _EstadoBotones(_eEstado);
            }
        }

        private bool _lReadOnly;

        /// <summary>
        /// Any assignment, true or false, disables all three buttons unless _Evitar_ReadOnly is
        /// set. They are enabled again only by the next _Estado assignment made while _ReadOnly is
        /// false.
        /// </summary>
        [DefaultValue(false)]
        public bool _ReadOnly { 
            get { return _lReadOnly; } 
            set 
            {
                _lReadOnly = value;
                _Set_Read_Only();
            } 
        }


        #region Public Properties

        /// <summary>
        /// A separate instance is created for each toolstrip and handed out by
        /// _Obtener_BtNavegacion.
        /// </summary>
        public btNavegacion _oBtNavegacion = new btNavegacion();
        #endregion


        public btEditarAceptarCancelar()
        {
            InitializeComponent();
            // These resource images replace the designer's images with 16-pixel versions.
            tsbCancelar.Image = Properties.Resources.mant_undo_16;
            tsbEditar.Image = Properties.Resources.editar_16x16;
            tsbGuardar.Image = Properties.Resources.mant_accept_16;

            tsbEditar.Click += tsbEditar_Click;
            tsbGuardar.Click += tsbGuardar_Click;
            tsbCancelar.Click += tsbCancelar_Click;
        }

        /// <summary>
        /// State table: EditandoRegistro enables only Aceptar and Cancelar, MostrandoRegistro only
        /// Editar, and SinRegistro none. Any other value leaves the buttons as they were.
        /// </summary>
        private void _EstadoBotones(ewbase.ewMante._EstadosMantenimiento teEstado)
        {
           
            if (_ReadOnly && !_lSkipReadOnly)
            {
                _Set_Read_Only(teEstado);
                return;
            }
            
            switch (teEstado)
            {
                case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                    tsbEditar.Enabled = false;
                    tsbGuardar.Enabled = true;
                    tsbCancelar.Enabled = true;
                    break;
                case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    tsbEditar.Enabled = true;
                    tsbGuardar.Enabled = false;
                    tsbCancelar.Enabled = false;
                    break;
                case ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                    tsbEditar.Enabled = false;
                    tsbGuardar.Enabled = false;
                    tsbCancelar.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Disables all three buttons. It returns without change when _lSkipReadOnly is true.
        /// </summary>
        private void _Set_Read_Only(ewbase.ewMante._EstadosMantenimiento? teEstado = null)
        {
            if (_lSkipReadOnly)
                return;
            tsbEditar.Enabled = false;
            tsbGuardar.Enabled = false;
            tsbCancelar.Enabled = false;
        }

        /// <summary>
        /// Height becomes 32 and Width doubles on each call with _Tactil true, e.g. 120 becomes
        /// 240. AutoSize is then turned back on with 32 by 32 image scaling.
        /// </summary>
        private void configurarTactil()
        {
            if (_Tactil)
            {
                AutoSize = false;
                Height = 32;
                Width = Width * 2;
                ImageScalingSize = new Size(32, 32);
                tsbCancelar.Image = Properties.Resources.mant_undo;
                tsbGuardar.Image = Properties.Resources.mant_accept;
                tsbEditar.Image = Properties.Resources.mant_edit;
                AutoSize = true;
            }
        }

        /// <summary>
        /// Each of these handlers raises its event only when it has subscribers.
        /// </summary>
        private void tsbCancelar_Click(object sender, EventArgs e)
        {
            if (_btEditarAceptarCancelar_Cancelar != null)
                { _btEditarAceptarCancelar_Cancelar(sender, e); }
        }

        private void tsbGuardar_Click(object sender, EventArgs e)
        {
            if (_btEditarAceptarCancelar_Guardar != null)
                { _btEditarAceptarCancelar_Guardar(sender, e); }
        }

        private void tsbEditar_Click(object sender, EventArgs e)
        {
            if (_btEditarAceptarCancelar_Editar != null)
                { _btEditarAceptarCancelar_Editar(sender, e); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Runs validation on the containing form so that pending edits are validated on any button
        /// click. This requires the toolstrip to be placed on a form, since FindForm returns null
        /// otherwise.
        /// </summary>
        private void btEditarAceptarCancelar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            FindForm().Validate();
        }


        #region Public functions

        public btNavegacion _Obtener_BtNavegacion()
        {
            return _oBtNavegacion;
        }

        /// <summary>
        /// Sums the widths of the visible items only, e.g. three visible 80-pixel buttons give 240.
        /// Hidden items add nothing, and the strip's padding and margins are not counted.
        /// </summary>
        public int _Ancho_Total_Elementos()
        {
            int width = 0;
            foreach (ToolStripItem tsitem in this.Items)
                if (tsitem.Visible == true)
                    width += tsitem.Width;
            return width;

        }
        #endregion
    }
}
