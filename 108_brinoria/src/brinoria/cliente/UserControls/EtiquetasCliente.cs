using EtiquetaCliente = brinoria.cliente.Clases.EtiquetasCliente.EtiquetaCliente;
using System;
namespace brinoria.cliente.UserControls
{
    /// <summary>
    /// Representa un control de usuario para la gestión de etiquetas de cliente.
    /// </summary>
    public partial class EtiquetasCliente : System.Windows.Forms.UserControl
    {
        #region Propiedades
        /// <summary>
        /// Obtiene la etiqueta seleccionada en el desplegable.
        /// </summary>
        public EtiquetaCliente _EtiquetaSeleccionada
        {
            get
            {
                // SelectedIndex is -1 when nothing is chosen, so callers must be ready for a null
                // result.
                if (cmbFormatos.SelectedIndex != -1)
                {
                    return (EtiquetaCliente)cmbFormatos.Items[cmbFormatos.SelectedIndex];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Empty by default. Set it before calling _Load, because _CargarDatos passes it to the
        /// loader to decide which labels are listed.
        /// </summary>
        private string _cTipoEtiqueta = string.Empty;
        /// <summary>
        /// El tipo de etiqueta que contendrá el control.
        /// </summary>
        public string _TipoEtiqueta
        {
            get { return _cTipoEtiqueta; }
            set { _cTipoEtiqueta = value; }
        }

        private bool _bMostrarImpresora = false;
        /// <summary>
        /// Obtiene o establece si se mostrará el nombre de la impresora asociada.
        /// </summary>
        public bool _MostrarImpresora
        {
            get { return _bMostrarImpresora; }
            set { _bMostrarImpresora = value; }
        }

        /// <summary>
        /// When true and no label marked as default was selected while loading, the first item in
        /// the list is selected instead.
        /// </summary>
        private bool _lAutoLoadFirst = false;
        /// <summary>
        /// Obtiene o establece si se cargarán en la actualización de los datos del control el primer etiqueta que haya disponible.
        /// </summary>
        public bool _AutoLoadFirst
        {
            get { return _lAutoLoadFirst; }
            set { _lAutoLoadFirst = value; }
        }

        /// <summary>
        /// Becomes true once a label marked as default is selected during loading. It stops the
        /// _AutoLoadFirst fallback from replacing that choice.
        /// </summary>
        private bool _lPredetLoaded = false;
        private bool _lShowPrintButton = false;
        /// <summary>
        /// Obtiene o establece si se mostrará el botón de impresión.
        /// </summary>
        public bool _ShowPrintButton
        {
            get { return _lShowPrintButton; }
            // The setter also shows or hides the button, so assigning the current value still
            // updates the button's visibility.
            set
            {
                _lShowPrintButton = value;
                btImprimir.Visible = _lShowPrintButton;
            }
        }

        /// <summary>
        /// Representa el evento que se desenecadena antes de lanzar el informe.
        /// </summary>
        /// <param name="tlOk">El valor que controla si se abortan todas las acciones.</param>
        public delegate void _Print_Before_Handler(ref bool tlOk);

        /// <summary>
        /// Representa el evento que se desenecadena antes de lanzar el informe.
        /// </summary>
        public event _Print_Before_Handler _Print_Before;

        /// <summary>
        /// Handlers receive the flag by reference and any of them can set it to false to cancel
        /// printing. With several handlers, each one sees the value left by the previous one.
        /// </summary>
        private void Lanzar_Evento_Print_Before(ref bool tlOk)
        {
            if (this._Print_Before != null)
            {
                this._Print_Before(ref tlOk);
            }
        }

        /// <summary>
        /// Representa el evento que se desenecadena tras el lanzamiento del informe.
        /// </summary>
        public delegate void _Print_After_Handler();

        /// <summary>
        /// Representa el evento que se desenecadena tras el lanzamiento del informe.
        /// </summary>
        public event _Print_After_Handler _Print_After;

        /// <summary>
        /// Raised after every click on the print button, including when a _Print_Before handler
        /// cancelled printing.
        /// </summary>
        private void Lanzar_Evento_Print_After()
        {
            if (this._Print_After != null)
            {
                this._Print_After();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Inicializa una nueva instancia del control <see cref="EtiquetasCliente" />.
        /// </summary>
        public EtiquetasCliente()
        {
            InitializeComponent();

            btNueva.Image = brinoria.images.Properties.Resources.document_add_16x16;
            btProp.Image = brinoria.images.Properties.Resources.mant_edit_16;
            btDelete.Image = brinoria.images.Properties.Resources.document_delete_16x16;
            btImprimir.Image = brinoria.images.Properties.Resources.printer_16x16;

            // Uses the property rather than the field so the print button starts hidden. Hosts set
            // _ShowPrintButton to true to show it.
            _ShowPrintButton = false;

            if (!DesignMode)
            {
                lblImpresora.Visible = true;
                lblImpresoraTexto.Visible = true;
            }
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Asigna la etiqueta especificada en el control.
        /// </summary>
        /// <param name="tcEtiqueta">El nombre de la etiqueta a asignar.</param>
        public void _AsignarEtiqueta(string tcEtiqueta)
        {
            // A null, empty or blank name leaves the current selection unchanged.
            if (string.IsNullOrWhiteSpace(tcEtiqueta))
            {
                return;
            }

            // Matching ignores case and the first matching name wins. For example, "SOBRE" selects
            // an item named "Sobre". If no item matches, the selection is unchanged.
            tcEtiqueta = tcEtiqueta.ToLower();

            int nCantidad = cmbFormatos.Items.Count;

            for (int i = 0; i < nCantidad; i++)
            {
                if (((EtiquetaCliente)cmbFormatos.Items[i])._Nombre.ToLower() == tcEtiqueta)
                {
                    cmbFormatos.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Rellena la lista de etiquetas según el tipo de etiqueta.
        /// </summary>
        public void _Load()
        {
            // The printer labels are shown only when _MostrarImpresora is already true at this
            // point. Setting it after _Load does not show them.
            _CargarDatos();

            if (_MostrarImpresora)
            {
                lblImpresora.Visible = true;
                lblImpresoraTexto.Visible = true;
            }
        }

        /// <summary>
        /// Does nothing here. Derived controls override it to do the actual printing. It runs only
        /// if the flag is still true after _Print_Before.
        /// </summary>
        public virtual void _DoPrintClick()
        {

        }
        #endregion

        #region Metodos Privados

        /// <summary>
        /// Rellena el comboEtiqueta con los datos del SQL correspondiente al tipo de etiqueta actual.
        /// </summary>
        private void _CargarDatos()
        {
            // Clearing the items also drops the current selection, so every reload starts with
            // nothing selected.
            cmbFormatos.Items.Clear();

            brinoria.cliente.Clases.EtiquetasCliente oEtiquetasCliente = new brinoria.cliente.Clases.EtiquetasCliente();
            oEtiquetasCliente._TipoEtiqueta = _TipoEtiqueta;
            oEtiquetasCliente._Load();
            foreach (EtiquetaCliente oEtiqueta in oEtiquetasCliente._EtiquetasCliente)
            {
                cmbFormatos.Items.Add(oEtiqueta);

                // If several loaded labels are marked as default, the last one stays selected.
                if (oEtiqueta._Predeterminada)
                {
                    cmbFormatos.SelectedIndex = (cmbFormatos.Items.Count - 1);
                    _lPredetLoaded = true;
                }
            }

            if (_AutoLoadFirst && !_lPredetLoaded && cmbFormatos.Items.Count > 0)
            {
                cmbFormatos.SelectedIndex = 0;
            }

            // Refreshes the printer text for the selection made during loading. A label with a
            // blank printer, or no selection at all, shows "Sin impresora asignada".
            if (_MostrarImpresora)
            {
                if (cmbFormatos.SelectedIndex != -1)
                {
                    EtiquetaCliente oEtiqueta = (EtiquetaCliente)cmbFormatos.Items[cmbFormatos.SelectedIndex];
                    lblImpresora.Text = string.IsNullOrWhiteSpace(oEtiqueta._Impresora) ? "Sin impresora asignada" : oEtiqueta._Impresora;
                }
                else
                {
                    lblImpresora.Text = "Sin impresora asignada";
                }
            }
        }

        private void btNueva_Click(object sender, System.EventArgs e)
        {
            EtiquetaCliente oEtiqueta = new EtiquetaCliente();
            oEtiqueta._TipoEtiqueta = _TipoEtiqueta;
            // Text is the _Nombre of the selected item. The new label is based on that item's
            // report; for example, "Sobre" gives "Sobre.report". With no selection, the user is
            // told to pick a format first.
            if (!string.IsNullOrWhiteSpace(cmbFormatos.Text))
            {
                oEtiqueta._ReportBase = cmbFormatos.Text + ".report";
                // The list is reloaded only when the dialog was not cancelled.
                if (oEtiqueta._Show() != System.Windows.Forms.DialogResult.Cancel)
                {
                    _CargarDatos();
                }
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe seleccionar un formato de etiqueta en el desplegable", "Seleccionar etiqueta", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }
        }

        private void btProp_Click(object sender, System.EventArgs e)
        {
            if (cmbFormatos.SelectedIndex == -1)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe seleccionar un formato de etiqueta en el desplegable", "Seleccionar etiqueta", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                return;
            }

            // The index is saved before reloading because _CargarDatos clears the items. It is
            // restored afterwards on the assumption that the reload keeps the same order.
            int indice = cmbFormatos.SelectedIndex;
            if (((EtiquetaCliente)cmbFormatos.Items[cmbFormatos.SelectedIndex])._Show() != System.Windows.Forms.DialogResult.Cancel)
            {
                _CargarDatos();
                cmbFormatos.SelectedIndex = indice;
            }
        }

        private void cmbFormatos_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_MostrarImpresora)
            {
                if (cmbFormatos.SelectedIndex != -1)
                {
                    EtiquetaCliente oEtiqueta = (EtiquetaCliente)cmbFormatos.Items[cmbFormatos.SelectedIndex];
                    lblImpresora.Text = string.IsNullOrWhiteSpace(oEtiqueta._Impresora) ? "Sin impresora asignada" : oEtiqueta._Impresora;
                }
                else
                {
                    lblImpresora.Text = "Sin impresora asignada";
                }
            }
        }

        private void btDelete_Click(object sender, System.EventArgs e)
        {
            if (cmbFormatos.SelectedIndex != -1)
            {
                // The default button is No, so pressing Enter does not delete the format.
                if (System.Windows.Forms.MessageBox.Show("¿Desea eliminar definitivamente el formato de etiqueta?", "Eliminar etiqueta", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    ((EtiquetaCliente)cmbFormatos.Items[cmbFormatos.SelectedIndex])._Delete();
                    // Reloading removes the deleted label from the list and applies the default or
                    // first-item selection again.
                    _CargarDatos();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No se ha seleccionado ningún formato", "Eliminar etiqueta", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            // Starts as true so that printing goes ahead when no _Print_Before handler is
            // attached.
            bool lOk = true;
            Lanzar_Evento_Print_Before(ref lOk);

            if (lOk)
            {
                this._DoPrintClick();
            }

            this.Lanzar_Evento_Print_After();
        }
        #endregion
    }
}
