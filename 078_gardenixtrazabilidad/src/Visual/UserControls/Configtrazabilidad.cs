/*
 * Edits the lot traceability settings of a company record in a Windows Forms tab. _Binding loads
 * the Empresa's _LotesConfig for the record code and ties its checkboxes, combos, text boxes and
 * counter to properties of that object. _BloquearControles switches four setting groups between
 * read-only and editable. All bindings go through the same _LotesConfig, reached by casting
 * _ewMante to Empresa, so that object must be set before _Binding runs. Most controls have their
 * bindings cleared and re-added on every call, while the three combos and two master checkboxes
 * keep one binding and just re-read it; some flags are forced to false when their master option
 * rules them out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.db;
using brinoria.txtbox.UserControls;
using brinoria.@global;

namespace gardenix.trazabilidad.Visual.UserControls
{
    public partial class Configtrazabilidad : UserControl, ITabMante
    {
        /// <summary>
        /// Holds the last value passed to _BloquearControles; it starts true, so the control counts
        /// as read-only until told otherwise.
        /// </summary>
        private bool _lReadOnly = true;
        /// <summary>
        /// Evaluated once per instance, as a field initializer that runs before either constructor
        /// body, from whether the TPV module is active.
        /// </summary>
        private bool _lTieneTpv = EW_GLOBAL._ModuloActivo("TPV");


        /// <summary>
        /// Business object handed in through the second constructor; the parameterless constructor
        /// leaves it null.
        /// </summary>
        public gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad _Negocio;

        // The controls (and components) are declared once, in Configtrazabilidad.Designer.cs.



        #region Constructor

        public Configtrazabilidad()
        {
            InitializeComponent();
            _Inicializar();
        }

        /// <summary>
        /// _Inicializar runs before _Negocio is assigned, so _Negocio is still null during that
        /// call.
        /// </summary>
        public Configtrazabilidad(gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad toNegocio)
        {
            InitializeComponent();
            _Inicializar();

            this._Negocio = toNegocio;
        }


        #endregion

        #region Bloquear

        /// <summary>
        /// Stores the flag, then applies the same value to each of the four setting groups in turn.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            _lReadOnly = tlReadOnly;

            _BloquearControles_General(tlReadOnly);
            _BloquearControles_Generacion(tlReadOnly);
            _BloquearControles_Parametrizacion(tlReadOnly);
            _BloquearControles_Stocks(tlReadOnly);
        }

        #endregion

        #region Binding

        /// <summary>
        /// _ewMante must be an Empresa, or the cast throws InvalidCastException. When it has no
        /// _LotesConfig the method returns at once and leaves any earlier bindings in place.
        /// Otherwise the settings are reloaded for _Codigo before any control is bound, so every
        /// binding reads the freshly loaded values.
        /// </summary>
        public void _Binding()
        {
            if (((Empresa)_ewMante)._LotesConfig == null) return;

            ((Empresa)_ewMante)._LotesConfig._Load(_ewMante._Codigo);

            _Binding_General();
            _Binding_Generacion();
            _Binding_Parametrizacion();
            _Binding_Stocks();
        }

        /// <summary>
        /// Each control's bindings are cleared before one is added, so calling _Binding again never
        /// stacks two bindings on one property. The trailing true enables formatting, so the
        /// binding converts between the control value and the property type.
        /// </summary>
        private void _Binding_Stocks()
        {
            ewchkOpcionesPermitir.DataBindings.Clear();
            ewchkOpcionesPermitir.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Ven_Inv", true);

            ewchkOpcionesMermas.DataBindings.Clear();
            ewchkOpcionesMermas.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Mermas", true);

            // Tipo regularizacion
            txtTipoRegulari.DataBindings.Clear();
            // Binds the control's _Codigo property, not Text, to _Tipo_Reg.
            txtTipoRegulari.DataBindings.Add("_Codigo", ((Empresa)_ewMante)._LotesConfig, "_Tipo_Reg", true);

            ewchkDesactivarAlbaven.DataBindings.Clear();
            // Each of these checkboxes maps to exactly one _SinMov_ flag on the settings, named by
            // the suffix after _SinMov_.
            ewchkDesactivarAlbaven.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltalbve", true);

            ewchkDesactivarAlbacom.DataBindings.Clear();
            ewchkDesactivarAlbacom.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltalbco", true);

            ewchkDesactivarAlbatras.DataBindings.Clear();
            ewchkDesactivarAlbatras.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltalbtr", true);

            ewchkDesactivarAlbare.DataBindings.Clear();
            ewchkDesactivarAlbare.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltalbre", true);

            ewchkDesactivarDepoven.DataBindings.Clear();
            ewchkDesactivarDepoven.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltdepve", true);

            ewchkDesactivarDepocom.DataBindings.Clear();
            ewchkDesactivarDepocom.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltdepco", true);

            ewchkDesactivarProduccionEntrada.DataBindings.Clear();
            ewchkDesactivarProduccionEntrada.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltcprod", true);

            ewchkDesactivarProduccionSalida.DataBindings.Clear();
            ewchkDesactivarProduccionSalida.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltdprod", true);

            ewchkDesactivarTransformacionEntrada.DataBindings.Clear();
            ewchkDesactivarTransformacionEntrada.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltdtran", true);

            ewchkDesactivarTransformacionSalida.DataBindings.Clear();
            ewchkDesactivarTransformacionSalida.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltctran", true);

            ewchkDesactivarStockini.DataBindings.Clear();
            ewchkDesactivarStockini.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltstini", true);

            ewchkDesactivarRegulari.DataBindings.Clear();
            ewchkDesactivarRegulari.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltregul", true);

            ewchkDesactivarTraspasoVenta.DataBindings.Clear();
            ewchkDesactivarTraspasoVenta.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltpedve", true);

            ewchkDesactivarTraspasoCompra.DataBindings.Clear();
            ewchkDesactivarTraspasoCompra.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltpedco", true);

            ewchkDesactivarTickets.DataBindings.Clear();
            ewchkDesactivarTickets.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_SinMov_Ltticket", true);
        }

        private void _Binding_Parametrizacion()
        {
            ewchkAsignacionVenta.DataBindings.Clear();
            ewchkAsignacionVenta.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Auto_Venta", true);

            ewchkAsignacionTraspaso.DataBindings.Clear();
            ewchkAsignacionTraspaso.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Auto_Traspaso", true);

            ewchkAsignacionProduccion.DataBindings.Clear();
            ewchkAsignacionProduccion.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Auto_Produccion", true);

            ewchkAsignacionTicket.DataBindings.Clear();
            ewchkAsignacionTicket.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Auto_Tpv", true);

            ewchkAsignacionMostrar.DataBindings.Clear();
            ewchkAsignacionMostrar.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Ver_Asigna", true);

            ewchkAsignacionReasignacion.DataBindings.Clear();
            ewchkAsignacionReasignacion.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Reasigna", true);

            // Binds the multiple-production checkbox and its dependants. The rendimiento and
            // previstas checkboxes are cleared and re-bound just below, and that binding reads
            // back any value the helper has already forced to false.
            _Binding_Parametrizacion_ProduccionMultiple();

            ewchkActivacionRendimiento.DataBindings.Clear();
            ewchkActivacionRendimiento.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Mostrar_Rendimiento", true);

            ewchkActivacionPrevistas.DataBindings.Clear();
            ewchkActivacionPrevistas.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Unidades_Previstas", true);

            _Binding_Parametrizacion_CapturaPeso();

            ewchkActivacionCostesEspecificos.DataBindings.Clear();
            ewchkActivacionCostesEspecificos.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Coste_Lote", true);

            // Binds the EAN128 checkbox and enforces its dependent advanced option.
            _Binding_Parametrizacion_EAN128();

            ewchkActivacionConsumir.DataBindings.Clear();
            ewchkActivacionConsumir.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Consumir", true);
        }

        private void _Binding_Generacion()
        {
            ewchkCreacionCompra.DataBindings.Clear();
            ewchkCreacionCompra.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Crear_Compra", true);

            ewchkCreacionProduccion.DataBindings.Clear();
            ewchkCreacionProduccion.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Crear_Produccion", true);

            ewchkCreacionTransformacion.DataBindings.Clear();
            ewchkCreacionTransformacion.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Crear_Transformacion", true);

            // ComboBox Codificación
            ewcmbCodificacion.Items.Clear();
            // DropDownList blocks free text, so the selection can only be one of the items added
            // below.
            ewcmbCodificacion.DropDownStyle = ComboBoxStyle.DropDownList;
            // Item order is the stored value, because _Tipo_Construccion binds to SelectedIndex: 0
            // is the empty entry, 1 Contador, 2 Fecha + Documento and 3 Fecha + Contador.
            // Reordering or inserting items changes what saved numbers mean.
            ewcmbCodificacion.Items.Add("");
            ewcmbCodificacion.Items.Add("Contador");
            ewcmbCodificacion.Items.Add("Fecha + Documento");
            ewcmbCodificacion.Items.Add("Fecha + Contador");
            // Items.Clear above drops the selection. If a SelectedIndex binding already exists,
            // the first binding is re-read so the combo shows the loaded index again; otherwise
            // the binding is created here once.
            if (ewcmbCodificacion.DataBindings["SelectedIndex"] != null)
            {
                ewcmbCodificacion.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbCodificacion.DataBindings.Add("SelectedIndex", ((Empresa)_ewMante)._LotesConfig, "_Tipo_Construccion", true);
            }

            // Prefijo
            ewtxtPrefijo.DataBindings.Clear();
            ewtxtPrefijo.DataBindings.Add("Text", ((Empresa)_ewMante)._LotesConfig, "_Prefijo_Contador", true);
            // Limits what the user can type in the prefix to four characters.
            ewtxtPrefijo.MaxLength = 4;

            // Contador
            spContador.DataBindings.Clear();
            spContador.DataBindings.Add("Value", ((Empresa)_ewMante)._LotesConfig, "_Contador", true);

            // Runs only after the codification, prefix and counter bindings are in place.
            _Refrescar_Generacion();
        }

        private void _Binding_General()
        {
            // Builds the label for order option 1 from the lot title with only its first character
            // upper-cased. For example, "LOTE" or "lote" becomes "Lote". First() throws on an
            // empty _Definicion, so the title must hold at least one character.
            string lcOrden = ((Empresa)_ewMante)._LotesConfig._Definicion.First().ToString().ToUpper() + ((Empresa)_ewMante)._LotesConfig._Definicion.Substring(1).ToString().ToLower();

            // Titulo
            ewtxtTitulo.DataBindings.Clear();
            ewtxtTitulo.DataBindings.Add("Text", ((Empresa)_ewMante)._LotesConfig, "_Definicion", true);

            // ComboBox Orden
            ewcmbOrden.Items.Clear();
            ewcmbOrden.DropDownStyle = ComboBoxStyle.DropDownList;
            // _Ord_Campo is the selected index: 0 no order, 1 the title-based option, 2 Caducidad,
            // 3 Unidades.
            ewcmbOrden.Items.Add("Sin orden");
            ewcmbOrden.Items.Add(lcOrden);
            ewcmbOrden.Items.Add("Caducidad");
            ewcmbOrden.Items.Add("Unidades");

            // As with the codification combo, an existing binding is re-read after the item list
            // is rebuilt, and is created only on the first call.
            if (ewcmbOrden.DataBindings["SelectedIndex"] != null)
            {
                ewcmbOrden.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbOrden.DataBindings.Add("SelectedIndex", ((Empresa)_ewMante)._LotesConfig, "_Ord_Campo", true);
            }

            ewcmbAscDesc.Items.Clear();
            ewcmbAscDesc.DropDownStyle = ComboBoxStyle.DropDownList;
            // _Ord_Tipo is the selected index: 0 no order, 1 ascending, 2 descending.
            ewcmbAscDesc.Items.Add("Sin orden");
            ewcmbAscDesc.Items.Add("Ascendente");
            ewcmbAscDesc.Items.Add("Descendente");

            // Re-reads the kept binding so the rebuilt list shows the stored direction again.
            if (ewcmbAscDesc.DataBindings["SelectedIndex"] != null)
            {
                ewcmbAscDesc.DataBindings[0].ReadValue();
            }
            else
            {
                ewcmbAscDesc.DataBindings.Add("SelectedIndex", ((Empresa)_ewMante)._LotesConfig, "_Ord_Tipo", true);
            }

            ewchkImpresionAgrupada.DataBindings.Clear();
            ewchkImpresionAgrupada.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Impresion_Agrupada", true);

            ewchkArticulosDefecto.DataBindings.Clear();
            ewchkArticulosDefecto.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Tratamiento_Lotes", true);

            ewchkNoUtilizarCaducidad.DataBindings.Clear();
            ewchkNoUtilizarCaducidad.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Sin_Caducidad", true);

            ewchkPresentarProcedencia.DataBindings.Clear();
            ewchkPresentarProcedencia.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Origen", true);

            ewchkUtilizarFormulas.DataBindings.Clear();
            ewchkUtilizarFormulas.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Utilizar_Formulas", true);

            ewchkFitosanitarios.DataBindings.Clear();
            ewchkFitosanitarios.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_FitoSanitario", true);
        }

        /// <summary>
        /// Keeps a single binding on the multiple-production checkbox, re-reading it when present.
        /// The dependencies are then enforced from the loaded flag: with _Produccion_Multiple off,
        /// _Asignacion_Necesarias is forced false; with it on, _Mostrar_Rendimiento and
        /// _Unidades_Previstas are forced false. For example, a loaded configuration with multiple
        /// production and rendimiento both on ends with rendimiento unchecked.
        /// </summary>
        private void _Binding_Parametrizacion_ProduccionMultiple()
        {
            if (ewchkActivacionProduccionMultiple.DataBindings["Checked"] != null)
            {
                ewchkActivacionProduccionMultiple.DataBindings[0].ReadValue();
            }
            else
            {
                ewchkActivacionProduccionMultiple.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Produccion_Multiple", true);
            }

            ewchkActivacionNecesarias.DataBindings.Clear();
            ewchkActivacionNecesarias.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Asignacion_Necesarias", true);
            // The chained assignment sets the property first and then the checkbox, so model and
            // control agree without waiting for the binding to move the value.
            if (!((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
                ewchkActivacionNecesarias.Checked = ((Empresa)_ewMante)._LotesConfig._Asignacion_Necesarias = false;

            ewchkActivacionRendimiento.DataBindings.Clear();
            ewchkActivacionRendimiento.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Mostrar_Rendimiento", true);
            if (((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
                ewchkActivacionRendimiento.Checked = ((Empresa)_ewMante)._LotesConfig._Mostrar_Rendimiento = false;

            ewchkActivacionPrevistas.DataBindings.Clear();
            ewchkActivacionPrevistas.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Unidades_Previstas", true);
            if (((Empresa)_ewMante)._LotesConfig._Produccion_Multiple)
                ewchkActivacionPrevistas.Checked = ((Empresa)_ewMante)._LotesConfig._Unidades_Previstas = false;
        }

        /// <summary>
        /// Follows the same pattern as multiple production: the advanced EAN128 option can stay on
        /// only while _Ean128 is on. A loaded configuration with _Ean128 off and _EanAsis on ends
        /// with _EanAsis set to false on the settings object and its checkbox cleared.
        /// </summary>
        private void _Binding_Parametrizacion_EAN128()
        {
            if (ewchkActivacionEAN128.DataBindings["Checked"] != null)
            {
                ewchkActivacionEAN128.DataBindings[0].ReadValue();
            }
            else
            {
                ewchkActivacionEAN128.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_Ean128", true);
            }

            ewchkActivacionEAN128Avanzada.DataBindings.Clear();
            ewchkActivacionEAN128Avanzada.DataBindings.Add("Checked", ((Empresa)_ewMante)._LotesConfig, "_EanAsis", true);
            if (!((Empresa)_ewMante)._LotesConfig._Ean128)
                ewchkActivacionEAN128Avanzada.Checked = ((Empresa)_ewMante)._LotesConfig._EanAsis = false;
        }

        #endregion

    }
}
