/*
 * Adds a button to a purchase-order document that opens the sales order linked to the selected
 * grid line. Clicking the button, or a menu item built by CreaMenu, ends in _ExecuteOption. That
 * method first asks _ValidaSegunTipo to check that a document is loaded and a row is current. It
 * then saves the document and reads the line's addon extension for the sales-order number and
 * letter. With a number it opens frmDocVentaPed on that order and refreshes the purchase form;
 * without one it shows a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.gaped.Negocio.Clases;
using brinoria.perfiles.Forms;
using brinoria.docsven.Forms;

namespace gardenix.gaped.Visual.UserControls
{
    public partial class btOpcionesPedidoCompra : AddonBotonMenuDoc
    {
        /// <summary>
        /// Constructor del control
        /// </summary>
        public btOpcionesPedidoCompra()
        {
            InitializeComponent();
            _Menu = "ewBotonOpciones1";
            _TituloMenu = "Ver pedido de venta de la línea";
            Name = nameof(btOpcionesPedidoCompra);
            // A plain click on the button skips the menu and runs the only listed option directly.
            Click += _CLick;
        }
        /// <summary>
        /// Evento _CLick
        /// </summary>
        private void _CLick(Object sender, EventArgs e)
        {
            _ExecuteOption(Opcion.VerPedidoVentaLinea);
        }
        /// <summary>
        /// Enumerado de opciones
        /// </summary>
        private enum Opcion
        {
            /// <summary>
            /// CreaMenu uses each member's name as the menu item Name, and
            /// btContextMenuStrip1_Click parses it back into the enum.
            /// </summary>
            [Description("---------")]
            LineaSeparacion = 0,
            [Description("Ver pedido de venta de la línea")]
            VerPedidoVentaLinea = 1,
        }
        /// <summary>
        /// Lista de opciones
        /// </summary>
        private List<Opcion> _Opciones => new List<Opcion> { Opcion.VerPedidoVentaLinea };
        /// <summary>
        /// Crea el menú desplegable de selección
        /// </summary>
        private void CreaMenu()
        {
            // ai tracks the index of the item just added, so it is advanced for separators too and
            // stays aligned with Items; with the single listed option, ai is 0 for it.
            Int32 ai = 0;
            _OpcionesMenu.Items.Clear();

            foreach (Opcion opcion in _Opciones)
            {
                if (opcion == Opcion.LineaSeparacion)
                {
                    _OpcionesMenu.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    _OpcionesMenu.Items.Add(opcion.__GetDescription());
                    _OpcionesMenu.Items[ai].Name = opcion.ToString();
                    _OpcionesMenu.Items[ai].BackColor = SystemColors.Menu;
                    _OpcionesMenu.Items[ai].Enabled = true;
                    _OpcionesMenu.Items[ai].Click += btContextMenuStrip1_Click;
                }
                ai++;
            }
        }
        /// <summary>
        /// Gestiona la selección del botón
        /// </summary>
        private void btContextMenuStrip1_Click(Object sender, EventArgs e)
        {
            Opcion opcion = Opcion.LineaSeparacion;
            // A Name that does not parse, such as a separator's, leaves the option unexecuted.
            if (Enum.TryParse(((ToolStripMenuItem)sender).Name, out opcion))
            {
                _ExecuteOption(opcion);
            }
        }
        /// <summary>
        /// Ejecuta la opción seleccionada
        /// </summary>
        private void _ExecuteOption(Opcion toOpcion)
        {
            // Validation runs first; when it fails it has already shown its own message.
            if (_ValidaSegunTipo(toOpcion) && toOpcion == Opcion.VerPedidoVentaLinea)
            {
                if (_Grid.CurrentRow != null && _Grid.CurrentRow.DataBoundItem is IDocumentLinea)
                {
                    ((dynamic)_Documento)._Save();
                    IDocumentLinea _Linea = (IDocumentLinea)_Grid.CurrentRow.DataBoundItem;
                    // The addon registered under GAPED._NombreAddOn returns the extension for the
                    // line, and it is cast to _Extension_Lin_PC to reach the linked sales-order
                    // fields.
                    _Extension_Lin_PC _Linea_ExtPC = (_Extension_Lin_PC)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Get_Linea_Ext(_Linea);
                    if (!string.IsNullOrWhiteSpace(_Linea_ExtPC._Pdv_Num_d_pedicoes))
                    {
                        frmDocVentaPed _frm = new frmDocVentaPed();
                        _frm._Mantener_Ejecucion = true;
                        // The order is loaded with the purchase document's company plus the stored
                        // number and letter.
                        _frm._Documento._Load(((dynamic)_Documento)._Empresa, _Linea_ExtPC._Pdv_Num_d_pedicoes, _Linea_ExtPC._Pdv_Let_d_pedicoes);
                        _frm._Show();
                        ((dynamic)_Documento)._Refrescar_Form();
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La línea no tienen ningún pedido de venta relacionado",
                                                this.Text, MessageBoxButtons.OK, 
                                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }
        /// <summary>
        /// Valida la opción según el estado del documento
        /// </summary>
        private Boolean _ValidaSegunTipo(Opcion toOpcion)
        {
            // Starts valid; each failed check sets both the flag and the message shown below.
            Boolean _Devolver = true;
            String _Error = "";
            //----------------------------------------------------------------
            if (((dynamic)_Documento)._Documento_Vacio() == true)
            {
                _Error = "No hay ningún documento cargado";
                _Devolver = false;
            }
            //----------------------------------------------------------------
            else if (toOpcion == Opcion.VerPedidoVentaLinea && _Grid.CurrentRow == null)
            {
                _Error = "No hay ninguna línea seleccionada para ver el pedido";
                _Devolver = false;
            }
            //----------------------------------------------------------------
            if (!string.IsNullOrEmpty(_Error))
            {
                FUNCTIONS._MessageBox(_Error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return _Devolver;
        }
        /// <summary>
        /// Dispose del control
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // components is created in InitializeComponent, and disposing it here releases what it
            // holds before the base control is disposed.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Inicialización del control
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        /// <summary>
        /// Propiedad _Grid
        /// </summary>
        private ewgrid _Grid => _Documento != null && ((dynamic)_Documento)._Addons[GAPED._NombreAddOn] is ExtPedicom_GAPed && ((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid != null && ((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid._Grid is ewgrid ? (ewgrid)((dynamic)_Documento)._Addons[GAPED._NombreAddOn]._Mantegrid._Grid : null;

        private IContainer components;
    }
}
