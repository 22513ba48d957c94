/*
 * Wraps the predefined journal entry request form so that certified invoicing rules are checked
 * before the entry is accepted. _Init must run first: it casts the wrapped form and subscribes two
 * handlers. One is on the accept button and can cancel acceptance through its ref flag. The other
 * is on the form's Shown event and pre-fills the invoice series with the configured non-certified
 * letter. The accept check runs only when certified invoicing counts as active for the invoice
 * date. It then derives a series from the entry lines and rejects certifiable ones.
 */
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data.SqlClient;
using System.Timers;
using System.Windows.Forms;
using static brinoria.contabilidad.AsientoPredefinido;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosPredefinidosSolicitarTodoFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Typed view of the wrapped form. It stays null until _Init runs, and both handlers read
        /// it.
        /// </summary>
        private frmAsientosPredefinidosSolicitarTodo _oFormMiClase = null;

        public frmAsientosPredefinidosSolicitarTodoFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            // The cast throws if the wrapped form is of any other type.
            _oFormMiClase = (frmAsientosPredefinidosSolicitarTodo)_oForm;
            SubscripcionEventosInvalidate();
        }

        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
            _oFormMiClase.Shown += Factucert_Letra_NoCertificada;

        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // If the date control is missing or is not an ewdate, tlCancel is left untouched and
            // acceptance goes ahead.
            if (!(_oFormMiClase._FindControl("txtFechaFactura") is ewdate _txtFechaFactura))
            {
                return;
            }

            if (_txtFechaFactura != null)
            {
                if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(_txtFechaFactura.Value))
                {
                    // Setting tlCancel to true blocks acceptance; _SerieValida has already shown
                    // its warning.
                    tlCancel = !_SerieValida();
                }
            }
        }

        private bool _SerieValida()
        {
            bool tlValido = true;

            //Si es un asiento de proveedores.
            Nivel3 _oCuentaNivel3 = new Nivel3();
            // First pass: a line whose account starts with a supplier level-3 code or with "472"
            // makes the whole entry valid at once. For example, account "4720001" gives "472" and
            // returns true. Accounts on linked lines need at least three characters for Substring.
            foreach (AsientoPredefinido.LineaAsientoPredefinido _oLineaAsientoPredefinido in _oFormMiClase._Negocio._LineasAsientoPredefinido)
            {
                string tsRelacion = _oLineaAsientoPredefinido._Relacion;
                // Lines with an empty or single-character relation carry no series and are ignored
                // in both passes.
                if (string.IsNullOrEmpty(tsRelacion) || tsRelacion.Length <= 1)
                {
                    continue;
                }
                else
                {
                    _oCuentaNivel3._Codigo = _oLineaAsientoPredefinido._Cuenta.Substring(0, 3);
                    if (_oCuentaNivel3._Proveedor || _oLineaAsientoPredefinido._Cuenta.Substring(0, 3) == "472")
                    {
                        //Si hay cuentas de proveedores es un asiento de Gastos o Iva soportado en el que no se modifican las facturas.. 
                        //La letra puede estar fija en el asiento predefinido (además de NoCertificada) o automática...
                        return true;

                    }
                }
            }

            // When non-certified invoices are not allowed, any entry that must carry invoice data
            // is rejected outright.
            if (!FACTUCERT._FactuCertConfig._No_cert && _oFormMiClase._Negocio._DebeContenerInformacionDeFactura())
            {
                FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlValido = false;
            }
            else
            {
                string _sSerie = "";

                // The last qualifying relation sets the series, unless one starts with the
                // automatic-number marker. That line takes the business series and stops the loop.
                // For example, relations "B" then "<<NúmeroAutomático…" yield the business series.
                foreach (AsientoPredefinido.LineaAsientoPredefinido _oLineaAsientoPredefinido in _oFormMiClase._Negocio._LineasAsientoPredefinido)
                {
                    string tsRelacion = _oLineaAsientoPredefinido._Relacion;
                    if (string.IsNullOrEmpty(tsRelacion) || tsRelacion.Length <= 1)
                    {
                        continue;
                    }
                    else
                    {
                        if (tsRelacion.StartsWith("<<NúmeroAutomático"))
                        {
                            _sSerie = _oFormMiClase._Negocio._SerieFactura;
                            break;
                        }
                        else
                        {
                            _sSerie = FACTUCERT._SerieFacturaSinFormato(tsRelacion.Trim());
                        }
                    }
                }

                bool tlMovimientoContabilizable = _oFormMiClase._Negocio._DebeContenerInformacionDeFactura();
                if (string.IsNullOrWhiteSpace(_sSerie))
                {
                    // The business series is used as a fallback only when the movement must carry
                    // invoice data.
                    if (tlMovimientoContabilizable)
                    {
                        _sSerie = _oFormMiClase._Negocio._SerieFactura;
                    }
                }

                // A blank series passes without any check.
                if (!string.IsNullOrWhiteSpace(_sSerie))
                {
                    bool tbSerieNoCertificada = FACTUCERT.SerieNoCertificada(_sSerie);

                    // The series is rejected unless it is non-certified, or certified by third
                    // parties while the configured territory is 3.
                    if (!tbSerieNoCertificada && !(FACTUCERT.SerieCertificadaTerceros(_sSerie) && FACTUCERT._FactuCertConfig._Territorio == 3))
                    {
                        FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tlValido = false;
                    }
                }
            }

            return tlValido;
        }

        private void Factucert_Letra_NoCertificada(object sender, EventArgs e)
        {

            // dynamic defers resolution of _Codigo to runtime, so the control only needs to expose
            // that member.
            dynamic _txtSerieFactura = _oFormMiClase._FindControl("txtSerieFactura");
            if (_txtSerieFactura != null && FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {
                _txtSerieFactura._Codigo = FACTUCERT._FactuCertConfig._Letra_Nc;

            }
        }
    }
}
