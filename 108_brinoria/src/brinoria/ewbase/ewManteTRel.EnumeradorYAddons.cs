using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.ewbase
{
    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>, System.Collections.IEnumerable
        where _LinTRel : ILinTRel
        where _ClaveTRel : IClaves
    {
        protected void _addCheckBoxCol(ref ewgrid toGrig, string tcName, string tcText, DataGridViewAutoSizeColumnMode tcAutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells)
        {
            // The column is disposed when the using block ends, even though the grid still holds
            // it after Add.
            using (var column = new ewDataGridViewCheckBoxColumn())
            {
                column.Name = tcName;
                column.HeaderText = tcText;
                column.DataPropertyName = tcName;
                // Values are typed as string, not bool, so the bound property must hold a string
                // value.
                column.ValueType = typeof(string);
                column.AutoSizeMode = tcAutoSizeMode;
                column.Width = 60;
                toGrig.Columns.Add(column);
            }
        }

        /// <summary>
        /// Obtenemos las propiedades que NO se muestran en el Grid siempre y cuando
        /// haya valor en las propiedades
        /// A su vez, y desde aquí obtenemos los propiedades de los Addons
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> _GetPropiedades(BindingList<_LinTRel> items)
        {
            Dictionary<string, object> toReturn = new Dictionary<string, object>();
            // The dictionary is new, so this check is always true.
            if (!toReturn.ContainsKey("_Items"))
            {
                var propItems = GetPropiedadesItems(items);
                if (propItems != null && propItems.Count > 0)
                {
                    // GetPropiedadesItems runs a second time here, so addon _GetPropiedades hooks
                    // are called twice per line. The "_Items" key is only set when at least one
                    // line produced properties.
                    toReturn.Add("_Items", GetPropiedadesItems(items));
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Obtenemos los propiedades de los objetos internos (Items)
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetPropiedadesItems(BindingList<_LinTRel> items)
        {
            // _oArticulo is left out of each line's property dictionary.
            List<string> excludedProperties = new List<string> { "_oArticulo" };
            Dictionary<string, object> dRet;
            List<Dictionary<string, object>> lstRet = new List<Dictionary<string, object>>();
            foreach (var item in items)
            {
                dRet = FUNCTIONS._GetPropiedades(item, excludedProperties, _ewMantePrincipal);
                if (_Addons.Count > 0) //ADDON
                {
                    Dictionary<string, object> dAddon = new Dictionary<string, object>();
                    _ExtensionManteTRel<_LinTRel, _ClaveTRel> addon = null;
                    foreach (KeyValuePair<string, object> keyValue in _Addons)
                    {
                        try
                        {
                            addon = ((_ExtensionManteTRel<_LinTRel, _ClaveTRel>)keyValue.Value);
                            if (addon != null)
                            {
                                // Every addon gets the whole items list, not the current item, so
                                // each line's "_Addons" entry holds the same per-list data. An
                                // addon of another type fails the cast and is skipped by the empty
                                // catch.
                                dAddon.Add(keyValue.Key, addon._GetPropiedades(items));
                            }
                        }
                        catch (Exception) { }
                    }

                    if (dAddon?.Count > 0)
                    {
                        // The entry is added only when at least one addon produced data, so lines
                        // without addon data have no "_Addons" key.
                        dRet.Add("_Addons", dAddon);

                    }
                }

                // Lines whose property dictionary is empty are dropped, so the result can be
                // shorter than items.
                if (dRet?.Count > 0)
                {
                    lstRet.Add(dRet);
                }
            }
            return lstRet;
        }

        //GENERICO
        #region IEnumerator genérico
        public System.Collections.Generic.IEnumerator<ILinTRel> GetEnumerator()
        {
            //devuelve 1 a 1 el array valores mediante yield return
            foreach (_LinTRel vItem in _Items)
            {
                ILinTRel vpDoc = vItem;
                // A null item ends the enumeration, so no later items are returned.
                if (vpDoc == null) break;
                yield return vpDoc;
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
        #endregion

        //ADDONS
        #region ADDONS
        public Dictionary<string, object> _Addons
        {
            get { return this.addons; }
            set { this.addons = value; }
        }

        protected internal void _Addons_Cargar()
        {
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensiones<_LinTRel, _ClaveTRel>(this);
        }

        /// <summary>
        /// Addons are called through dynamic, so a missing _Load, GetSelect or GetJoin member
        /// throws here. Unlike delete, there is no catch.
        /// </summary>
        protected internal bool _Addons_Load(TipoExecute teBeforeAfter, ref string camposSelect, ref string sentenciaFrom, string sentenciaWhere = "", string sentciaOrderBy = "")
        {
            bool vbRetVal = true;
            dynamic oAddon;
            // Both out strings are cleared before any addon runs, so the caller never keeps
            // earlier text. With no addons they stay empty.
            camposSelect = "";
            sentenciaFrom = "";
            if (_Addons.Count <= 0)
            {
                return true;
            }
            foreach (KeyValuePair<string, object> keyValue in _Addons)
            {
                oAddon = keyValue.Value;
                //----Before
                oAddon._eBeforeAfter = teBeforeAfter;
                oAddon._Load();

                // Each addon's select and join text is appended in dictionary order with no
                // separator added, so each addon must supply its own leading comma or spacing.
                camposSelect += ((string)oAddon.GetSelect());
                sentenciaFrom += ((string)oAddon.GetJoin(tabla));
            }
            return vbRetVal;
        }

        protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
        {
            bool vbRetVal = true;
            dynamic oAddon;
            if (_Addons.Count <= 0)
            {
                return true;
            }
            foreach (KeyValuePair<string, object> keyValue in _Addons)
            {
                oAddon = keyValue.Value;
                //----Before
                oAddon._eBeforeAfter = teBeforeAfter;
                // Every addon's _Save runs; a false from any addon makes the result false.
                vbRetVal = (bool)oAddon._Save() && vbRetVal;
            }
            return vbRetVal;
        }

        /// <summary>
        /// Ejecuta el Addon que controla el traspaso al siguiente ejercicio.
        /// </summary>
        /// <param name="teBeforeAfter">Momento de ejecución del traspaso (PreAdd, PostAdd)</param>
        /// <param name="tcEjerAct">Ejercicio actual del que partimos</param>
        /// <param name="tcNextEjer">Ejercicio siguiente a copiar</param>
        /// <returns></returns>
        protected internal bool _AddonsTraspasarSiguienteEjercicio(TipoExecute teBeforeAfter, string tcEjerAct, string tcNextEjer)
        {
            bool vbRetVal = false;
            dynamic oAddon;
            if (_Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> keyValue in _Addons)
                {
                    try
                    {
                        oAddon = keyValue.Value;
                        //----Before
                        oAddon._eBeforeAfter = teBeforeAfter;
                        // The first addon whose carry-over returns true ends the loop with true,
                        // so later addons never run. A throwing addon is logged and reported, and
                        // the loop moves on to the next addon.
                        if (oAddon._TraspasarSiguienteEjercicio(teBeforeAfter, tcEjerAct, tcNextEjer)) //Si ha ido bien cortamos (Return true), de lo contrario nos quedamos en el siguiente Addon
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        this._dataAccess.Registrar_Error(ex);
                        this._Addons_Messagebox(keyValue.Key, "_AddonsTraspasarSiguienteEjercicio", ex.Message);
                    }
                }
            }
            // Reached only when there are no addons or none returned true, so the result is false.
            return vbRetVal; // Si llegados aquí no hemos seteado con TRUE, devolvemos FALSE.
        }

        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            bool vbRetVal = true;
            dynamic oAddon;

            if (_Addons.Count <= 0)
            {
                return true;
            }

            foreach (KeyValuePair<string, object> keyValue in _Addons)
            {
                try
                {
                    oAddon = keyValue.Value;
                    oAddon._eBeforeAfter = teBeforeAfter;
                    // As in save, a false from any addon's _Delete makes the result false. An addon
                    // that throws shows a message, keeps the earlier result and does not stop the loop.
                    vbRetVal = (bool)oAddon._Delete() && vbRetVal;
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(keyValue.Key, "Delete", ex.Message);
                }
            }

            return vbRetVal;
        }
        #endregion
    }
}
