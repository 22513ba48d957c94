/*
 * Provides the sales-documents settings page of the company maintenance form: a due-date basis
 * combo and checkboxes for SII billing-period warnings, _FacturacioDes and _Contaco, bound to
 * properties of the company object. The parameterized constructor fills the combo and registers
 * two CambiosPgForm entries on the owning form, subscribing this page so that option changes,
 * general-document changes and page actions reach the OnNext overloads. Those handlers update page
 * members or clear the SII warning checkbox. _BloquearControles sets which controls are enabled
 * from the read-only flag, the access level and per-user object checks, and Dispose ends the
 * subscriptions.
 */
using System;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.REF;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.select;
using brinoria.bd;
using brinoria.libreria;
using brinoria.ewbase;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.formul;
using brinoria.formul.UserControls;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaDocumentosVentas : PaginaManteBase, ITabMante, IObserver<CambiosPgOpciones>, IObserver<CambiosPgDocumentosGeneral>, IObserver<RealizarAccionEnPagina>
    {
        /// <summary>
        /// Completion and error notifications from the observed sources are ignored; only the
        /// OnNext overloads act.
        /// </summary>
        public void OnCompleted()
        {
        }
        public void OnError(Exception error)
        {
        }
        public void OnNext(CambiosPgOpciones lstAEjecutar)
        {
            // Only messages tagged with the key this page registers in constructorVarios are
            // handled, so that literal and the one used there must stay the same.
            if (lstAEjecutar._PgOpciones == "EmpresaPaginaDocumentosVentas2")
            {
                // NotificarCambio is asked, by member name, whether to apply the new value; the
                // dynamic cast defers conversion to run time, where ValorNuevo must fit the
                // member's type.
                if (NotificarCambio("_CalcularVencimientosFechaOperacionVentas"))
                {
                    _CalcularVencimientosFechaOperacionVentas = (dynamic)lstAEjecutar.ValorNuevo;
                }

                if (NotificarCambio("_SIIAvisosVentas"))
                {
                    _SIIAvisosVentas = (dynamic)lstAEjecutar.ValorNuevo;
                }
            }
        }

        /// <summary>
        /// The warning runs only when all three conditions hold, checked left to right: the change
        /// is about DocumentosVentasSimplificadas, the value differs from the page's
        /// _DocumentosVentasSimplificadas, and its text equals AgenciaInterior.tcSimplificado by
        /// binary comparison, since the text-compare flag is false. The cast unboxes, so ValorNuevo
        /// must be a bool or InvalidCastException is thrown before the text comparison.
        /// </summary>
        public void OnNext(CambiosPgDocumentosGeneral lstAEjecutar)
        {
            // The bool cast and the string conversion both apply to the same ValorNuevo; the
            // string conversion accepts a boolean value, so the comparison does not throw.
            if (NotificarCambio("DocumentosVentasSimplificadas") && _DocumentosVentasSimplificadas != (bool)lstAEjecutar.ValorNuevo && Operators.CompareString(Conversions.ToString(lstAEjecutar.ValorNuevo), AgenciaInterior.tcSimplificado, false) == 0)
            {
                // The form's _Forms.Cerrar receives this page and a message saying simplified
                // interior-agency mode requires the sales billing-period warning to be off, and
                // the checkbox is then cleared.
                _oForm._Forms.Cerrar(this, "Si se usa el modo de agencia interior en documentos simplificado hay que deshabilitar el avisador de periodos de facturación en ventas");
                ewcheckboxAvisosSIIC.Checked = false;
            }
        }

        public void OnNext(RealizarAccionEnPagina oFuncionPagina)
        {
            // Action code 1 turns the SII warning off; any other code is ignored.
            switch (oFuncionPagina._Funcion)
            {
                case 1:
                    {
                        _desabilitarAvisoSII();
                        break;
                    }
            }
        }

        /// <summary>
        /// Does nothing when the box is already unchecked, so repeated action-1 messages have no
        /// further effect. Otherwise it clears the box and calls the form's tsbMant_ValueChanged
        /// handler, passing the observations code control's current Value as sender with a new
        /// EventArgs.
        /// </summary>
        private void _desabilitarAvisoSII()
        {
            // Método para quitar la opción del SII 
            if (ewcheckboxAvisosSIIC.Checked)
            {
                ewcheckboxAvisosSIIC.Checked = false;
                UserControlCodigo ewbasecCodigoObservaciones = _oForm._UserControlCodigoObservaciones;
                _oForm.tsbMant_ValueChanged(ewbasecCodigoObservaciones.sageEstObTextBox1.Value, new EventArgs());
            }
        }

        /// <summary>
        /// The three unsubscribes share one try block, so when one throws, the exception is
        /// swallowed and the calls after it do not run.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _CambiosPgOpciones.Unsubscribe();
                _CambiosPgDocumentosGeneral.Unsubscribe();
                _RealizarAccionEnPagina.Unsubscribe();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds only the controls: no company, form or subscriptions are attached here.
        /// </summary>
        public EmpresaPaginaDocumentosVentas()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// 26/05/2016
        /// Constructor con parámetros
        /// </summary>
        public EmpresaPaginaDocumentosVentas(ewMante toEmpresa, FormBase loForm = null)
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
            // constructorVarios must run after _oForm is assigned because it reads _oForm._Forms
            // and, in _lSage50 mode, _oForm._EvmerelSage50, so outside the designer a form has to
            // be passed despite the null default.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// Fills the combo, then adds two CambiosPgForm entries to the form's
        /// _CambiosPaginasOpciones list: one keyed "EmpresaPaginaDocumentosVentas2", whose
        /// _PgOpciones this page observes, and one keyed "EmpresaPaginaDocumentosVentasGeneral",
        /// whose _DocumentosGeneral it observes. It also subscribes to _RealizarAccionEnPagina.
        /// </summary>
        private void constructorVarios()
        {
            loadCalculoVencimiento(cmbCalcularVencimientosFecha);
            CambiosPgForm createValue = new CambiosPgForm();
            createValue._PgOpcion = "EmpresaPaginaDocumentosVentas2";
            createValue._Form = _oForm;

            // The tooltip text depends on the product mode and, within it, on _EvmerelSage50,
            // because the warnings widget shows different information in each case.
            if (_lSage50)
            {
                if (!_oForm._EvmerelSage50)
                {
                    ewToolTipCfg.SetToolTip(ewcheckboxAvisosSIIC, "Al activar esta opción se mostrará en el widget de listado de facturas una nueva columna con los días restantes hasta llegar a la fecha máxima de facturación");
                }
                else
                {
                    ewToolTipCfg.SetToolTip(ewcheckboxAvisosSIIC, "Al activar esta opción se mostrará en el widget de listado de facturas un resumen de las comprobaciones realizadas para detectar posibles incidencias antes de enviar la factura");
                }
            }

            _ = createValue._PgOpciones.Subscribe(this);
            _oForm._Forms._CambiosPaginasOpciones.Add(createValue);
            CambiosPgForm createValue2 = new CambiosPgForm();
            createValue2._PgOpcion = "EmpresaPaginaDocumentosVentasGeneral";
            createValue2._Form = _oForm;

            _ = createValue2._DocumentosGeneral.Subscribe(this);
            _oForm._Forms._CambiosPaginasOpciones.Add(createValue2);
            _RealizarAccionEnPagina.Subscribe(this);
        }

        protected override void eventosControles()
        {
        }

        /// <summary>
        /// ValueMember is the id column, so SelectedValue is the string "1", "2" or "3". "1" is the
        /// default that _Binding writes, and DropDownList style limits input to these three rows.
        /// </summary>
        private void loadCalculoVencimiento(ewcombobox toCombo)
        {
            DataTable loDt = new DataTable();
            loDt.Columns.Add("id");
            loDt.Columns.Add("nombre");
            loDt.Rows.Add("1", "Factura");
            loDt.Rows.Add("2", "Contabilización");
            loDt.Rows.Add("3", "Operación");
            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.DataSource = loDt;
            toCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Runs in two phases. First the read-only flag and the access level set the base Enabled
        /// state. Then per-object checks call _FuncionesUsuario.ProcessObjetosUsuariosSAFE with the
        /// session id, page name, object key and _Emp_cTipMod, passing a flag by ref. Several
        /// checks return early when a retry sets their flag true, which leaves the later controls
        /// untouched.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            bool lbActionEnable;
            bool lbActionEnable1 = false;
            bool lbActionEnable4;
            bool lbActionEnable5 = false;
            bool lbActionEnable6 = false;
            bool lbActionEnable7 = false;
            bool lbActionEnable8;
            bool lbActionEnable9 = false;
            bool lbActionEnable10 = false;
            bool lbActionEnable11;
            bool lbActionEnable12 = false;
            bool lbActionEnable13;
            bool lbActionEnable14 = false;
            bool lbActionEnable15 = false;
            bool lbActionEnable16;
            bool lbActionEnable17 = false;
            bool lbActionEnable18 = false;
            bool lbActionEnable19;
            bool lbActionEnable20 = false;
            bool lbActionEnable21 = false;
            bool lbActionEnable22;
            bool lbActionEnable23 = false;
            bool lbActionEnable24 = false;
            bool lbActionEnable25;
            bool lbActionEnable26 = false;
            bool lbActionEnable27 = false;
            bool lbActionEnable28;
            bool lbActionEnable29 = false;
            bool lbActionEnable34;
            cmbCalcularVencimientosFecha.Enabled = !llReadOnlyPaginas;
            // When editable and the access level is NovedadSj, the FialALZadarra box is disabled
            // and the SII box follows the company's _SII flag; other levels keep the checkboxes'
            // current Enabled state.
            if (llReadOnlyPaginas)
            {
                ewcheckboxFialALZadarra.Enabled = false;
                ewcheckboxAvisosSIIC.Enabled = false;
            }
            else
            {
                if (_oForm != null)
                {
                    if (_oForm._NivelAcceso == _TiposAccesosPantalla.NovedadSj)
                    {
                        ewcheckboxFialALZadarra.Enabled = false;
                        ewcheckboxAvisosSIIC.Enabled = _oEmpresa._SII;
                    }
                }
            }
            // The flag is seeded from _FuncionesUsuario._lbActionEnable. If it comes back false, a
            // retry adds the method name and this control's Name, and a true result ends the
            // method before any later control.
            lbActionEnable = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxFialALZadarra, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "ewcheckboxFialALZadarra", "", "", _oForm._Emp_cTipMod, ref lbActionEnable);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxFialALZadarra, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "ewcheckboxFialALZadarra", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable1);
                if (lbActionEnable1)
                {
                    return;
                }
            }

            lbActionEnable4 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxAvisosSIIC, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "ewcheckboxAvisosSIIC", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable5);
            // ANDs with the current state, so a box disabled in the first phase stays disabled:
            // read-only gives false && true = false.
            ewcheckboxAvisosSIIC.Enabled = ewcheckboxAvisosSIIC.Enabled && lbActionEnable5;
            if (!lbActionEnable6)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxAvisosSIIC, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "ewcheckboxAvisosSIIC", "", "", _oForm._Emp_cTipMod, ref lbActionEnable7);
                if (lbActionEnable7)
                {
                    return;
                }
            }

            // From here the blocks test lbActionEnable, the first block's result, before retrying.
            // A true retry under "_Empresa_SIIPosibleAvisoSII" gives the SII box that flag and
            // returns.
            lbActionEnable8 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxAvisosSIIC, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Empresa_SIIPosibleAvisoSII", "", "", _oForm._Emp_cTipMod, ref lbActionEnable9);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxAvisosSIIC, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Empresa_SIIPosibleAvisoSII", "", "", _oForm._Emp_cTipMod, ref lbActionEnable10);
                if (lbActionEnable10)
                {
                    lbActionEnable11 = _FuncionesUsuario._lbActionEnable;
                    _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxAvisosSIIC, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Empresa_SIIPosibleAvisoSII", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable12);
                    ewcheckboxAvisosSIIC.Enabled = lbActionEnable;
                    return;
                }
            }
            // The combo is checked under two keys, each without and then with the method name; any
            // true retry returns early, but none of these calls change the combo's Enabled state.
            lbActionEnable13 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "cmbCalcularVencimientosFecha", "", "", _oForm._Emp_cTipMod, ref lbActionEnable14);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "cmbCalcularVencimientosFecha", "", "", _oForm._Emp_cTipMod, ref lbActionEnable15);
                if (lbActionEnable15)
                {
                    return;
                }
            }

            lbActionEnable16 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "cmbCalcularVencimientosFecha", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable17);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "cmbCalcularVencimientosFecha", "", "", _oForm._Emp_cTipMod, ref lbActionEnable18);
                if (lbActionEnable18)
                {
                    return;
                }
            }

            lbActionEnable19 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_CalcularVencimientosFechaOperacionVentas", "", "", _oForm._Emp_cTipMod, ref lbActionEnable20);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_CalcularVencimientosFechaOperacionVentas", "", "", _oForm._Emp_cTipMod, ref lbActionEnable21);
                if (lbActionEnable21)
                {
                    return;
                }
            }

            lbActionEnable22 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_CalcularVencimientosFechaOperacionVentas", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable23);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_CalcularVencimientosFechaOperacionVentas", "", "", _oForm._Emp_cTipMod, ref lbActionEnable24);
                if (lbActionEnable24)
                {
                    return;
                }
            }

            lbActionEnable25 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxFialALZadarra, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_SSDIva", "", "", _oForm._Emp_cTipMod, ref lbActionEnable26);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxFialALZadarra, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_SSDIva", "", "", _oForm._Emp_cTipMod, ref lbActionEnable27);
                if (lbActionEnable27)
                {
                    return;
                }
            }

            lbActionEnable28 = _FuncionesUsuario._lbActionEnable;
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(ewcheckboxFialALZadarra, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_SSDIva", "_BloquearControles", this.Name, _oForm._Emp_cTipMod, ref lbActionEnable29);
            // Unlike the SII box, this replaces the Enabled value set in the first phase.
            ewcheckboxFialALZadarra.Enabled = lbActionEnable;

            lbActionEnable34 = _FuncionesUsuario._lbActionEnable;
            // The "_Contaco" checks reuse lbActionEnable as their ref flag, overwriting the first
            // block's result. After the possible early return, a last call refreshes it, and its
            // value alone enables the Contaco box.
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Contaco", "", "", _oForm._Emp_cTipMod, ref lbActionEnable);
            if (!lbActionEnable)
            {
                _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Contaco", "", "", _oForm._Emp_cTipMod, ref lbActionEnable);
                if (lbActionEnable)
                {
                    return;
                }
            }
            _FuncionesUsuario.ProcessObjetosUsuariosSAFE(cmbCalcularVencimientosFecha, _oForm._IdSession, "EmpresaPaginaDocumentosVentas", "_Contaco", "", "", _oForm._Emp_cTipMod, ref lbActionEnable);
            ewcheckboxContaco.Enabled = lbActionEnable;
        }

        /// <summary>
        /// 26/05/2016
        /// Función para implementar el Binding de control con la variable en BD
        /// </summary>
        public override void _Binding()
        {
            // Cleared first because WinForms rejects a second binding to the same control
            // property, which lets _Binding run again for another company.
            cmbCalcularVencimientosFecha.DataBindings.Clear();
            ewcheckboxFialALZadarra.DataBindings.Clear();
            ewcheckboxAvisosSIIC.DataBindings.Clear();
            ewcheckboxContaco.DataBindings.Clear();
            // Strings.Len gives 0 for null or "", and ToBoolean(0) is false, so such codes get the
            // unbound defaults. "A1" has length 2, becomes true and is bound, and a
            // whitespace-only code also counts as present here.
            if (!Conversions.ToBoolean(Strings.Len(_oEmpresa._Codigo)))
            {
                cmbCalcularVencimientosFecha.SelectedValue = "1";
                ewcheckboxFialALZadarra.Checked = false;
                ewcheckboxAvisosSIIC.Checked = false;
                ewcheckboxContaco.Checked = false;
                return;
            }

            cmbCalcularVencimientosFecha.DataBindings.Add("SelectedValue", _oEmpresa, "_CalcularVencimientosFechaOperacionVentas", true);
            ewcheckboxFialALZadarra.DataBindings.Add("Checked", _oEmpresa, "_FacturacioDes", true);
            ewcheckboxAvisosSIIC.DataBindings.Add("Checked", _oEmpresa, "_SIIAvisosVentas", true);
            ewcheckboxContaco.DataBindings.Add("Checked", _oEmpresa, "_Contaco", true);
        }

        /// <summary>
        /// 02/06/2016. Función para obtener los datos de la página de "Agenda"
        /// </summary>
        /// <param name="tcNombreDato">Nombre del dato</param>
        /// <returns>Dato</returns>
        public override object _ObtenerDato(string tcNombreDato)
        {
            // The single case only breaks, so every name returns null.
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    {
                        break;
                    }
            }

            return null;
        }
    }
}
