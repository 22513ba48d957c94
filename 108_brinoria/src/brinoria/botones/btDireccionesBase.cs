/*
 * A button that lets the user pick an address. On click it gets an address provider, asks
 * `_Click_Before` handlers whether to go on, and loads the provider's address table into a
 * read-only selection form. The chosen row, or null, goes first to the overridable
 * `_Accion_Seleccion_Direccion` and then to `_Click_After`. Subclasses supply the provider through
 * `_Obtener_Objeto_Entidad`.
 */
using System;
using System.Data;

namespace brinoria.botones
{
    //===============================
    /// <devdoc>
    ///    <para>Seleccionar Dirección.
    /// </para>
    /// </devdoc>
    public class btDireccionesBase : objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region _Documento
        private object _oDocumento;
        /// <summary>
        /// Typed dynamic, so the document members read in `Mostrar_Direcciones` are only resolved
        /// at run time.
        /// </summary>
        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }
        #endregion

        /// <summary>
        /// Handlers get the flag by reference and can set it to false to cancel the selection.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Receives the selected row, or null when the user cancelled or no addresses existed.
        /// </summary>
        public delegate void _Click_After_Handler(DataRow toRowSel);
        public event _Click_After_Handler _Click_After;

        //===============================
        #region Miembros
        private string _cTituloBrowser = "";
        /// <summary>
        /// Only narrows the Aceptar button. It never shows a button that the document rules have
        /// hidden.
        /// </summary>
        public bool _PermitirSeleccionarDireccion;
        /// <summary>
        /// A provider set here from outside is used as is, and `_Obtener_Objeto_Entidad` is then
        /// skipped.
        /// </summary>
        public interficies.IDirecciones _oEntidad;
        #endregion

        //===============================
        #region Constructor
        public btDireccionesBase() : base()
        {
            this.Image = global::brinoria.images.Properties.Resources.home_16;
            this.Text = "";
            this.Click += btDirecciones_Click;
        }

        #endregion

        #region _TituloBrowser
        public string _TituloBrowser
        {
            set { _cTituloBrowser = value; }
            get { return _cTituloBrowser; }
        }
        #endregion

        //===============================
        #region btDirecciones_Click
        public void btDirecciones_Click(object sender, System.EventArgs e)
        {
            bool tlOk = true;

            //Obtenemos la Dirección de envío entre Documento y Cliente
            if (_oEntidad == null)
            {
                _oEntidad = _Obtener_Objeto_Entidad();
            }

            // If no provider can be got, the click ends here and no event is raised.
            if (_oEntidad == null)
            {
                return;
            }

            if (_Click_Before != null)
            {
                // A veto skips the form, the overridable action and `_Click_After`, but the
                // provider reset below still runs.
                _Click_Before(ref tlOk);
            }

            if (tlOk == true)
            {
                System.Data.DataTable dtDirecciones = new System.Data.DataTable();
                dtDirecciones = _oEntidad._Direcciones();

                DataRow dtRow = null;
                dtRow = Mostrar_Direcciones(dtDirecciones);
                // Runs even when `dtRow` is null, so overrides must handle a cancelled or empty
                // selection.
                _Accion_Seleccion_Direccion(dtRow);

                if (_Click_After != null)
                {
                    _Click_After(dtRow);
                }
            }

            // With a document set, the provider is dropped so the next click gets it again.
            // Without one, it stays cached between clicks.
            if (_Documento != null)
            {
                _oEntidad = null;
            }

        }
        #endregion

        //===============================
        #region Mostrar_Direcciones_Envio
        private DataRow Mostrar_Direcciones(System.Data.DataTable toDirecciones)
        {
            DataRow ldtRow = null;

            // A null or empty table shows the message below and returns null.
            if (toDirecciones != null && toDirecciones.Rows.Count > 0)
            {
                formul.Forms.Seleccionar loForm = new formul.Forms.Seleccionar();
                loForm._Solo_lectura = true;
                loForm._DataTable = toDirecciones;
                loForm._Titulo = string.IsNullOrWhiteSpace(_TituloBrowser) ? "Direcciones de envío" : _TituloBrowser;
                loForm._Ajustar_Alto_A_Registros = false;
                loForm._Height = 500;
                loForm.Width = 800;

                //Si el documento es de solo lectura, o es una factura de venta o de compra con asiento,
                //ocultamos el botón Aceptar.
                if (_Documento != null)
                {
                    // Example: a FacturaVenta whose `_Asi` is non-blank counts as posted, so the
                    // Aceptar button is hidden.
                    bool llFacturaConAsiento = (_Documento._TipoDocumento == docsven.eTipoDocumento.FacturaVenta || _Documento._TipoDocumento == docsven.eTipoDocumento.FacturaCompra) && !String.IsNullOrWhiteSpace(_Documento._Asi);
                    if (_Documento._Solo_Lectura || llFacturaConAsiento)
                    {
                        loForm._Boto_Aceptar = false;
                    }
                }

                if (_Tactil == true)
                {
                    loForm._TipoFormulario = formul._TiposFormulario.Tactil;
                }

                // The address table must have a column named "linea". It is marked as not visible
                // in the grid.
                toDirecciones.Columns["linea"].ExtendedProperties.Add("NoVisible", true);

                //Para que visualize el botón de aceptar si le permitimos seleccionar una dirección.
                if (loForm._Boto_Aceptar == true)
                {
                    // Example: the document allowed the button but `_PermitirSeleccionarDireccion`
                    // is false, so the button is hidden and only cancelling is possible.
                    loForm._Boto_Aceptar = _PermitirSeleccionarDireccion;
                }

                loForm.ShowDialog();
                // Any result other than OK leaves `ldtRow` null.
                if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    ldtRow = loForm._DataRowSelect;
                }
                loForm = null;
            }
            else
            {
                functions.FUNCTIONS._MessageBox("No se pueden mostrar las direcciones asignadas pues no están declaradas.",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
            }

            return ldtRow;
        }
        #endregion

        //========================
        // Funciones para implementar en cada uno de los botones
        //========================
        #region _Accion_Seleccion_Direccion
        protected virtual void _Accion_Seleccion_Direccion(DataRow ldtRow)
        {
            //Realizar Override
        }
        #endregion

        #region _Obtener_Objeto_Entidad
        protected virtual interficies.IDirecciones _Obtener_Objeto_Entidad()
        {
            //Realizar Override
            return null;
        }
        #endregion

    }
}
