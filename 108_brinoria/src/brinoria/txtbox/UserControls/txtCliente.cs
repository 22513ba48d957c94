/*
 * Customer-account code box built on ewtxtcodlabel that binds its code to a sales document and
 * keeps that document's customer in step with what is typed. The constructor takes one of two
 * setups: it clones a txtCuenta with an account-prefix browser condition, or _Cargar_Propiedades
 * sets up the CLIENTES table and reads _Torbetro mode. Setting _Documento binds _Codigo and
 * _ClienteEW to the document header, or only _Codigo to the document itself for
 * IDocumentoDatosCliente documents. The before-change handler may veto edits made before a
 * document number exists and records the old code. The after-change handler writes the code into
 * the document and reloads it if the document kept a different value.
 */
using brinoria.botones;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static brinoria.txtbox.UserControls.ewtxtcodlabel;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    public partial class txtCliente : ewtxtcodlabel, IObjetoDocumento
    {
        /// <summary>
        /// When true, the control works with space-padded ERP customer codes instead of internal
        /// codes; _Cargar_Propiedades sets it from the wl_torbetro global.
        /// </summary>
        public bool _Torbetro = false;
        /// <summary>
        /// Code length used in _Torbetro mode; _Refresh_Torbetro fills it from the longclipro ERP
        /// setting, or 15 when that is blank.
        /// </summary>
        public int _LongCliPro = 0;

        /// <summary>
        /// Typed dynamic, so members such as _Cabecera, _Numero, _TipoDocumento and _Cliente are
        /// resolved only at runtime, when they are used.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Code seen just before a change, trimmed, or padded to 15 in _Torbetro mode; empty when
        /// the box was empty.
        /// </summary>
        private string lcClienteOld = string.Empty;
        /// <summary>
        /// Supplies the default browser key, fields, table and titles that _Cargar_Propiedades
        /// copies.
        /// </summary>
        private btBrowCliente btbrowcliente = new btBrowCliente();
        private string _cClienteEW = string.Empty;


        public txtCliente()
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                int tnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                // This is the exact complement of the condition in _Cargar_Propiedades, so a
                // running executable gets either this account-based setup or the customer-table
                // setup, never both.
                if (EW_GLOBAL._Solucion < 2 || tnAsesorContable > 0)
                {
                    // The txtCuenta exists only to copy its configuration into this control
                    // through _Clonar and is disposed straight away.
                    using (txtCuenta x = new txtCuenta())
                    {
                        x._Clonar(this);
                    }

                    // The wc_cliente and wc_deudor prefixes are cut to at most two characters;
                    // shorter ones are used whole. Single quotes are doubled because the prefixes are spliced into
                    // a SQL LIKE literal.
                    string txPrefijoCliente = PrefijoDosCaracteres(EW_GLOBAL._GetVariable("wc_cliente")).Replace("'", "''");
                    string txPrefijoDeudor = PrefijoDosCaracteres(EW_GLOBAL._GetVariable("wc_deudor")).Replace("'", "''");
                    // With prefixes "430" and "440" this builds "(CODIGO Like '43%' or CODIGO Like
                    // '44%'"; the parenthesis stays open for the extra prefixes.
                    string txCondicion = "(CODIGO Like '" + txPrefijoCliente + "%' or CODIGO Like '" +
                                         txPrefijoDeudor + "%'";

                    foreach (System.Data.DataRow loDr in contabilidad.CONTABILIDAD._PrefijosClientes().Rows)
                    {
                        // Trailing spaces are trimmed so a padded prefix still matches as a LIKE
                        // pattern.
                        txCondicion += " OR CODIGO LIKE '" + Convert.ToString(loDr["codigo"]).TrimEnd().Replace("'", "''") + "%' ";
                    }

                    // Closing the group keeps all the ORs together if the condition is later
                    // combined with other terms.
                    txCondicion += ")";
                    _Browser_Condicion = txCondicion;
                }
            }

            _Codigo_Cambiado += new Delegar_Codigo_Cambiado(txtCliente__Codigo_Cambiado);
            _Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(txtCliente__Codigo_Cambiado_Before);

            // _Torbetro is still false here unless _Cargar_Propiedades has already set it during base
            // construction. When it is false, the maintenance button is not pre-loaded with
            // _ClienteEW.
            if (_Torbetro)
            {
                _Mante_Click_Before += new Delegar_Mante_Before(txtCliente__Click_Before);
            }

            // Creating a new code from this box is only allowed for codes that
            // CONTABILIDAD._EsCliente accepts.
            _ValidacionCrearCodigo += new DelegarValidacionCrearCodigo(txtCliente__ValidacionCrearCodigo);
        }

        /// <summary>
        /// Returns at most the first two characters: "430" gives "43", "4" gives "4", and null
        /// gives "".
        /// </summary>
        private static string PrefijoDosCaracteres(object toValor)
        {
            string lcValor = Convert.ToString(toValor) ?? string.Empty;
            return lcValor.Substring(0, Math.Min(2, lcValor.Length));
        }

        private bool txtCliente__ValidacionCrearCodigo(string tcCodigo)
        {
            if (contabilidad.CONTABILIDAD._EsCliente(tcCodigo) == false)
            {
                // The rejection text is left in _MensajeNoSePuedeCrear before returning false.
                _MensajeNoSePuedeCrear = string.Format("El código {0} no es una cuenta de cliente válida", tcCodigo);
                return false;
            }

            return true;
        }


        #region delegar ProcessCmdKey

        public delegate void Delegar_ProcessCmdKey(ref bool tlOk, Keys keyData);

        public event Delegar_ProcessCmdKey _Delegar_ProcessCmdKey;

        /// <summary>
        /// Subscribers to _Delegar_ProcessCmdKey can set the flag to false to skip the base command
        /// handling; the method then returns false, so the key is reported as not handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Boolean lLokProcessCmdKey = true;
            if (_Delegar_ProcessCmdKey != null)
                _Delegar_ProcessCmdKey(ref lLokProcessCmdKey, keyData);
            if (lLokProcessCmdKey)
                lLokProcessCmdKey = base.ProcessCmdKey(ref msg, keyData);

            return lLokProcessCmdKey;
        }

        #endregion


        [Description("Contiene el cliente en formato EW")]
        [DefaultValue("")]
        public string _ClienteEW
        {
            get
            {
                return _cClienteEW;
            }
            set { _cClienteEW = value; }
        }

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                // Assigning null keeps any existing bindings, and a non-null document rebinds from
                // scratch.
                _oDocumento = value;

                if (_oDocumento == null)
                    return;

                DoDataBindings();
            }
        }

        [Browsable(false)]
        public override string _Guid
        {
            // Fixed identifier that this control type reports through _Guid.
            get { return "101a5ef6-f647-427d-8750-5901436174cd"; }
        }

        private void DoDataBindings()
        {
            // A sales quotation whose header already has a customer and the _Futuro flag set keeps
            // its current bindings untouched.
            if (EsDocumentoDatosCliente == false && _oDocumento._TipoDocumento == eTipoDocumento.PresupuestoVenta &&
                string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Cliente) == false && _oDocumento._Cabecera._Futuro)
            {
                return;
            }

            // Clearing first is needed because Windows Forms rejects a second binding to the same
            // property.
            DataBindings.Clear();

            if (EsDocumentoDatosCliente)
            {
                // For documents that carry their own customer only _Codigo is bound, so _ClienteEW
                // is maintained by the change handler.
                DataBindings.Add("_Codigo", _oDocumento, "_Cliente");
                return;
            }

            // In _Torbetro mode the visible code is the ERP code, and _ClienteEW tracks the internal
            // header _Cliente alongside it.
            if (_Torbetro)
            {
                DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_ClienteERP");
            }
            else
            {
                DataBindings.Add("_Codigo", _oDocumento._Cabecera, "_Cliente");
            }

            DataBindings.Add("_ClienteEW", _oDocumento._Cabecera, "_Cliente");
        }


        private bool EsDocumentoDatosCliente
        {
            get { return (_oDocumento != null && _oDocumento is IDocumentoDatosCliente); }
        }

        private void txtCliente__Codigo_Cambiado()
        {
            string pcCliente;

            // Writing back happens only once the document has a number and the box holds a code;
            // otherwise only _cClienteEW is refreshed.
            if (_oDocumento != null && string.IsNullOrWhiteSpace(_oDocumento._Numero) == false && string.IsNullOrWhiteSpace(_Codigo) == false)
            {
                if (_Torbetro && EsDocumentoDatosCliente == false)
                {
                    pcCliente = _Codigo;
                    if (pcCliente != _oDocumento._Cabecera._ClienteERP)
                    {
                        _oDocumento._Cabecera._ClienteERP = pcCliente;

                        // A different value after assignment means the header setter did not keep
                        // the typed code, so the box shows what the header holds.
                        if (pcCliente != _oDocumento._Cabecera._ClienteERP)
                        {
                            _Codigo = _oDocumento._Cabecera._ClienteERP;
                            _cClienteEW = _oDocumento._Cabecera._Cliente;
                        }
                    }

                    // Keeps the internal code filled even when the ERP code was unchanged.
                    if (string.IsNullOrEmpty(_cClienteEW))
                    {
                        _cClienteEW = _oDocumento._Cabecera._Cliente;
                    }
                }
                else
                {
                    // Outside _Torbetro mode codes are compared and stored trimmed. In _Torbetro mode they
                    // stay untrimmed because ERP codes are space-padded.
                    pcCliente = _Codigo.ToString().Trim();

                    if (EsDocumentoDatosCliente)
                    {
                        if (pcCliente != _oDocumento._Cliente)
                        {
                            _oDocumento._Cliente = pcCliente;

                            // Same round-trip check as on the header: if the document's setter did
                            // not keep the code, the control reloads the stored value.
                            if (pcCliente != _oDocumento._Cliente)
                            {
                                _Codigo = _oDocumento._Cliente;
                                _cClienteEW = _oDocumento._Cliente;
                            }
                        }
                    }
                    else
                    {
                        if (pcCliente != _oDocumento._Cabecera._Cliente)
                        {
                            _oDocumento._Cabecera._Cliente = pcCliente;

                            if (pcCliente != _oDocumento._Cabecera._Cliente)
                            {
                                _Codigo = _oDocumento._Cabecera._Cliente;
                                _cClienteEW = _oDocumento._Cabecera._Cliente;
                            }
                        }
                    }
                }
            }
            else
            {
                if (_Torbetro && EsDocumentoDatosCliente == false)
                {
                    Cliente loCliente = new Cliente();
                    // The internal equivalent of the typed ERP code is looked up through
                    // Cliente._Codigo_Equivalente_EW.
                    _cClienteEW = loCliente._Codigo_Equivalente_EW(_Codigo);
                }
                else
                {
                    _cClienteEW = _Codigo;
                }
            }
        }

        private void txtCliente__Click_Before(ref bool tlOk)
        {
            // Points the maintenance button at the internal code even though the box shows the ERP
            // code.
            _btMante._Codigo = _ClienteEW;
        }

        private void txtCliente__Codigo_Cambiado_Before(ref bool tlOk)
        {
            //Comprobamos que para entrar el cliente haya entrado el número de documento.
            if (_oDocumento != null && _Tipo_Visual == _Tipos_Visuales.Estandar && string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("Para poder entrar el código de cliente debe haber entrado el número de documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

            // The old code is recorded even when the change has just been vetoed.
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                lcClienteOld = "";
            }
            else
            {
                if (_Torbetro)
                {
                    // The old value is kept padded to 15 in _Torbetro mode to match the padded ERP
                    // keys used in _Existe_Codigo.
                    lcClienteOld = _Codigo.ToString().PadRight(15, ' ');
                }
                else
                {
                    lcClienteOld = _Codigo.ToString().Trim();
                }
            }
        }


        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            if (_Torbetro)
            {
                // The padded value goes back through ref, so the caller also sees it: "123"
                // becomes "123" followed by 12 spaces.
                tcCodigo = tcCodigo.PadRight(15, ' ');
            }

            return base._Existe_Codigo(ref tcCodigo, tlValidar);
        }

        public override void _setTxtBoxFocus()
        {
            // Reads the wl_torbetro global directly rather than _Torbetro, and trims the padding
            // so the edited text carries no trailing spaces.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && (string.IsNullOrWhiteSpace(ewtextbox.Text) == false))
            { 
                ewtextbox.Text = ewtextbox.Text.TrimEnd(); 
            }

            base._setTxtBoxFocus();
        }


        /// <summary>
        /// Switches key and browser fields between ERP and internal codes; the internal branch
        /// leaves _Len and _Expandir as they are.
        /// </summary>
        public void _Refresh_Torbetro()
        {
            if (_Torbetro)
            {
                _Expandir = false;
                // A blank longclipro setting falls back to 15, the same width _Existe_Codigo pads
                // to.
                if (string.IsNullOrWhiteSpace(EW_GLOBAL._GetConfigERP("longclipro")))
                {
                    _LongCliPro = 15;
                }
                else
                {
                    _LongCliPro = Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
                }

                _Len = _LongCliPro;

                _Clave = "CLIENTEERP";
                _Browser_Clave = "CLIENTEERP";
                _Browser_Campos = "CLIENTEERP,NOMBRE,NOMBRE2,CIF";
                _Browser_Titulos_Campos = "Código,Nombre,Razón Comercial,CIF";
            }
            else
            {
                _Clave = "CODIGO";
                _Browser_Clave = "CODIGO";
                _Browser_Campos = "codigo,nombre,nombre2,cif";
                _Browser_Titulos_Campos = "Código,Nombre,Razón Social,CIF";
            }
        }

        protected override void _Cargar_Propiedades()
        {
            int tnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // Outside this condition nothing is set up here, not even the base properties; the
            // constructor's txtCuenta clone covers that case.
            if (EW_GLOBAL._Solucion >= 2 && tnAsesorContable <= 0)
            {
                base._Cargar_Propiedades();

                _Valor_Vacio = true;
                _Tactil = false;

                _Codigo = "";
                // Codes are zero-filled up to the length taken from the wn_digitos field length.
                _Relleno = '0';
                _Clave = "CODIGO";
                _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                _Database = "GESTION";
                _Tabla = "CLIENTES";
                _Nombre = "NOMBRE";
                _Mante = "CLIENTES";
                _Mensaje_No_Existe = "El código del cliente no existe";

                _Browser_Clave = btbrowcliente._Clave;
                _Browser_Database = btbrowcliente._DataBase;
                _Browser_Campo_Predet = btbrowcliente._Campo_Predet;
                _Browser_Campos = btbrowcliente._Campos;
                // Cleared first so that only _Torbetro mode with a set delegation ends up with a
                // browser condition.
                _Browser_Condicion = "";
                _Browser_Tabla = btbrowcliente._Tabla;
                _Browser_Titulos_Campos = btbrowcliente._Titulos_Campos;
                _Browser_Titulo = btbrowcliente._Titulo;

                _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                if (_Torbetro)
                {
                    string tcDelegacionActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_delegcli"));
                    if (string.IsNullOrEmpty(tcDelegacionActual) == false)
                    {
                        // In _Torbetro mode the browser is restricted by the current delegation
                        // condition whenever one is set.
                        _Browser_Condicion = tcDelegacionActual;
                    }
                }
                else
                {
                    _Expandir = true;

                    string txPrefijoCliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
                    if (string.IsNullOrWhiteSpace(txPrefijoCliente))
                    {
                        _InicioCodigo = "";
                    }
                    else
                    {
                        // This path keeps the first three characters of the trimmed prefix, while
                        // the constructor's account setup uses two.
                        _InicioCodigo = txPrefijoCliente.Trim().Substring(0, 3);
                    }
                }

                _TooltipBrowser = "Consultar clientes";
                _TooltipMante = "Mantenimiento de clientes";
            }
        }

        protected override int _Ancho_TextBox()
        {
            if (_Torbetro && _Tipo_Visual != _Tipos_Visuales.Grid && _Tipo_Visual != _Tipos_Visuales.Combo)
            {
                // The width fits _Len zeros in the control font; with _Len 15 it measures
                // "000000000000000".
                return Convert.ToInt32(TextRenderer.MeasureText("0".PadRight(_Len, '0'), _Font).Width);
            }
            return base._Ancho_TextBox();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and is released only when disposing
            // explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
