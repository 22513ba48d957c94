/*
 * Caches the maximum widths of standard database fields, keyed by the KeyDiccionarioLenCampos
 * enum. LoadData asks the data-access object from the DiccionarioDA base to preload schemas, then
 * clears the cache and stores the width of each database, table and column triple it reads. One
 * value is derived from another rather than read. Lookups do not load anything, so LoadData must
 * run first; otherwise every key is reported as missing. Outside executable mode every lookup
 * returns 0.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies.Diccionario;

namespace brinoria.global.Diccionarios
{
    public sealed class DiccionarioLenCampos : DiccionarioDA<KeyDiccionarioLenCampos, int>, IDiccionarioLenCampos
    {
        /// <summary>
        /// Every lookup in executable mode clears EW_GLOBAL._lHuboError and _cMensajeError, even
        /// when it succeeds. A global error flag set by earlier code is therefore lost after any
        /// width lookup.
        /// </summary>
        protected override int Internal_GetValue(KeyDiccionarioLenCampos key)
        {
            // Returns 0 before resetting the global error state and before checking the cache.
            if (!EW_GLOBAL._EsEjecutable)
            {
                return 0;
            }
            EW_GLOBAL._lHuboError = false;
            EW_GLOBAL._cMensajeError = "";

            int user;
            // Reads the underlying dictionary directly, so a missing key is handled here. The
            // result is -1, so callers that use it as a length must check for it. The message
            // names the enum member through Enum.GetName.
            if (!_oDiccionario.TryGetValue(key, out user))
            {
                user = -1;
                // Sets this instance's HuboError, not the global flag that was just cleared.
                HuboError = true;
                MensajeError = "Error en la obtención de la variable " + Enum.GetName(typeof(KeyDiccionarioLenCampos),key) +"\n\nNo se ha encontrado esta variable en EW_GLOBAL." + "_LenCampos ";
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                {
                    MessageBox.Show(this.MensajeError, "Mensaje de DiccionarioLenCampos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return user;
        }

        /// <summary>
        /// Returns true after a full load, or false if any width query throws. On failure
        /// MensajeError is set and OnError is raised, but HuboError is not changed.
        /// </summary>
        public bool LoadData()
        {
            bool ret = true;
            try
            {
                // Schemas are preloaded before Clear, so a failure at this step leaves the
                // previous widths in place.
                _diccionarioDA.PreloadSchemas();
                Clear();

                // Each value is the width SQLAnchuraCampo reports for the named database, table
                // and column.
                SetValue(KeyDiccionarioLenCampos.wn_familia, _diccionarioDA.SQLAnchuraCampo("gestion", "familias", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_marcas, _diccionarioDA.SQLAnchuraCampo("gestion", "marcas", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_tarifas, _diccionarioDA.SQLAnchuraCampo("gestion", "tarifas", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_subfamilia, _diccionarioDA.SQLAnchuraCampo("gestion", "subfam", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_ruta, _diccionarioDA.SQLAnchuraCampo("gestion", "rutas", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_vendedor, _diccionarioDA.SQLAnchuraCampo("gestion", "vendedor", "codigo"));
                // wn_familias reads the same familias.codigo column as wn_familia, so after a load
                // both always hold the same width.
                SetValue(KeyDiccionarioLenCampos.wn_familias, _diccionarioDA.SQLAnchuraCampo("gestion", "familias", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_articulo, _diccionarioDA.SQLAnchuraCampo("gestion", "articulo", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_digitos, _diccionarioDA.SQLAnchuraCampo("gestion", "cuentas", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_obra, _diccionarioDA.SQLAnchuraCampo("comunes", "obra", "codigo"));
                // wn_serie comes from the serie column of compras in the comunes database, not
                // from a codigo column.
                SetValue(KeyDiccionarioLenCampos.wn_serie, _diccionarioDA.SQLAnchuraCampo("comunes", "compras", "serie"));
                SetValue(KeyDiccionarioLenCampos.wn_barras, _diccionarioDA.SQLAnchuraCampo("gestion", "barras", "barras"));
                SetValue(KeyDiccionarioLenCampos.wn_talla, _diccionarioDA.SQLAnchuraCampo("comunes", "tallas", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_color, _diccionarioDA.SQLAnchuraCampo("comunes", "colores", "codigo"));

                SetValue(KeyDiccionarioLenCampos.wn_gruptall, _diccionarioDA.SQLAnchuraCampo("comunes", "gruptall", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_grupcolo, _diccionarioDA.SQLAnchuraCampo("comunes", "grupcolo", "codigo"));

                SetValue(KeyDiccionarioLenCampos.wn_notas, _diccionarioDA.SQLAnchuraCampo("gestion", "defpres", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_nombrecliente, _diccionarioDA.SQLAnchuraCampo("gestion", "clientes", "nombre"));
                SetValue(KeyDiccionarioLenCampos.wn_nombreproveed, _diccionarioDA.SQLAnchuraCampo("gestion", "proveed", "nombre"));

                // The width of secundar.codigo is read once and used for two entries.
                int ln_secundar = _diccionarioDA.SQLAnchuraCampo("gestion", "secundar", "codigo");

                SetValue(KeyDiccionarioLenCampos.wn_secundarias, ln_secundar);
                // The full analytic length is twice the secondary code width plus one: a width of
                // 3 gives 3 * 2 + 1 = 7.
                SetValue(KeyDiccionarioLenCampos.wn_analiticocompleto, ln_secundar * 2 + 1);
                SetValue(KeyDiccionarioLenCampos.wn_tecnico, _diccionarioDA.SQLAnchuraCampo("comunes", "tecnicos", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_actividad, _diccionarioDA.SQLAnchuraCampo("gestion", "activi", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_almacen, _diccionarioDA.SQLAnchuraCampo("gestion", "almacen", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_zona, _diccionarioDA.SQLAnchuraCampo("comunes", "zonas", "zona"));
                SetValue(KeyDiccionarioLenCampos.wn_fpag, _diccionarioDA.SQLAnchuraCampo("gestion", "fpag", "codigo"));
                SetValue(KeyDiccionarioLenCampos.wn_nombrearticulo, _diccionarioDA.SQLAnchuraCampo("gestion", "articulo", "nombre"));
                SetValue(KeyDiccionarioLenCampos.wn_nombrefamilia, _diccionarioDA.SQLAnchuraCampo("gestion", "familias", "nombre"));
                SetValue(KeyDiccionarioLenCampos.wn_nombreidiart, _diccionarioDA.SQLAnchuraCampo("gestion", "idi_art", "definicion"));
                SetValue(KeyDiccionarioLenCampos.wn_nombremarca, _diccionarioDA.SQLAnchuraCampo("gestion", "marcas", "nombre"));
                SetValue(KeyDiccionarioLenCampos.wn_nombresubfam, _diccionarioDA.SQLAnchuraCampo("gestion", "subfam", "nombre"));
                
                // These widths come from non-code columns: factura in c_albcom, cif in clientes,
                // and codigo in lineas.
                SetValue(KeyDiccionarioLenCampos.wn_factcompra, _diccionarioDA.SQLAnchuraCampo("gestion", "c_albcom", "factura"));
                SetValue(KeyDiccionarioLenCampos.wn_cif, _diccionarioDA.SQLAnchuraCampo("gestion", "clientes", "cif"));
                SetValue(KeyDiccionarioLenCampos.wn_lindesc, _diccionarioDA.SQLAnchuraCampo("gestion", "lineas", "codigo"));

                // Set only after every query has succeeded. After a failure, the keys stored
                // before the error stay readable, and the rest report as missing.
                _dataLoaded = true;
                ret = true;
            }
            catch (Exception ex)
            {
                // Entries stored before the exception stay in the cache. Because the data is not
                // reloaded on lookup, later lookups of the keys not yet stored fail until LoadData
                // succeeds.
                MensajeError = "Error en la carga de los diccionarios de anchuras de campos estándar.\n\n" + ex.Message.Trim();
                OnError(new ErrorEventArgs(MensajeError));
                if (EW_GLOBAL._lMostrarMensajes)
                {
                    MessageBox.Show(MensajeError, "Mensaje de carga de diccionarios", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                ret = false;
            }
            return ret;
         }
    }
}
