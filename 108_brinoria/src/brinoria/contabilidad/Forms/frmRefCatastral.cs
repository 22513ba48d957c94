/*
 * Edits a cadastral reference record in a maintenance form whose current record, held in the base
 * form's _ewMante, is a RefCatastral. The constructor builds the controls, sets the screen code
 * and subscribes to the postal-code control's events. _Binding then ties each field control to a
 * property of that record. On Load, the territory and situation combos are filled from the
 * descriptions of three enums, and choosing territory index 4 switches the situation combo to the
 * CA list and binds it to _TipoSituacionCA. Postal-code lookups copy municipality, province and
 * municipal code into both the record and the visible boxes, and some situation choices clear and
 * disable the reference box.
 */
using System;
using System.Linq;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.enumerations;

using static brinoria.contabilidad.RefCatastral;

namespace brinoria.contabilidad.Forms
{
    public partial class frmRefCatastral : formul.Forms.FormMante
    {
        /// <summary>
        /// True only while _Binding runs; txtCodPostal__Codigo_Cambiado returns at once while it is
        /// set, so setting the bound postal code during binding does not start a lookup that
        /// rewrites the record's municipality fields.
        /// </summary>
        private bool _bIsBinding;

        /// <summary>
        /// Typed view of _ewMante, assigned on the first _Binding call only.
        /// </summary>
        private RefCatastral referencias;

        public frmRefCatastral()

        {
            InitializeComponent();

            _ActivateValidationDataAnnotation = true;
            _Pantalla = "MODREFEC";

            // The sigla control's inner text box takes at most 5 characters and is 57 pixels wide,
            // the same width as the other short boxes on the General page.
            ewtxtVia._MaxLengthTextBox = 5;
            ewtxtVia._WidthTextBox = 57;

            // Subscribing needs txtCodPos, so it has to come after InitializeComponent.
            subscripcionEventos();
        }

        protected override void _Binding()
        {
            _bIsBinding = true;

            if (referencias == null)
            {
                referencias = (RefCatastral)_ewMante;
            }

            // Base binding comes first, then each control property is bound to a record property
            // by name; the postal-code control binds its _Codigo property instead of Text.
            base._Binding();
            BindearControlPropiedadMante(ewtxtReferencia, "Text", "_Referencia");
            BindearControlPropiedadMante(ewtxtVia.txtSigla, "Text", "_Via");
            BindearControlPropiedadMante(ewtxtNomVia, "Text", "_Nomvia");
            BindearControlPropiedadMante(ewtxtNumero, "Text", "_Numero");
            BindearControlPropiedadMante(ewtxtEscalera, "Text", "_Escalera");
            BindearControlPropiedadMante(ewtxtPiso, "Text", "_Piso");
            BindearControlPropiedadMante(ewtxtPuerta, "Text", "_Puerta");
            BindearControlPropiedadMante(txtCodPos, "_Codigo", "_Cpostal");
            BindearControlPropiedadMante(ewtxtMunicipio, "Text", "_Municipio");
            BindearControlPropiedadMante(ewtxtProvincia, "Text", "_Provincia");
            BindearControlPropiedadMante(ewtxtBloque, "Text", "_Bloque");
            BindearControlPropiedadMante(ewtxtComplemento, "Text", "_Complemen");
            BindearControlPropiedadMante(ewtxtCalifNum, "Text", "_Califica");
            BindearControlPropiedadMante(ewtxtTipoNum, "Text", "_Tiponum");
            BindearControlPropiedadMante(ewtxtCodPosMunicipio, "Text", "_Cpostalm");
            BindearControlPropiedadMante(ewtxtProvincia, "Text", "_Provincia");
            BindearControlPropiedadMante(ewtxtLocalidad, "Text", "_Localidad");
            BindearControlPropiedadMante(ewtxtPortal, "Text", "_Portal");
            BindearControlPropiedadMante(ewchVivienda, "Checked", "_Vivienda");

            // Existing combo bindings are cleared before rebinding, because WinForms throws an
            // ArgumentException when a second binding targets the same control property.
            ewcmbTerritorio.DataBindings.Clear();
            BindearControlPropiedadMante(ewcmbTerritorio, "SelectedValue", "_TipoTerritorio");
            ewcmbSituacion.DataBindings.Clear();
            // The situation target follows the current territory: index 4, the fifth entry of
            // loListTerritorio, binds _TipoSituacionCA; any other index binds _TipoSituacion.
            BindearControlPropiedadMante(ewcmbSituacion, "SelectedValue", ewcmbTerritorio.SelectedIndex == 4 ? "_TipoSituacionCA" : "_TipoSituacion");

            _bIsBinding = false;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // SinRegistro and EsperandoCodigo lock all fields (read-only boxes, disabled combos
            // and checkbox); EditandoRegistro, EntrandoNuevo and every other state unlock them.
            bool bloquearControl = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    bloquearControl = true;
                    break;

                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    bloquearControl = false;
                    break;
                default:
                    bloquearControl = false;
                    break;
            }

            ewtxtReferencia.ReadOnly = bloquearControl;
            ewtxtVia._ReadOnly = bloquearControl;
            ewtxtNomVia.ReadOnly = bloquearControl;
            ewtxtNumero.ReadOnly = bloquearControl;
            ewtxtEscalera.ReadOnly = bloquearControl;
            ewtxtPiso.ReadOnly = bloquearControl;
            ewtxtPuerta.ReadOnly = bloquearControl;
            txtCodPos._ReadOnly = bloquearControl;
            ewtxtMunicipio.ReadOnly = bloquearControl;
            ewtxtProvincia.ReadOnly = bloquearControl;
            ewtxtBloque.ReadOnly = bloquearControl;
            ewtxtComplemento.ReadOnly = bloquearControl;
            ewtxtCalifNum.ReadOnly = bloquearControl;
            ewtxtTipoNum.ReadOnly = bloquearControl;
            ewtxtCodPosMunicipio.ReadOnly = bloquearControl;
            ewtxtProvincia.ReadOnly = bloquearControl;
            ewtxtLocalidad.ReadOnly = bloquearControl;
            ewtxtPortal.ReadOnly = bloquearControl;
            ewchVivienda.Enabled = !bloquearControl;
            ewcmbTerritorio.Enabled = !bloquearControl;
            ewcmbSituacion.Enabled = !bloquearControl;
        }

        private void frmRefCatastral_Load(object sender, EventArgs e)
        {
            _oStatusStrip.Hide();
            _PreparaFormulario();
        }

        private void _PreparaFormulario()
        {
            // Bindings and data sources are removed so both combos start empty before their item
            // lists are rebuilt.
            ewcmbTerritorio.DataBindings.Clear();
            ewcmbTerritorio.DataSource = null;

            ewcmbSituacion.DataBindings.Clear();
            ewcmbSituacion.DataSource = null;

            // Each dictionary is keyed by the enum description and never cleared, so
            // Dictionary.Add throws if two values share a description or if this method runs a
            // second time on the same form.
            foreach (RefCatastral.TipoTerritorio territorioEnum in Enum.GetValues(typeof(RefCatastral.TipoTerritorio)))
                loListTerritorio.Add(territorioEnum.__GetDescription(), territorioEnum);

            foreach (TipoSituacion situacionEnum in Enum.GetValues(typeof(TipoSituacion)))
                loListSituacion.Add(situacionEnum.__GetDescription(), situacionEnum);

            foreach (TipoSituacionCA situacionCAEnum in Enum.GetValues(typeof(TipoSituacionCA)))
                loListSituacionCA.Add(situacionCAEnum.__GetDescription(), situacionCAEnum);

            // The description is shown, and the enum value is what SelectedValue passes to the
            // bound record property.
            ewcmbTerritorio.DisplayMember = "Key";
            ewcmbTerritorio.ValueMember = "Value";
            ewcmbTerritorio.DataSource = loListTerritorio.ToList();
            ewcmbTerritorio.SelectedIndex = 0;

            ewcmbSituacion.DisplayMember = "Key";
            ewcmbSituacion.ValueMember = "Value";
            // The situation combo starts with the non-CA list;
            // ewcmbTerritorio_SelectedIndexChanged swaps it when territory index 4 is chosen.
            ewcmbSituacion.DataSource = loListSituacion.ToList();
            ewcmbSituacion.SelectedIndex = 0;
        }

        /// <summary>
        /// This returns true for EditandoRegistro and EntrandoNuevo, and in those states it also makes the name
        /// box read-only as a side effect.
        /// </summary>
        private bool _GetEnabled()
        {
            bool bloquearControles = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    bloquearControles = false;
                    break;

                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    bloquearControles = true;

                    ewtextboxNombre.ReadOnly = true;

                    break;
                default:
                    bloquearControles = false;
                    break;
            }
            return bloquearControles;
        }

        private void ewcmbTerritorio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is always ewcmbTerritorio, the only control wired to this handler.
            ewcombobox _Invoker = sender as ewcombobox;
            RefCatastral refCatastral = (RefCatastral)_ewMante;

            // The binding target and the item list change together, so the selected value always
            // comes from the list whose enum type matches the bound property.
            if (_Invoker.SelectedIndex == 4) 
            {
                ReBindearControlPropiedadMante(ewcmbSituacion, (RefCatastral)_ewMante, "SelectedValue", nameof(RefCatastral._TipoSituacionCA));
                ewcmbSituacion.DataSource = loListSituacionCA.ToList();
            }
            else 
            {
                ReBindearControlPropiedadMante(ewcmbSituacion, (RefCatastral)_ewMante, "SelectedValue", nameof(RefCatastral._TipoSituacion));
                ewcmbSituacion.DataSource = loListSituacion.ToList();
            }
        }

        private void ewcmbSituacion_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox _Invoker = sender as ewcombobox;

            // The reference box is enabled again on each change and then disabled for some
            // situations. With territory 4 these are situation indexes 1, 3 and 4; with any other
            // territory, any index above 1. Example: territory 0 with situation 2 disables it,
            // while situation 1 leaves it enabled.
            ewtxtReferencia.Enabled = true;
            if (ewcmbTerritorio.SelectedIndex == 4)
            {
                if (_Invoker.SelectedIndex == 1 || _Invoker.SelectedIndex == 3 || _Invoker.SelectedIndex == 4) 
                {
                    InhabilitarTextReferencia();
                }
            } 
            else
            {
                if (_Invoker.SelectedIndex > 1)
                {
                    InhabilitarTextReferencia();
                }
            }            
        }

        private void InhabilitarTextReferencia()
        {
            ((RefCatastral)_ewMante)._Referencia = "";
            // Both the record value and the box text are emptied, so no stale reference stays
            // behind the disabled box.
            ewtxtReferencia.Text = "";
            ewtxtReferencia.Enabled = false;
            // An empty message removes any error icon left on the now disabled box.
            _oErrorProvider.SetError(ewtxtReferencia, "");
        }

        private void _RevisarOpcionesMenu()
        {
            // The record becomes read-only exactly when the menu does not permit deletion; the
            // toolbar gets the edit and delete permissions as they are.
            _ewMante._ReadOnly = _Permitir_borrado_Menu == false;
            btToolStripMantenimientos._Permitir_edicion = _Permitir_edicion_Menu;
            btToolStripMantenimientos._Permitir_borrado = _Permitir_borrado_Menu;
        }

        private void txtCodPostal__Codigo_Cambiado()
        {
            if (_bIsBinding) return;
            
            // A fresh CPostal lookup is built for the typed code; its fields are copied to the
            // record only when it ends in MostrandoRegistro or EntrandoNuevo.
            CPostal moCPostal_Aux = new CPostal(this.txtCodPos._Codigo, "00000");
            if (moCPostal_Aux._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro ||
                moCPostal_Aux._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo )
            {
                ((RefCatastral)_ewMante)._Cpostal = moCPostal_Aux._Codigo;
                ((RefCatastral)_ewMante)._Cpostalm = moCPostal_Aux._CPostalM;
                ((RefCatastral)_ewMante)._Municipio = moCPostal_Aux._Poblacion;
                ((RefCatastral)_ewMante)._Provincia = moCPostal_Aux._Provincia;

                // The record fields are assigned in either case, but the visible boxes are
                // refreshed only when the lookup returned a non-blank code.
                if (!string.IsNullOrWhiteSpace(moCPostal_Aux._Codigo))
                {
                    ewtxtMunicipio.Text = moCPostal_Aux._Poblacion;
                    ewtxtProvincia.Text = moCPostal_Aux._Provincia;
                    ewtxtCodPosMunicipio.Text = moCPostal_Aux._CPostalM;
                }
            }
        }

        private void txtCodPostal__Browser_Click_After(bool tlAceptar)
        {
            // A cancelled browser leaves the record and the boxes untouched.
            if (!tlAceptar) return;

            // After a browser selection the municipal-code box is blanked, so the record's
            // _Cpostalm is stored empty, while municipality, province and code come from the
            // chosen row's uppercase keys.
            ewtxtCodPosMunicipio.Text = string.Empty;
            ewtxtMunicipio.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
            ewtxtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
            txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();

            ((RefCatastral)_ewMante)._Cpostal = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
            ((RefCatastral)_ewMante)._Cpostalm = ewtxtCodPosMunicipio.Text;
            ((RefCatastral)_ewMante)._Municipio = ewtxtMunicipio.Text;
            ((RefCatastral)_ewMante)._Provincia = ewtxtProvincia.Text;
        }

        private void Evento_CodigoDiccionario_Establecido() 
        {
            // Runs only when the form's record is neither MostrandoRegistro nor EntrandoNuevo.
            // CODIGO is read without a presence check, while POBLACION, PROVINCIA and CPOSTALM are
            // copied only if present.
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo) 
            {
                ((RefCatastral)_ewMante)._Cpostal = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                if (txtCodPos._CodigosDiccionario.ContainsKey("POBLACION")) 
                {
                    ((RefCatastral)_ewMante)._Municipio = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    ewtxtMunicipio.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                }
                if (txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
                {
                    ((RefCatastral)_ewMante)._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    ewtxtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }
                if (txtCodPos._CodigosDiccionario.ContainsKey("CPOSTALM"))
                {
                    ((RefCatastral)_ewMante)._Cpostalm = txtCodPos._CodigosDiccionario["CPOSTALM"].ToString();
                    ewtxtCodPosMunicipio.Text = txtCodPos._CodigosDiccionario["CPOSTALM"].ToString();
                }
            }
        }

        private void subscripcionEventos()
        {
            // Overrides the key list set in InitializeComponent by adding cpostalm, so the
            // selected row can carry the CPOSTALM entry that Evento_CodigoDiccionario_Establecido
            // looks for.
            txtCodPos._Browser_Clave = "codigo,linea,poblacion,provincia,cpostalm";
            //Eventos
            txtCodPos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPostal__Codigo_Cambiado);            
            // Fires when the control sets its code dictionary; the handler copies the dictionary's
            // values into the record and boxes.
            txtCodPos._CodigoDiccionario_Establecido += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(Evento_CodigoDiccionario_Establecido);
            // Receives whether the browser was accepted; txtCodPostal__Browser_Click_After ignores
            // a cancel.
            txtCodPos._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(txtCodPostal__Browser_Click_After);
        }
    }
}
