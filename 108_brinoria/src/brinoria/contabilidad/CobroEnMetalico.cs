/*
 * Holds one party's cash collections for a fiscal year: identification, account, the total amount
 * and the four quarterly amounts. The DataRow constructor fills them from named columns, while the
 * parameterless one leaves every property at its default for callers to set.
 */
using brinoria.db;
using System;
using System.Data;

namespace brinoria.contabilidad
{
    public class CobroEnMetalico: brinoria.interficies.ICobroEnMetalico
    {
        public string _Ejercicio
        {
            get;
            set;
        }

        public string _NIF
        {
            get;
            set;
        }

        public string _Nombre
        {
            get;
            set;
        }

        public string _Cuenta
        {
            get;
            set;
        }

        public TipoIdentificacionFiscal _TipoIdentificacion
        {
            get;
            set;
        }

        /// <summary>
        /// It has no setter and neither constructor assigns it, so it is always 0.
        /// </summary>
        public int _CuentaComunitaria { get; }
        public string _LetraPais
        {
            get;
            set;
        }

        public string _CodigoPais
        {
            get;
            set;
        }

        public decimal _Importe
        {
            get;
            set;
        }

        public decimal _Trimestre1
        {
            get;
            set;
        }

        public decimal _Trimestre2
        {
            get;
            set;
        }

        public decimal _Trimestre3
        {
            get;
            set;
        }

        public decimal _Trimestre4
        {
            get;
            set;
        }

        public TipoEstadoMetalico _TipoEstado
        {
            get;
            set;
        }

        public CobroEnMetalico() { }

        /// <summary>
        /// Reads exactly nine columns; _TipoIdentificacion, _LetraPais, _CodigoPais and _TipoEstado
        /// keep their defaults. A missing column makes the indexer throw, and a DBNull in any
        /// amount column makes Convert.ToDecimal throw, while DBNull text columns become "".
        /// </summary>
        public CobroEnMetalico(DataRow tdrMetalico)
        {
            _Ejercicio = Convert.ToString(tdrMetalico["ejercicio"]);
            _NIF = Convert.ToString(tdrMetalico["cif"]);
            _Nombre = Convert.ToString(tdrMetalico["nombre"]);
            _Cuenta = Convert.ToString(tdrMetalico["cuenta"]);
            _Importe = Convert.ToDecimal(tdrMetalico["importe"]);
            _Trimestre1 = Convert.ToDecimal(tdrMetalico["trimestre1"]);
            _Trimestre2 = Convert.ToDecimal(tdrMetalico["trimestre2"]);
            _Trimestre3 = Convert.ToDecimal(tdrMetalico["trimestre3"]);
            _Trimestre4 = Convert.ToDecimal(tdrMetalico["trimestre4"]);
        }
    }
}
