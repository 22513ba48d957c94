// Written from its callers: the promissory note received maintenance (RECEP_PA, keyed
// "empresa|cliente|pagare"), the collection remittances, the note selection screens and the
// note updating process. The note is a row of PAGARE_C, keyed by EMPRESA, CLIENTE and PAGARE;
// ASIENTO, ASIEFECOB and ASIEFEDESC hold the entries that post its collection, its bills account
// and its discount, REMESA the remittance that carries it.
using System;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Pagaré recibido de un cliente (PAGARE_C).
    /// </summary>
    public partial class PagareCobro : ewMante
    {
        private readonly string _cEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public PagareCobro()
        {
            _Clave = "empresa,cliente,pagare";
            _DataBase = "GESTION";
            _Tabla = "PAGARE_C";
            _TituloMantenimiento = "Recepción de pagarés";
            _Pantalla = "RECEP_PA";
        }

        private DateTime? _Fecha(string tcCampo)
        {
            object loValor = _Campo(tcCampo);
            return loValor == null || loValor == DBNull.Value ? null : Convert.ToDateTime(loValor).Date;
        }

        [DefaultValue("")]
        public string _Empresa
        {
            get { return Convert.ToString(_Campo("EMPRESA")); }
            set { _Campo("EMPRESA", value); }
        }

        [DefaultValue("")]
        public string _Cliente
        {
            get { return Convert.ToString(_Campo("CLIENTE")); }
            set
            {
                // The key is completed with the session company when none was set.
                if (string.IsNullOrWhiteSpace(_Empresa))
                    _Empresa = _cEmpresaActiva;
                _Campo("CLIENTE", value);
            }
        }

        /// <summary>Número del pagaré, leído siempre completado a 10 caracteres.</summary>
        [DefaultValue("")]
        public string _Pagare
        {
            get { return Convert.ToString(_Campo("PAGARE")).PadRight(10, ' '); }
            set
            {
                if (string.IsNullOrWhiteSpace(_Empresa))
                    _Empresa = _cEmpresaActiva;
                _Campo("PAGARE", value);
            }
        }

        [DefaultValue("")]
        public string _Banco
        {
            get { return Convert.ToString(_Campo("BANCO")); }
            set { _Campo("BANCO", value); }
        }

        [DefaultValue(0d)]
        public decimal _Importe
        {
            get { object loValor = _Campo("IMPORTE"); return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToDecimal(loValor); }
            set { _Campo("IMPORTE", value); }
        }

        [DefaultValue("")]
        public string _Concepto
        {
            get { return Convert.ToString(_Campo("CONCEPTO")); }
            set { _Campo("CONCEPTO", value); }
        }

        public DateTime? _Fecha_Vencim
        {
            get { return _Fecha("F_VTO"); }
            set { _Campo("F_VTO", value.HasValue ? value.Value.Date : null); }
        }

        public DateTime? _Fecha_Ingreso
        {
            get { return _Fecha("F_INGRESO"); }
            set { _Campo("F_INGRESO", value.HasValue ? value.Value.Date : null); }
        }

        public DateTime? _Fecha_Remesa
        {
            get { return _Fecha("FECREME"); }
            set { _Campo("FECREME", value.HasValue ? value.Value.Date : null); }
        }

        /// <summary>Remesa que lleva el pagaré; 0 cuando no está remesado.</summary>
        public int _Remesa
        {
            get { object loValor = _Campo("REMESA"); return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToInt32(loValor); }
            set { _Campo("REMESA", value); }
        }

        /// <summary>Asiento de cobro del pagaré.</summary>
        [DefaultValue("")]
        public string _Asiento
        {
            get { return Convert.ToString(_Campo("ASIENTO")); }
            set { _Campo("ASIENTO", value); }
        }

        /// <summary>Asiento que pasa el pagaré a la cuenta de efectos.</summary>
        [DefaultValue("")]
        public string _AsiEfeCob
        {
            get { return Convert.ToString(_Campo("ASIEFECOB")); }
            set { _Campo("ASIEFECOB", value); }
        }

        /// <summary>Asiento de descuento del pagaré.</summary>
        [DefaultValue("")]
        public string _AsiEfeDes
        {
            get { return Convert.ToString(_Campo("ASIEFEDESC")); }
            set { _Campo("ASIEFEDESC", value); }
        }
    }
}
