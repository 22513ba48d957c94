/*
 * Maintenance record for table baselegal in the RGPD database keyed by Codigo, edited through
 * frmbaselegal; both constructors run Inicializar, and the string one then sets the code and loads
 * that record.
 */
using System;
using brinoria.ewbase;

namespace gardenix.rgpd.Negocio.Mantes
{
    public class baselegal : ewMante
    {
        public bool _EnUso = false;

        /// <summary>
        /// Reads and writes OBSERVA only when _lisCampos has it; otherwise returns empty and
        /// ignores assignments.
        /// </summary>
        public string _Observa 
        { 
            get 
            {
                if (_lisCampos.ContainsKey("OBSERVA"))
                    return Convert.ToString(_lisCampos["OBSERVA"]._NewVal);
                else
                    return string.Empty;
            } 
            set 
            { 
                if (_lisCampos.ContainsKey("OBSERVA"))
                    _lisCampos["OBSERVA"]._NewVal = value; 
            } 
        }
    


        public baselegal() 
        { 
            Inicializar(); 
        }

        /// <summary>
        /// Inicializar clears _Codigo, so the code is assigned only after it and just before _Load.
        /// </summary>
        public baselegal(string tcCodigo)
        {
            Inicializar();

            _Codigo = tcCodigo;
            _Load();
        }

        void Inicializar()
        {
            _Clave = "Codigo";

            _DataBase = "RGPD";
            _Tabla = "baselegal";
            _TituloMantenimiento = "Mantenimiento de base legal";
            _Pantalla = "rgpdbaselegal";
            _FormManteBaseType = typeof(Visual.Forms.frmbaselegal);

            _Codigo = string.Empty;
        }
    }
}
