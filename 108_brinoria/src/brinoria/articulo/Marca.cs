using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.db;
using brinoria.netvfp;
using System;
using brinoria.@global;
using System.Diagnostics.CodeAnalysis;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;

namespace brinoria.articulo
{
    public class Marca : ewMante
    {
        private IMarcaDA _marcaDA;

        /// <summary>
        /// Indica el descuento de la marca.
        /// </summary>
        public decimal _Descuen
        {
            get
            {
                if (_lisCampos.ContainsKey("DESCUEN"))
                {
                    return Convert.ToDecimal(_lisCampos["DESCUEN"]._NewVal);
                }
                return 0.0M;
            }
            set
            {
                if (_lisCampos.ContainsKey("DESCUEN"))
                {
                    _lisCampos["DESCUEN"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        public decimal _Margen
        {
            get
            {
                if (_lisCampos.ContainsKey("MARGEN"))
                {
                    return Convert.ToDecimal(_lisCampos["MARGEN"]._NewVal);
                }

                return decimal.Zero;
            }
            set
            {
                if (_lisCampos.ContainsKey("MARGEN"))
                {
                    _lisCampos["MARGEN"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Indica si se han modificado los campos TCP o Margen para asi pasar luego a recalcular los campos TCP Y PVP de los Articulos.
        /// </summary>
        public bool _HayCambiosTarifas
        {
            // The indexer is used without a ContainsKey check, so both TCP and MARGEN must exist
            // in _lisCampos.
            get { return _lisCampos["TCP"]._Changed() || _lisCampos["MARGEN"]._Changed(); }
        }

        /// <summary>
        /// Indica la Tarifa de coste que luego se usará para calcular el importe que cuesta el articulo.
        /// </summary>
        public string _TCP
        {
            get
            {
                if (_lisCampos.ContainsKey("TCP"))
                {
                    return Convert.ToString(_lisCampos["TCP"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("TCP"))
                {
                    // Unlike the other setters, the TCP setter does not call _Exportar_Null.
                    _lisCampos["TCP"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Indica la ruta de la foto de la Marca en su tabla de bade de datos (mediante la variable _Foto).
        /// El campo es de tipo memo.
        /// </summary>
        public string _Foto
        {
            get
            {
                if (_lisCampos.ContainsKey("FOTO"))
                {
                    return _lisCampos["FOTO"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("FOTO"))
                {
                    _lisCampos["FOTO"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica el nombre de la font utilizada para mostrar la información de los artículos de la Marca en el POS.
        /// </summary>
        public string _FontTpv
        {
            get
            {
                if (_lisCampos.ContainsKey("FONTTPV"))
                {
                    return _lisCampos["FONTTPV"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("FONTTPV"))
                {
                    _lisCampos["FONTTPV"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica el código del color de fondo para mostrar los artículos de la Marca en el POS.
        /// </summary>
        public int _BackColor
        {
            get
            {
                if (_lisCampos.ContainsKey("BACKCOLOR"))
                {
                    return Convert.ToInt32(_lisCampos["BACKCOLOR"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("BACKCOLOR"))
                {
                    _lisCampos["BACKCOLOR"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica el código del color de lletra para mostrar los artículos de la Marca en el POS.
        /// </summary>
        public int _ForeColor
        {
            get
            {
                if (_lisCampos.ContainsKey("FORECOLOR"))
                {
                    return Convert.ToInt32(_lisCampos["FORECOLOR"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("FORECOLOR"))
                {
                    _lisCampos["FORECOLOR"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica si la Marca se debe mostrar en el POS.
        /// </summary>
        public bool _VerTPV
        {
            get
            {
                if (_lisCampos.ContainsKey("VERTPV"))
                {
                    return Convert.ToBoolean(_lisCampos["VERTPV"]._NewVal);
                }
                return false;
            }
            set
            {
                if (_lisCampos.ContainsKey("VERTPV"))
                {
                    // _Exportar_Null runs here even when VERTPV is missing from the field list.
                    _lisCampos["VERTPV"]._NewVal = value;
                }
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Constructor por defecto de la clase.
        /// </summary>
        public Marca() : this(null, new MarcaDA())
        {

        }

        public Marca(string tcCodigo) : this(tcCodigo, new MarcaDA())
        {

        }

        public Marca(IMarcaDA marcaDA) : this(null, marcaDA)
        {

        }

        public Marca(string tcCodigo, IMarcaDA marcaDA) : base(false, marcaDA)
        {
            // A null data-access object is replaced with a new MarcaDA, so _marcaDA is never null
            // after construction.
            _marcaDA = marcaDA ?? new MarcaDA();
            _CargaPropiedades();
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Marcas";
            _TituloMantenimiento = "Mantenimiento de marcas";
            _Pantalla = "MARCAS";
            _FormManteBaseType = typeof(Forms.frmMarcas);
        }


        /// <summary>
        /// Método que se utiliza para guardar los datos de la clase
        /// </summary>
        public override bool _Save()
        {
            bool lbRetorno = true;
            //guardo la variable en local. ya que despues del save cuando compruebo que hubiera algun cambio sale false como siempre para estas comprobaciones
            bool lbCambiosTarifas = _HayCambiosTarifas;

            lbRetorno = base._Save();

            // Unlike Subfamilia, the recalculation runs when the rates changed even if base._Save
            // returned false.
            if (lbCambiosTarifas)
            {
                _RecalculaTarifas();
            }

            return lbRetorno;
        }

        /// <summary>
        /// Método privado que nos recalcula las tarifas.
        /// </summary>
        private void _RecalculaTarifas()
        {            
            // The brand code goes in the third position, and family and subfamily are left empty.
            // This is the same routine that Subfamilia calls with the family and subfamily codes.
            object[] parParametros = new object[] {"", "", _Codigo, false};
            NETVFP._Ejecutar_Funcion_VFP("CALCULAR_PVP_TCP_MANTE_NET", parParametros, false);
        }

        /// <summary>
        /// Método que se utiliza para borrar los datos de la clase
        /// </summary>
        public override bool _Delete()
        {
            bool lbOk = true;
            List<string> laTablas = new List<string>();

            laTablas.Clear();
            // All of these tables are checked against the MARCA column in GESTION with a single
            // query. Any match blocks the deletion.
            laTablas.Add("ARTICULO");
            laTablas.Add("DESCUEN");
            laTablas.Add("TCPS");
            laTablas.Add("LIN_DESC");
            laTablas.Add("DESC_PRO");

            lbOk = lbOk && !_Existen_Registros("GESTION", laTablas, "MARCA");
            //Si genera errores, manda el mensaje
            if (lbOk)
            {
                //delete tabla principal
                if (base._Delete())
                {
                    return (true);
                }
                return (false);
            }

            _Error_Message = "Este código de marca está siendo utilizado por el programa. No se puede borrar el código de marca.";
            return (lbOk);
        }
    }
}
