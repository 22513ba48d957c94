/*
 * Loads and clears the invoice-specific header fields on top of the ticket document it extends.
 * _Load reads invoice columns from the header row, runs the base load, then looks up the
 * accounting record and sets the stamps. _DescargarDatos hides the stamps and resets the same
 * fields before the base reset.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.global;

namespace brinoria.docsven {
    public partial class obveVanCabFRA:brinoria.docventatpv.obveVanCabTPV {

        protected internal bool _DocumentoCobradoPagado(bool tlMensajes) {
            return base._DocumentoCobradoPagado(tlMensajes);
        }
        public override bool _Load(System.Data.DataRow tdrCab) {
            // The date is only assigned when the column holds a DateTime, so a null value keeps
            // the previous _dFechaFac.
            if (tdrCab["fecha_fac"].GetType().ToString().Trim().ToLower() == "system.datetime")
                _dFechaFac = Convert.ToDateTime(tdrCab["fecha_fac"]);
            _cSIIFraMod = Convert.ToString(tdrCab["siiframod"]);
            _cReferencia = Convert.ToString(tdrCab["referencia"]);
            _lFacturaDirecta = Convert.ToBoolean(tdrCab["fradirecta"]);
            if (_lFacturaDirecta) {
                _oDocVentaRef.cNumeroAlb = Convert.ToString(tdrCab["numero"]);
                _oDocVentaRef.cLetraAlb = Convert.ToString(tdrCab["letra"]);
            }
            // The base result is returned at the end, but the steps below run whether it succeeded
            // or not.
            bool llRetorno = base._Load(tdrCab);
            _cObservacio = "";
            // A zero invoice value falls back to the delivery-note value, e.g. env_cli_fac 0 and
            // env_cli_alb 3 give 3.
            _nEnv_cli = Convert.ToInt32(tdrCab["env_cli_fac"]) == 0 ? Convert.ToInt32(tdrCab["env_cli_alb"]) : Convert.ToInt32(tdrCab["env_cli_fac"]);
            // With series invoicing, letter "A" and number "12" give the lookup key "A12";
            // otherwise just "12".
            string tcSerFact = _oDocVentaRef._ll_SerFact ? _oDocVentaRef._Letra + _oDocVentaRef._Numero : _oDocVentaRef._Numero;
            Dictionary<string, object> tdrConta = DB.SQLREGValor("C_FACTUVEN", "empresa=" + DB.SQLString(_oDocVentaRef._lcEmpresa) + " and numero", tcSerFact);
            // When no accounting row matches, the id and timestamps keep their earlier values.
            if (tdrConta.Count > 0) {
                _cGuid_Id = Convert.ToString(tdrConta["guid_id"]);
                _dCreated = Convert.ToDateTime(tdrConta["created"]);
                _Modified = Convert.ToDateTime(tdrConta["modified"]);
            }
            tdrConta.Clear();
            _Mostrar_Sellos(_TipoSello.Contabilizada, !string.IsNullOrWhiteSpace(_oDocVentaRef._Asi));
            _Mostrar_Sellos(_TipoSello.TraspEjer, _TraspasadoEjercicio);
            return llRetorno;
        }

        public override bool _DescargarDatos() {

            _Mostrar_Sellos(_TipoSello.Contabilizada, false);
            _Mostrar_Sellos(_TipoSello.TraspEjer, false);

            _dFechaFac = System.DateTime.Now.Date;
            _cSIIFraMod = "";
            _lFacturaDirecta = false;
            _cReferencia = "";
            return base._DescargarDatos();
        }
    }
}
