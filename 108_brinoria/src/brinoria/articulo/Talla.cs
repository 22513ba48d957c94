/*
 * Maintains sizes in table TALLAS of COMUNES through a data-access object that can be injected,
 * exposes the ORDEN column, and refuses deletion while a size is used by articles or size groups.
 */
using System;

using ewglobal = brinoria.@global.EW_GLOBAL;
using diccionarios = brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.Forms;

namespace brinoria.articulo
{
    /// <summary>
    /// Tallas (25-01-2006 17:00:18).
    /// </summary>
    public class Talla : ewMante
    {
        private ITallaDA _tallaDA;

        public int _Orden
        {
            get { if (!_lisCampos.ContainsKey("ORDEN")) return 0; else return Convert.ToInt32(_lisCampos["ORDEN"]._NewVal); }
            // After the new order is stored, _Exportar_Null is called. If ORDEN is not among the
            // fields, the value is dropped and the getter returns 0.
            set { if (_lisCampos.ContainsKey("ORDEN")) { _lisCampos["ORDEN"]._NewVal = value; ; _Exportar_Null(); } }
        }

        public Talla() : this(null, new TallaDA()) { }
        public Talla(string tcCodigo) : this(tcCodigo, new TallaDA()) { }
        public Talla(ITallaDA tallaDA) : this(null, tallaDA) { }
        /// <summary>
        /// A null data-access object is replaced only for this class's own checks; properties are
        /// set first, and the code is assigned only if it is non-empty.
        /// </summary>
        public Talla(string tcCodigo, ITallaDA tallaDA) : base(false, tallaDA)
        {
            _tallaDA = tallaDA ?? new TallaDA();
            _CargaPropiedades();            

            if (!string.IsNullOrEmpty(tcCodigo))
                _Codigo = tcCodigo;
        }

        public override bool _Delete()
        {
            // The checks run in order: article use first, then size groups only if that passed, so
            // _Error_Message holds the first reason found. The base delete runs only when both
            // checks pass.
            bool lRes = true;
            if (_tallaDA.EstaAsignadaAArticulos(this._Codigo))
            {
                lRes = false;
                _Error_Message = "Este código de talla está asignada a artículos. No se puede borrar la talla.";
            }
            if (lRes && _tallaDA.EstaAsignadaAGruposTallas(this._Codigo))
            {
                lRes = false;
                _Error_Message = "Este código de talla está asignada a algun grupo de tallas. No se puede borrar la talla.";
            }

            if (lRes)
                lRes = base._Delete();

            return lRes;
        }

        /// <summary>
        /// Asigna las propiedades de la clase.
        /// (03-04-2006 17:15:43)
        /// </summary>
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "TALLAS";
            _TituloMantenimiento = "Mantenimiento de tallas";
            _TituloCabecera = "Tallas";
            _TituloMenu = "Talla";
            _Pantalla = "TALLAS";
            _FormManteBaseType = typeof(frmTallas);
        }
    }
}
