/*
 * Builds a new cash-collection movement whose type, till, date, time, operator, year and company
 * are filled in when the object is constructed. Most values come from global variables.
 */
using System;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Clases
{
    public partial class CobrosCaja : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        private bool bBloquearOpcionVale;
        protected DocPrintTPV _oDocPrintTPV;
        public bool _ForzarCertificadoAlSalvar;
        /// <summary>
        /// Created once per instance, using the global mask registered under wc_grantotal.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));

        public CobrosCaja()
        {
            _Tipo = TipoCobro.CobrosCaja;
            _Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
            _Fecha = DateTime.Today;
            _Hora = DateTime.Now;
            _Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim();
            _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            _ManteAdic = "COBROSCAJA";
        }
    }
}
