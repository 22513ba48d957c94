using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Contenedor de Informacion necesaria para la generacion de la agrupación de previsiones.
    /// </summary>
    public class ParamCreacionAgrupacionPrevisiones : IParamCreacionAgrupacionPrevisiones
    {
        /// <summary>
        /// Código de la divisa.
        /// </summary>
        private string _cDivisa = "";

        /// <summary>
        /// Objeto de la divisa.
        /// </summary>
        private Divisa _loDivisa = new Divisa();

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _Fecha_Emision { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        public int _Periodo { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _Fecha_Operacion { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Fpag { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Divisa { get => _cDivisa; set { _cDivisa = value; _oDivisa._Codigo = value; } }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue(0)]
        public decimal _Cambio { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        public Divisa _oDivisa { get => _loDivisa; set => _loDivisa = value; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue(false)]
        public bool _Recc { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue(0)]
        public int _Num_banco { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        public List<AgrupacionPrevisiones.PrevisionGenerar> _PrevisionesGenerar { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParamCreacionAgrupacionPrevisiones()
        {
        }
    }

    /// <summary>
    /// Contenedor de Informacion necesaria para la generacion de la agrupación de previsiones de cobro.
    /// </summary>
    public class ParamCreacionAgrupacionPrevisionesCobro : ParamCreacionAgrupacionPrevisiones
    {
        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Cliente { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Vendedor { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Cobrador { get; set; }

        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Mandato { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParamCreacionAgrupacionPrevisionesCobro()
        {            
        }
    }

    /// <summary>
    /// Contenedor de Informacion necesaria para la generacion de la agrupación de previsiones de pago.
    /// </summary>
    public class ParamCreacionAgrupacionPrevisionesPago : ParamCreacionAgrupacionPrevisiones
    {
        /// <summary>
        /// Getter/Setter de la ddbb.
        /// </summary>
        [DefaultValue("")]
        public string _Proveedor { get; set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        public ParamCreacionAgrupacionPrevisionesPago()
        {
        }
    }
}
