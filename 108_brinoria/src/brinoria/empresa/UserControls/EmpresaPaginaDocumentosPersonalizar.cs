/*
 * Edits the document display masks (units, large units, weight, percentage) and the titles (units,
 * boxes, works, article tax, lot) of the company held in `_ewMante`, by binding text boxes to its
 * properties. The constructor stores the maintenance object and owner form, then may hide the
 * weight-mask row. `_Binding` rebuilds the bindings, and `_BloquearControles` sets read-only
 * states from the lock flag and the company's feature flags. As an observer of
 * `CambiosPgDocumentosGeneral`, the page also flips the weight, boxes and works fields when those
 * features are toggled elsewhere. Both `_Binding` and `_BloquearControles` fill the `{0}` in the
 * mask labels, but only the first of them to run does so, because the formatted text has no
 * placeholder left.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.ERP.SEPA;

#endregion

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaDocumentosPersonalizar : PaginaManteBase, ITabMante,
        IObserver<brinoria.empresa.Forms.CambiosPgDocumentosGeneral>
    {

        #region OnNest

        /// <summary>
        /// Each known change type casts `_Valores` to bool, which throws `InvalidCastException` if
        /// it holds anything else. The matching field becomes read-only when the flag is false.
        /// Unknown change types are ignored.
        /// </summary>
        public void OnNext(CambiosPgDocumentosGeneral toCambiosPgDocumentosGeneral)
        {
            switch (toCambiosPgDocumentosGeneral._TipoCambio)
            {
                case "TrabajarPeso":
                    bool lcTrabajaPeso = (bool)toCambiosPgDocumentosGeneral._Valores;
                    txtPicPeso.ReadOnly = !lcTrabajaPeso;
                    break;
                case "TrabajarCajas":
                    bool lcTrabajaCajas = (bool)toCambiosPgDocumentosGeneral._Valores;
                    txtTitCajas.ReadOnly = !lcTrabajaCajas;
                    break;
                case "TrabajarObras":
                    bool lcTrabajaObras = (bool)toCambiosPgDocumentosGeneral._Valores;
                    txtTitCentro.ReadOnly = !lcTrabajaObras;
                    break;
            }  
        }

        /// <summary>
        /// Completion and error notifications from the observed source are ignored.
        /// </summary>
        public void OnCompleted()
        {

        }

        public void OnError(Exception error)
        {
        }

        #endregion
        #region Variables 
        /// <summary>
        /// Holds the last lock state passed to `_BloquearControles`.
        /// </summary>
        private bool _lReadOnly = false;

        /// <summary>
        /// A direct cast, so it throws if `_ewMante` holds another `ewMante` subtype.
        /// </summary>
        public Empresa _oEmpresa
        { get { return (Empresa)this._ewMante; }  }

        public string _Empresa
        { get { return _ewMante._Codigo; } }
        #endregion

        #region Constructores

        /// <summary>
        /// Builds the controls only, with no maintenance object, form or visibility rule applied.
        /// </summary>
        public EmpresaPaginaDocumentosPersonalizar()
        {
            InitializeComponent();
        }

        public EmpresaPaginaDocumentosPersonalizar(ewMante toEmpresa,FormBase loForm = null)
        {
            InitializeComponent();
            // When `DesignMode` is true, wiring, state and the weight-mask rule are all skipped.
            if (!DesignMode)
            {
                eventosControles();

                _ewMante = toEmpresa;

                this._oForm = loForm;


                constructorVarios();
            }
        }
        #endregion

        #region Funciones privadas
        //Funciones de uso general
        private void constructorVarios()
        {          

            // The weight-mask row is hidden when `_lTorbetro` is set, when the solution is 1, or
            // when `wn_AsesorContable` converts to a positive number. A non-numeric value there
            // makes `Convert.ToInt32` throw `FormatException`.
            if (_lTorbetro == true || EW_GLOBAL._Solucion == 1 || Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0) //Si es Torbetro Solutions no se utiliza la mascara del peso en los documentos.
            {
                ewPanelMascarasPeso.Visible = false;
            }
                   
            
        }
        #endregion

        #region Eventos
        protected override void eventosControles()
        {
        }
        #endregion

        #region Funciones Públicas

        /// <summary>
        /// The weight, boxes and works titles stay read-only while their company flag is false,
        /// even when the page is unlocked.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {

            _lReadOnly = llReadOnlyPaginas;

            lblMascara.Text = string.Format(lblMascara.Text, _oEmpresa._TituloUnidades.Trim().ToLower());
            lblMascaraGran.Text = string.Format(lblMascaraGran.Text, _oEmpresa._TituloUnidades.Trim().ToLower());
            
            txtPicUni.ReadOnly = llReadOnlyPaginas;

            txtPicGranUni.ReadOnly = llReadOnlyPaginas;

            txtPicPeso.ReadOnly = llReadOnlyPaginas || _oEmpresa._TrabajaPeso == false;

            txtPicPorcent.ReadOnly = llReadOnlyPaginas;

            txtTitUnid.ReadOnly = llReadOnlyPaginas;

            txtTitCajas.ReadOnly = llReadOnlyPaginas || _oEmpresa._TrabajaAgrupaciones == false;

            txtTitCentro.ReadOnly = llReadOnlyPaginas || _oEmpresa._TrabajaObra == false; 

            txtTitPVerde.ReadOnly = llReadOnlyPaginas;
            // Without lots, `txtLote` keeps whatever `ReadOnly` state it already had.
            if (_oEmpresa._HayLotes)
            {
                txtLote.ReadOnly = llReadOnlyPaginas;
            }
        }

        /// <summary>
        /// Every binding is cleared before it is re-added, because binding the same `Text` property
        /// twice throws in WinForms. This lets the method run again for another company.
        /// </summary>
        public override void _Binding()
        {
            lblMascara.Text = string.Format(lblMascara.Text, _oEmpresa._TituloUnidades.Trim().ToLower());
            lblMascaraGran.Text = string.Format(lblMascaraGran.Text, _oEmpresa._TituloUnidades.Trim().ToLower());
            txtPicUni.DataBindings.Clear();
            txtPicGranUni.DataBindings.Clear();
            txtPicPeso.DataBindings.Clear();
            txtPicPorcent.DataBindings.Clear();
            txtTitUnid.DataBindings.Clear();
            txtTitCajas.DataBindings.Clear();
            txtTitCentro.DataBindings.Clear();
            txtTitPVerde.DataBindings.Clear();
            if (_oEmpresa._HayLotes)
            {
                txtLote.DataBindings.Clear();
                // The lot configuration is loaded for the current company code before `txtLote` is
                // bound to its `_Definicion`.
                _oEmpresa._LotesConfig._Load(_ewMante._Codigo);
            }

            // An empty or whitespace code means no company is loaded. In that case the fields are
            // blanked and the lot row is hidden instead of being bound.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                txtPicUni.DataBindings.Add("Text", _oEmpresa, "_Unidades", true);
                txtPicGranUni.DataBindings.Add("Text", _oEmpresa, "_GranUnidades", true);
                txtPicPeso.DataBindings.Add("Text", _oEmpresa, "_MascaraPeso", true);
                txtPicPorcent.DataBindings.Add("Text", _oEmpresa, "_PicPorcent", true);
                txtTitUnid.DataBindings.Add("Text", _oEmpresa, "_TituloUnidades", true);
                txtTitCajas.DataBindings.Add("Text", _oEmpresa, "_TituloCajas", true);
                txtTitCentro.DataBindings.Add("Text", _oEmpresa, "_TituloCentro", true);
                txtTitPVerde.DataBindings.Add("Text", _oEmpresa, "_TituloImpuestoArticulo", true);
                ewPanelTituloLotes.Visible = _oEmpresa._HayLotes;
                if (_oEmpresa._HayLotes)
                {
                    txtLote.DataBindings.Add("Text", _oEmpresa._LotesConfig, "_Definicion", true);
                }

            }
            else
            {
                txtPicUni.Text = "";
                txtPicGranUni.Text = "";
                txtPicPeso.Text = "";
                txtPicPorcent.Text = "";
                txtTitUnid.Text = "";
                txtTitCajas.Text = "";
                txtTitCentro.Text = "";
                txtTitPVerde.Text = "";
                ewPanelTituloLotes.Visible = false;
                txtLote.Text = "";
            }
        }

        /// <summary>
        /// Returns null for every requested name.
        /// </summary>
        public override Object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    return null;
                default:
                    return null;
            }
        }
        #endregion

        private void txtPicPorcent_Validating(object sender, CancelEventArgs e)
        {
            // Cuts the text to at most two characters after the last dot: "0.12345" gives lnPos 1,
            // and since 6 > 3 it becomes "0.12". Without a dot lnPos is -1, so any text of three
            // or more characters keeps only its first two characters, e.g. "##0" becomes "##".
            int lnPos = txtPicPorcent.Text.LastIndexOf('.');
            if (txtPicPorcent.Text.Length - 1 > lnPos + 2)
            {
                txtPicPorcent.Text = txtPicPorcent.Text.Substring(0, lnPos +2 +1);
                
            }
        }


    }


}
