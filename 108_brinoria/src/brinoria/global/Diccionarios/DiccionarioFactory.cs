/*
 * Hands out one shared instance per dictionary kind, kept in static fields for the whole process.
 * Most getters build their dictionary on the first call and return that same object on every later
 * call. The ConfigERP getter also reads the current "wc_empresa" variable, builds a table
 * dictionary through DiccionarioTablaFactory and loads it at once. The CfgFact dictionary is never
 * built here: it stays null until SetDiccionarioCfgFact supplies one. The setters let callers put
 * their own instance in place before or after the getters run.
 */
using System;
using brinoria.interficies.Diccionario;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioFactory
    {
        /// <summary>
        /// Each field stays null until its getter or setter first runs; after that every caller in
        /// the process shares the same object.
        /// </summary>
        private static IDiccionarioGlobal _oDiccionarioGlobal;
        private static IDiccionarioMascaras _oDiccionarioMascaras;
        private static IDiccionarioLenCampos _oDiccionarioLenCampos;
        private static IDiccionarioTabla _oDiccionarioConfigERP;
        private static IDiccionarioCuentasPrevisiones _oDiccionarioCuentasPrevisiones;
        private static IDiccionarioTabla _oDiccionarioCfgFact;
        private static IDicccionarioFormsTorbetro _oDiccionarioFormsTorbetro;
        private static IDiccionarioAppearence _oDiccionarioAppearence;

        public static IDiccionarioMascaras GetDiccionarioMascaras()
        {
            // Lazy creation: only the first call constructs, so any state a caller loads into the
            // dictionary is seen by all later callers.
            if (_oDiccionarioMascaras == null)
            {
                _oDiccionarioMascaras = new DiccionarioMascaras();
            }
            return _oDiccionarioMascaras;
        }

        public static IDiccionarioGlobal GetDiccionarioGlobal()
        {
            if (_oDiccionarioGlobal == null)
            {
                _oDiccionarioGlobal = new DiccionarioGlobal();
            }
            return _oDiccionarioGlobal;
        }

        public static IDiccionarioLenCampos GetDiccionarioLenCampos()
        {
            if (_oDiccionarioLenCampos == null)
            {
                _oDiccionarioLenCampos = new DiccionarioLenCampos();
            }
            return _oDiccionarioLenCampos;
        }

        public static IDicccionarioFormsTorbetro GetDicccionarioFormsTorbetro()
        {
            if (null == _oDiccionarioFormsTorbetro)
            {
                _oDiccionarioFormsTorbetro = new DiccionarioFormsTorbetro();
            }
            return _oDiccionarioFormsTorbetro;
        }

        public static IDiccionarioAppearence GetDiccionarioAppearence()
        {
            if (null == _oDiccionarioAppearence)
            {
                _oDiccionarioAppearence = new DiccionarioAppearence();
            }
            return _oDiccionarioAppearence;
        }

        public static IDiccionarioTabla GetDiccionrarioConfigERP()
        {
            if (_oDiccionarioConfigERP == null)
            {
                // The company is read only when the instance is first built, so later company
                // changes keep the cached ConfigERP data until it is replaced.
                var lc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _oDiccionarioConfigERP = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.ConfigERP, lc_empresa);
                _oDiccionarioConfigERP.LoadData();
            }
            return _oDiccionarioConfigERP;
        }

        public static IDiccionarioCuentasPrevisiones GetDiccionarioCuentasPrevisiones()
        {
            if (_oDiccionarioCuentasPrevisiones == null)
            {
                _oDiccionarioCuentasPrevisiones = new DiccionarioCuentasPrevisiones();
            }
            return _oDiccionarioCuentasPrevisiones;
        }

        public static void SetDiccionarioConfirERP(IDiccionarioTabla diccionarioTabla)
        {
            // Replaces the cached instance; passing null makes the next GetDiccionrarioConfigERP
            // call rebuild and reload it for the company current at that moment.
            _oDiccionarioConfigERP = diccionarioTabla;
        }

        public static IDiccionarioTabla GetDiccionarioCfgFact()
        {
            // Returns null until SetDiccionarioCfgFact has been called.
            return _oDiccionarioCfgFact;
        }

        public static void SetDiccionarioCfgFact(IDiccionarioTabla diccionarioTabla)
        {
            _oDiccionarioCfgFact = diccionarioTabla;
        }
    }
}
