/*
 * Holds per-group database descriptions. InfoGrupo combines a group code, its comunes InfoBd, and
 * dictionaries of ejercicio and addon InfoBd entries keyed by alias. Each InfoBd tracks one
 * database's names, type, update status and recorded ModifBd changes. The current ejercicio is
 * found through the _actual flag, read with _EjercicioActual and cleared with
 * _DesMarcarEjercicioActual.
 */
using static Instalador.Clases.DB;
using static Instalador.Clases.Functions;
using static Instalador.Clases.Params;
using System.Collections.Generic;
using System.Linq;

namespace Instalador.Clases
{
    public class InfoGrupo
    {
        public InfoGrupo() {}

        public string _codigoGrupo = "";                          // Ejemplo cd1   
        public InfoBd _ComunesInfo = new InfoBd();                // Ejemplo cd1_2023
        public Dictionary<string, InfoBd> _dicEjer = new Dictionary<string, InfoBd>();       // key: alias de la BD / Value: InfoBd
        public Dictionary<string, InfoBd> _dicAddons = new Dictionary<string, InfoBd>();     // key: alias de la BD / Value: InfoBd

        /// <summary>
        /// Returns the first ejercicio flagged _actual in dictionary enumeration order, or null
        /// when none is flagged; nothing here limits the flag to one entry, and
        /// _DesMarcarEjercicioActual clears every flagged one.
        /// </summary>
        public InfoBd _EjercicioActual
        {
            get
            {
                return _dicEjer.Where(loEjer => loEjer.Value._actual).Select(loEjer => loEjer.Value).FirstOrDefault();
            }
        }

        public void _DesMarcarEjercicioActual()
        {
            foreach (InfoBd loEjer in _dicEjer.Values)
            {
                if (loEjer._actual)
                {
                    loEjer._actual = false;
                }
            }
        }

        /// <summary>
        /// Adds an addon once per key: an existing alias, compared with the dictionary's default
        /// ordinal, case-sensitive string comparison, is left unchanged even if the schema differs;
        /// a new InfoBd takes its database name from _Nom_Conex and is not marked as default
        /// ejercicio.
        /// </summary>
        public void _AddAddon(string lcAddon, _ModuloSchema loAddonSchema, string tcBdComunes = "")
        {
            if (_dicAddons == null)
            {
                _dicAddons = new Dictionary<string, InfoBd>();
            }

            if (_dicAddons.TryGetValue(lcAddon, out InfoBd loAddon))
            {
                return;
            }

            _dicAddons.Add(lcAddon, new InfoBd(lcAddon, loAddonSchema._Nom_Conex, TipoBd.Addon, false, tcBdComunes));
        }
    }

    public class InfoBd    // Equivale a un elemento XML <ele_bd> de la lista
    {
        public InfoBd() {}

        /// <summary>
        /// _actualizado and _error are set to false here, while _actual keeps its default false and
        /// _bdOrigen stays empty.
        /// </summary>
        public InfoBd(string tcAlias, string tcBd, TipoBd toTipo, bool tlEjerPredet = false, string tcBdComunes = "")
        {
            _alias = tcAlias;
            _bd = tcBd;
            _tipo = toTipo;
            _actualizado = false;
            _error = false;
            _ejerpredet = tlEjerPredet;
            _bdComunes = tcBdComunes;
        }

        public string _alias = "";                                                          // Ejemplo: cd1_2023_1
        public string _bd = "";                                                             // Ejemplo: cd1_2023
        public string _bdOrigen = "";                                                       // Ejemplo: cd1_2023_origen, cd1_comunes_origen
        public TipoBd _tipo;                                                                // Ejemplo: Comunes/Ejercicio/Guias/Proyectos/Addon
        public bool _actual;                                                                // Ejercicio actual del usuario
        public bool _actualizado;                                                           // True si ya ha sido actualizado
        public bool _error;                                                                 // True si ha ocurrido algún error al actualizar      
        public bool _ejerpredet;                                                            // Ejercicio predeterminado (velneg.txt)
        public List<ModifBd> _listModif = new List<ModifBd>();                               
        public List<Tabla> _listTablasCambios = new List<Tabla>();
        public string _bdComunes = string.Empty;        

        /// <summary>
        /// Appends without checking for duplicates, so the same table and change can be recorded
        /// more than once.
        /// </summary>
        public void _AddModif(string tcTabla, TipoModifBd eTipo, string tcValor)
        {
            _listModif.Add(new ModifBd(tcTabla, eTipo, tcValor));
        }
    }

    public class ModifBd
    {
        public ModifBd(string tcTabla, TipoModifBd eTipo, string tcValor)
        {
            _tabla = tcTabla;
            _tipo = eTipo;
            _valor = tcValor;
        }

        public string _tabla = "";
        public TipoModifBd _tipo;
        public string _valor;
    }
}
