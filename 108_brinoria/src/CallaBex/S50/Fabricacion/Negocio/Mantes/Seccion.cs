/*
 * Maintains section records in the GESTION SECCIONES table, keyed by Codigo and edited through
 * FormSeccion; unlike the other records here, neither constructor calls base._Load.
 */
using System;
using brinoria.formul;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.db;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    public class Seccion : ewMante
    {
        public bool _EnUso = false;

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Leading spaces are removed but trailing ones are kept, so "  S1 " becomes "S1 ";
                // null passes through unchanged.
                if (value != null) value = value.TrimStart();
                base._Codigo = value;
            }
        }

        public Seccion()
        {
            this._CargaPropiedades();//Privada                
        }

        public Seccion(string tcCodigo)
        {
            this._CargaPropiedades();//Privada            
            // Set after _CargaPropiedades, which resets the code to empty.
            this._Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "GESTION";
            _Tabla = "SECCIONES";
            _TituloCabecera = "Secciones";
            _TituloMantenimiento = "Mantenimiento de secciones";
            _Pantalla = "SECCIONES";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(FormSeccion);
        }
    }
    
}
