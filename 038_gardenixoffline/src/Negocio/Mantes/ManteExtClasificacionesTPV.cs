/*
 * Adds offline-mode handling to the TPV article-classification maintenance. When the TPV module is
 * enabled, an edit load records which article codes were linked to the classification. A later
 * save compares that snapshot with the final list and calls InsertDeleteNet once for each article
 * link that was removed. Deleting a classification does the same control-table bookkeeping as the
 * sibling maintenances, keyed by code alone. The snapshot in listaArticulos is the state shared
 * between _Load and _Save, so a save finds removals only if a qualifying load ran earlier on the
 * same instance.
 */
using gardenix.offline.DataAccess;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.tpv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtClasificacionesTPV : ManteExtGenerico
    {
        private ClasificacionArticulos oClasificacion;

        #region PROPIEDADES
        /// <summary>
        /// Set once from the TPV module flag at construction; only the load path reads it, while
        /// save and delete do not.
        /// </summary>
        private readonly bool bTPVExtra;
        private readonly string tablaExtendida = "CTRL_CLASI";
        private readonly int idTabrel = 267;

        /// <summary>
        /// Article codes present at load time. They are filled only when deletion control applies
        /// and are compared with the final list on save.
        /// </summary>
        BindingList<String> listaArticulos = new BindingList<String>();
        /// <summary>
        /// After an edit load this refers to the mante's own article list rather than a copy.
        /// </summary>
        BindingList<brinoria.tpv.ClasificacionArticulos.ArticulosClasifica> articulos = new BindingList<brinoria.tpv.ClasificacionArticulos.ArticulosClasifica>();


        #endregion

        #region CONSTRUCTORES
        public ManteExtClasificacionesTPV(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtClasificacionesTPV(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            bTPVExtra = brinoria.global.EW_GLOBAL._ModuloActivo("TPV");
        }
        #endregion

        #region METODOS



        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && _eBeforeAfter == TipoExecute.After && bTPVExtra)
            {

                Dictionary<string, string> identificador = new Dictionary<string, string>() {  { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificador);
                // Only existing records being edited get a snapshot; new records have no earlier
                // links that could be removed.
                if(((brinoria.ewbase.ewMante)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    articulos.Clear();
                    articulos = ((ClasificacionArticulos)_Mante)._Articulos;
                    // In read-only mode, or when the control condition fails, no snapshot is taken
                    // and listaArticulos keeps whatever it held before.
                    if (!bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {


                        ControlBorradosOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, identificador);
                        // The codes are copied only if bControlBorrados is true after
                        // ControlBorradosOffline has run.
                        if (bControlBorrados)
                        {
                            // Cleared first, so reloading the same instance does not leave codes
                            // from an earlier record.
                            listaArticulos.Clear();
                            foreach (ClasificacionArticulos.ArticulosClasifica articulo in articulos)
                            {
                                listaArticulos.Add(articulo._Articulo);
                            }
                        }
                    }
                }
            }
            return bLoad;
        }

        public override bool _Save()
        {
            bool bSave = base._Save();
            // The base save runs in both phases, but the Before phase always reports true and does
            // no offline work.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }
            if (oClasificacion == null)
            {
                oClasificacion = (ClasificacionArticulos)_Mante;
            }
            // Removed links are handled only once the record has a code.
            if (!string.IsNullOrEmpty(_Mante._Codigo))
            {
                GestionarArticulosBorrados();
            }
            return bSave;
        }
        public override bool _Delete()
        {
            bool bDelete = true;
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oClasificacion == null)
                {
                    oClasificacion = (ClasificacionArticulos)_Mante;
                }
                bDelete = base._Delete();
                if (!string.IsNullOrEmpty(oClasificacion._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The check is keyed by code alone; no exercise or extra column is passed.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oClasificacion._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oClasificacion._DataBase, oClasificacion._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oClasificacion._Codigo));

                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oClasificacion._Codigo, "codigo");
                    }

                    return bDelete;
                }
            }
            return true;
        }

        /// <summary>
        /// Example: loaded with articles A, B and C and saved with A and C, this yields one entry
        /// for B at the order returned by GetNewOrdenDeleteNet. A second removal would take that
        /// order plus one. Every entry from one save shares one random sub-table id.
        /// </summary>
        private void GestionarArticulosBorrados()
        {
            List<string> articulosFinales = GetArticulosFinales();
            // Checked again because listaArticulos is only trustworthy when the load took the
            // snapshot under the same flag.
            if (bControlBorrados)
            {
                string tablaEnvio = "ARTICULO";
                string subtablaEnvio = _offlineConfig.GenerarRandomId();
                int newOrden = _offlineConfig.GetNewOrdenDeleteNet(tablaEnvio);

                foreach (string articulo in listaArticulos)
                {

                    if (!articulosFinales.Contains(articulo))
                    {
                        
                            // Each entry targets one link row, matched on both the article code
                            // and the classification code.
                            string where = " WHERE articulo = " + _manteExtGenericoDA.SQLString(articulo) + " and clasif = " + _manteExtGenericoDA.SQLString(oClasificacion._Codigo);
                            _offlineConfig.InsertDeleteNet(subtablaEnvio, tablaEnvio, "COMUNES", "ART_CLASIF", 0, newOrden, cEjercicio, where);
                            newOrden++;

                    }
                }
            }
        }

        /// <summary>
        /// Reads the article codes from the mante's list as it stands at save time. An empty list
        /// gives an empty result, so every code in the snapshot counts as removed.
        /// </summary>
        private List<string> GetArticulosFinales()
        {
            List<string> articulosFinales = new List<string>();
            foreach (ClasificacionArticulos.ArticulosClasifica articulo in oClasificacion._Articulos)
            {
                articulosFinales.Add(articulo._Articulo);
            }
            return articulosFinales;
        }
        #endregion
    }
}
