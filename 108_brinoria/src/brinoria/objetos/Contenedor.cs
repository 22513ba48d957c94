/*
 * A titled, bordered desktop widget with no content of its own. Every lifecycle hook returns true
 * without doing anything. _Saving returns a new empty dictionary, so nothing extra is persisted
 * for it.
 */
using brinoria.functions;
using brinoria.objetos.Widgets;
using System.Collections.Generic;
using System.Dynamic;

namespace brinoria.objetos
{
    [System.ComponentModel.TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class Contenedor : UserControlIWidgetTitulo, interficies.IElemento, interficies.IElementoContorno, interficies.IElementoTitulo
    {
        #region Métodos
        public Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> _dictPersonalizado = new Dictionary<string, string>();
            return _dictPersonalizado;
        }
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            return true;
        }
        public bool _Deleting()
        {
            return true;
        }
        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }
        #endregion

        public bool _OnShow()
        {
            return true;
        }

        public bool _OnRefresh()
        {
            return true;
        }

        /// <summary>
        /// No setup beyond the base class constructor.
        /// </summary>
        public Contenedor()
        {
        }
    }
}
