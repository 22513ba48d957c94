/*
 * Handles loading, locking and deleting a transit and customs (DUA) purchase document on this
 * form, and shows its totals. Each load raises _CargandoDocumento, sets the state to HayDocumento,
 * then binds, locks controls and refreshes observations before clearing the flag.
 * _Bloquear_Controles builds one read-only flag from the document state, the document's read-only
 * mark and whether either posting field (_Asi_DUA, _Asi_Trans) holds text. It then applies that
 * flag to the grids, text boxes and check boxes. The transitario and DUA grids are wired to the
 * same _MantegridLinies handlers, so their row and column events share one code path.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.txtbox;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;


namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Formulario de documentos de tránsito de resumen de mercancías y documentos únicos aduaneros.
    /// </summary>
    public partial class frmTransitoDUA : FormBaseDocumento
    {

        #region Métodos 

        #region Bloquear

        protected override void _Bloquear_Controles()
        {
           
            // Read-only when the state is neither HayDocumento nor EntrandoNuevo, when the
            // document is marked read-only, or when either posting field is non-blank. Because &&
            // binds tighter than ||, the two state comparisons form one group. Example: state
            // HayDocumento, not marked read-only, _Asi_DUA all spaces and _Asi_Trans empty gives
            // false, so the grids stay editable.
            bool blnSoloLectura = _EstadoDocumento != EstadosDocumento.HayDocumento && _EstadoDocumento != EstadosDocumento.EntrandoNuevo || _oDocumento._Solo_Lectura || !string.IsNullOrWhiteSpace(((TransitoDUA)_ewMante)._Asi_DUA) || !string.IsNullOrWhiteSpace(((TransitoDUA)_ewMante)._Asi_Trans);

            // The base runs first, so the assignments below are the last ones written to these
            // controls.
            base._Bloquear_Controles();
            mantegridLinies._ReadOnly = blnSoloLectura;
            mantegridTransitario._ReadOnly = blnSoloLectura;
            mantegridDUA._ReadOnly = blnSoloLectura;
            // Number and supplier are inverted relative to the other fields: they are editable
            // only while the rest of the form is read-only.
            ewtextboxNumero.ReadOnly = !blnSoloLectura;
            txtProveedor._ReadOnly = !blnSoloLectura;
            txtCuenta._ReadOnly = blnSoloLectura;
            txtContrapartida._ReadOnly = blnSoloLectura;
            ewtextboxNumFacTransitario.ReadOnly = blnSoloLectura;
            ewtextboxNumeroDUA.ReadOnly = blnSoloLectura;
            ewcheckboxExenta.Enabled = !blnSoloLectura;
            ewchProrrataAplicar.Enabled = !blnSoloLectura;
            ewchProrrataOperNoDeduc.Enabled = !blnSoloLectura;
            
            // When read-only comes from a posting or from the document's own read-only mark,
            // number and supplier are locked as well. If read-only comes from the state alone, for
            // example NoHayDocumento, they stay editable.
            if (blnSoloLectura && (!string.IsNullOrWhiteSpace(((TransitoDUA)_ewMante)._Asi_DUA) || !string.IsNullOrWhiteSpace(((TransitoDUA)_ewMante)._Asi_Trans) || _oDocumento._Solo_Lectura))
            {
                ewtextboxNumero.ReadOnly = true;
                txtProveedor._ReadOnly = true;
            }
        }

        #endregion

        #region Borrar
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            // The document's own checks run first; when they fail, the base delete is never
            // called.
            if (((TransitoDUA)_Documento)._Comprobaciones_Borrar() == false)
            {
                return;
            }
            base._Borrar_Documento(llPreguntar);
            // After the base delete, only NoHayDocumento moves focus, to the supplier box; the
            // other states do nothing.
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    txtProveedor.Focus();
                    break;

                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.HayDocumento:
                case EstadosDocumento.DocumentoBloqueado:
                    break;
            }
        }


        #endregion

        #region _SubscripcionEventosMantegrid
        /// <summary>
        /// Nos sirve para tener en un solo lugar todas las subscripciones de los eventos de los mantegrid.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            base._SubscripcionEventosMantegrid();
            //mantegridTransitario
            this.mantegridTransitario._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this._MantegridLinies__Row_New_Before);
            this.mantegridTransitario._RowChange += new Mantegrid._RowChange_Handler(this._MantegridLinies__RowChange);
            this.mantegridTransitario._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this._MantegridLinies__DataSource_Row_New_Event);
            this.mantegridTransitario._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(this._MantegridLinies__DataSource_Row_Delete_Event);
            this.mantegridTransitario._ColChange += new Mantegrid._ColChange_Handler(this._MantegridLinies__ColChange);
            this.mantegridTransitario._BeforeColChange += new Mantegrid._BeforeColChange_Handler(this._MantegridLinies__BeforeColChange);
            //mantegridDUA
            this.mantegridDUA._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this._MantegridLinies__Row_New_Before);
            this.mantegridDUA._RowChange += new Mantegrid._RowChange_Handler(this._MantegridLinies__RowChange);
            this.mantegridDUA._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(this._MantegridLinies__DataSource_Row_New_Event);
            this.mantegridDUA._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(this._MantegridLinies__DataSource_Row_Delete_Event);
            this.mantegridDUA._ColChange += new Mantegrid._ColChange_Handler(this._MantegridLinies__ColChange);
            this.mantegridDUA._BeforeColChange += new Mantegrid._BeforeColChange_Handler(this._MantegridLinies__BeforeColChange);
        }
        #endregion

        #region _Cargar_Documento (Sobrecarga)
        public void _Cargar_Documento()
        {
            // Loads in non-navigation mode, which runs _New before _Load.
            _Cargar_Documento(false);
        }
        #endregion
        /// <summary>
        /// Metodo para cargar el documento del resumen de mercancias, se usa para realizar la carga
        /// desde el exterior
        /// </summary>
        public void _CargarDocumento()
        {
            // Unlike _Cargar_Documento, this does not ask to abandon the current document and does
            // not call _New or _Load; it only rebinds and relocks the document the form already
            // holds.
            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
            _CargandoDocumento = false;
        }
        #region Cargar Documento: (Protected override) _Cargar_Documento
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {

            // Supplier and number are kept here and written back after _New, so whatever _New does
            // to them, _Load sees the same values.
            string lcProveedor = ((TransitoDUA)Documento)._Proveedor;
            string lcNumero = ((TransitoDUA)Documento)._Numero;
            //Si hay un documento cargado y no se abandona, no cargamos el documento.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento && !_oDocumento._Abandonar_Documento())
            {
                // Returning here leaves both the state and the loaded document unchanged.
                return;
            }
            _CargandoDocumento = true;
            _EstadoDocumento = EstadosDocumento.HayDocumento;
            // In navigation mode, _New, the header date and the saved keys are skipped, and _Load
            // runs on the document as it stands.
            if (tlNavegacion == false)
            {
                _oDocumento._New();
                _oDocumento._Fecha = txtFecha.Value; //La fecha del documento la ponemos como en la cabecera.
                ((TransitoDUA)Documento)._Proveedor = lcProveedor; 
                ((TransitoDUA)Documento)._Numero = lcNumero;

            }
            _oDocumento._Load();


            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();
            _CargandoDocumento = false;
        }
        #endregion

        #region Cargar Propiedades Documento: (Protected Virtual) _Cargar_Propiedades_Documento

        protected override void  _Cargar_Propiedades_Documento()
        {
 	        // The base properties are filled first, then the supplier code and number are copied
 	        // from the header controls; _Cargar_Documento later reads these two values.
 	        base._Cargar_Propiedades_Documento();
            ((TransitoDUA)Documento)._Proveedor = this.txtProveedor._Codigo;
            ((TransitoDUA)Documento)._Numero = this.ewtextboxNumero.Text;
       }
        #endregion

        #region _Refresh

        public void _Refresh()
        {
            //Bloqueamos controles en función del estado y de si estamos en solo lectura
            _Bloquear_Controles();
            //Controlamos las observaciones
            _Refrescar_Observaciones();
            //Actualiamos los importes totales del documentos en función del resumen de mercancias y de los documentos unicos aduaneros.
            decimal lnTotal = ((TransitoDUA)_ewMante)._TotalImporteTransitario + ((TransitoDUA)_ewMante)._TotalImporteDua;
            // Example: a transitario total of 100.00 plus a DUA total of 21.50 puts 121.50 in
            // ewtextboxTotalDUACap, all formatted with mascaraImporte.
            ewtextboxTotalTransitario.Text = ((TransitoDUA)_ewMante)._TotalImporteTransitario.ToString(mascaraImporte);
            ewtextboxTotalDUA.Text = ((TransitoDUA)_ewMante)._TotalImporteDua.ToString(mascaraImporte);
            ewtextboxTotalDUACap.Text = lnTotal.ToString(mascaraImporte);
            // The accounted stamp is hidden only when _Asi_Trans is null or empty and _Asi_DUA is
            // null or whitespace. _Asi_Trans is checked with IsNullOrEmpty, so a value of only
            // spaces in it shows the stamp.
            this.ewSelloContabilizada1.Visible = !(string.IsNullOrEmpty(((TransitoDUA)Documento)._Asi_Trans) && string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._Asi_DUA));

        }
        #endregion 
        /// <summary>
        /// Takes a binding name and a message but does nothing with them.
        /// </summary>
        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {
        }
        #endregion

    }
}
