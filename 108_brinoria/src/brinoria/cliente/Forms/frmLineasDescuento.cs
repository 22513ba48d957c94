/*
 * Maintenance form for discount lines, built on FormMante, with a LineaDescuento as the record it
 * works on. On load it hands its own mtgDescuentos grid to the line's Descuentos collection,
 * unless that collection already has a grid. _BloquearControles switches that grid and a
 * context-menu item between read-only and editable as the maintenance state changes. Outside
 * Torbetro it adds a Duplicar button, which opens frmDupLinDes and reloads the record under the
 * code that comes back. btDescuentos_Click opens frmLineaDesc on the current line with the current
 * state.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.@global;


#region frmLineas

namespace brinoria.cliente.Forms
{
    public partial class frmLineasDescuento : FormMante
    {
        #region Variables privadas

        private ewbutton _btDescuentos = new ewbutton();
        private ewbutton _btDuplicar = new ewbutton();

        /// <summary>
        /// Unos booleanos para no bloquear cosas 
        /// </summary>
        bool _torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        #endregion

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public frmLineasDescuento()
        {
            InitializeComponent();

            _Pantalla = "LINEAS";
            _Relleno = '0';
            // The record object; every cast to LineaDescuento in this form relies on this type.
            _ewMante = new LineaDescuento();
        }

        #region Overrides

        /// <summary>
        /// Evento btDescuentos_Click.
        /// </summary>
        private void btDescuentos_Click(object sender, EventArgs e)
        {
            frmLineaDesc lfrmLineaDescuento = new frmLineaDesc();
            // This setter builds frmLineaDesc's columns. _Estado must be assigned before
            // _ShowDialog because frmLineaDesc reads it in its Load handler.
            lfrmLineaDescuento._LineaDescuento = (LineaDescuento)_ewMante;
            lfrmLineaDescuento._Estado = _ewMante._Estado;
            lfrmLineaDescuento._ShowDialog();
        }
        /// <summary>
        /// Duplica una linea de descuento
        /// </summary>
        void btDuplicar_Click(object sender, EventArgs e)
        {
            // A read-only maintenance refuses duplication with an information message, before any
            // dialog opens.
            if (_ReadOnly)
            {
                _MessageBox("No se puede duplicar la línea de descuento ya que el mantenimiento es de \"Sólo lectura\".", "Duplicar línea de descuento", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            frmDupLinDes lfrmDupLinDes = new frmDupLinDes();
            lfrmDupLinDes._LineaDescuento = (LineaDescuento)_ewMante;
            lfrmDupLinDes._ShowDialog();            
            // On OK, the form switches to the line the duplicate dialog exposes: its code replaces
            // the current code, and _Load reloads the record under it. Any other result leaves the
            // current record untouched.
            if (lfrmDupLinDes.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                _ewMante._Codigo = lfrmDupLinDes._LineaDescuento._Codigo;
                _ewMante._Load();
            }
        }

        /// <summary>
        /// _AgregarBotonesOpciones.
        /// </summary>
        protected override void _AgregarBotonesOpciones()
        {
            #region Intel y Torbetro
            // Under Torbetro the Duplicar button is never added, and its click handler is never
            // attached.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                _btDuplicar._Tooltip = "Duplicar";
                _btDuplicar.Text = "Duplicar";
                _btDuplicar.Click += new System.EventHandler(btDuplicar_Click);
                _AgregarBoton("", "", 0, _btDuplicar, "Duplicar línea de descuento", "DuplicarLinea", null);
            }
            #endregion
        }

        /// <summary>
        /// Bloquea los controles del formulario según el estado.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lbReadOnly = false;
            // Context-menu item looked up by the key "item0". It is enabled while a record is
            // shown or a new one is being entered, and disabled while editing.
            System.Windows.Forms.ToolStripItem ltsItem = _MenuContext_OpcProc.Items["item0"];

            #region Estados del mantenimiento

            // Any state other than these three leaves lbReadOnly false, so the grid becomes
            // editable, and leaves the menu item as it was.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    {
                        lbReadOnly = true;
                        ltsItem.Enabled = true; // Intel.
                        break;
                    }
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    {
                        lbReadOnly = false;
                        ltsItem.Enabled = false; // Intel.
                        break;
                    }
            }
            #endregion

            this.mtgDescuentos._ReadOnly = lbReadOnly;

            // Intel.
            if (this.Visible)
            {
                // Duplicar is enabled only while a record is shown and the form is not read-only.
                // While the form is hidden this update is skipped, so the button keeps its
                // previous Enabled value.
                _btDuplicar.Enabled = _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && !_ReadOnly;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_ewMante != null)
            {
                LineaDescuento.Descuentos lsoDes = ((LineaDescuento)_ewMante)._Descuentos;
                // The grid is linked only when the collection has none, so a grid set earlier is
                // kept.
                if (lsoDes._Grid == null)
                {
                    lsoDes._Grid = mtgDescuentos;
                }
            }
        }

        /// <summary>
        /// Error en los campos del grid de descuentos.
        /// </summary>
        private void loDescuentos__Error_Validar_Descuento(string tcErrorMessage)
        {
            // Shows the given text unchanged in an error box titled for discount validation.
            _MessageBox(tcErrorMessage, "Validar descuento", MessageBoxButtons.OK,
                                                             MessageBoxIcon.Error,
                                                             MessageBoxDefaultButton.Button1);
        }

        #endregion
    }
}

#endregion
