using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase base o template para la definición de los Filtros y Opciones que se mostrarán en el recuperador de un listado/proceso
    /// </summary>
    public abstract class FiltrosOpcionesBase : IFiltrosOpciones
    {
        private IModulo _oAddon;
        /// <summary>
        /// Lista donde se contendrán los filtros a mostrar en el recuperador del listado o proceso
        /// </summary>
        protected List<IEwFiltro> _oFiltros;
        /// <summary>
        /// Lista donde se contendrán las opciones a mostrar en el recuperador del listado o proceso
        /// </summary>
        protected List<IEwOpcion> _oOpciones;
        /// <summary>
        /// Mensaje con el descriptivo del error existente en la validación de los datos indicados en los Filtros / Opciones
        /// </summary>
        protected string _cErrorMessage;

        /// <summary>
        /// Propiedad que almacena el módulo donde pertence el listado o proceso que tiene este recuperador
        /// </summary>
        public IModulo _Modulo { get => _oAddon; set => _oAddon = value; }

        /// <summary>
        /// Devuelve los mensajes de Errores que suceden en la validación de los datos indicados en los Filtros / Opciones
        /// </summary>
        public string _ErrorMessage => _cErrorMessage;

        /// <summary>
        /// Devuelve la lista de Filtros a mostrar. Automaticamente se crea la lista al hacer una consulta a este valor
        /// </summary>
        public virtual List<IEwFiltro> _Filtros => _oFiltros ?? (_oFiltros = new List<IEwFiltro>());
        
        /// <summary>
        /// Devuelve la lista de opciones a mostrar. Automaticamente se crea la lista al hacer una consulta a este valor
        /// </summary>
        public virtual List<IEwOpcion> _Opciones => _oOpciones ?? (_oOpciones = new List<IEwOpcion>());

        /// <summary>
        /// Este evento se ejecutará cuando el recuperador llame a la etapa de "Aceptar" (Posibilidad de mostrar mensaje de confirmación o salir del recuperador con los datos)
        /// </summary>
        /// <param name="toFiltrosVisuals">Diccionario con Filtros visuales</param>
        /// <param name="toOpcionesVisuals">Diccionario con Opciones visuales</param>
        /// <returns></returns>
        public virtual bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            // By default accepting always succeeds. Subclasses override this to validate and fill
            // _cErrorMessage.
            return true;
        }

        /// <summary>
        /// Este evento se ejecutará cuando el recuperador llame a la etapa de "Cancelar"
        /// </summary>
        /// <param name="toFiltrosVisuals">Diccionario con Filtros visuales</param>
        /// <param name="toOpcionesVisuals">Diccionario con Opciones visuales</param>
        /// <returns></returns>
        public virtual bool _Cancelar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            return true;
        }

        /// <summary>
        /// Obtener si los checkboxes informados están activados o no
        /// indicados para saber si un checkbox está o no activado
        /// </summary>
        /// <param name="loControlNames"></param>
        /// <param name="tlChecked"></param>
        /// <param name="toOpcionesVisuals"></param>
        /// <returns></returns>
        protected List<Mensaje> _CheckErrorsCheckBox(List<string> loControlNames, bool tlChecked, Dictionary<string, object> toOpcionesVisuals = null)
        {
            // Adds one error, with the checkbox text, for each named checkbox whose Checked state
            // equals tlChecked. Names that are missing or are not checkboxes are skipped.
            brinoria.objetos.ewcheckbox loCheckBox;
            List<Mensaje> loListaErrores = new List<Mensaje>();
            if (toOpcionesVisuals == null)
            {
                // Without visual options there is nothing to check, so an empty list is returned,
                // never null.
                return loListaErrores;
            }
            foreach (string loNombreControl in loControlNames)
            {
                if (toOpcionesVisuals.ContainsKey(loNombreControl) && toOpcionesVisuals[loNombreControl] is brinoria.objetos.ewcheckbox)
                {
                    loCheckBox = (brinoria.objetos.ewcheckbox)toOpcionesVisuals[loNombreControl];
                    if (loCheckBox.Checked == tlChecked)
                    {
                        loListaErrores.Add(new Mensaje { _Descripcion = string.Format("{0}", loCheckBox.Text), _Tipo = enumerations.TipoMensaje.Error });
                    }
                }
            }
            return loListaErrores;
        }

        /// <summary>
        /// Activar proceso de limpiado de Memoria
        /// </summary>
        public virtual void Dispose()
        {
            // The lists are cleared before the references are dropped, so any other holder of the
            // same list also sees it emptied.
            if (_oFiltros != null)
            {
                _oFiltros.Clear();
            }
            if (_oOpciones != null)
            {
                _oOpciones.Clear();
            }
            _oAddon = null;
            _oOpciones = null;
            _oFiltros = null;
        }
    }
}
