/*
 * Adds offline control to the colour-group maintenance. Loading and saving take part only when the
 * colour option read at construction is true. After a load it sets read-only status from the
 * control table keyed by code alone. When an editable record is under deletion control, it
 * snapshots each colour as a grupo/color pair. After a save it rebuilds the pairs from the record
 * and queues a delete for every snapshot pair no longer present. Deleting an existing record
 * queues a delete of the group row and clears its control entry, whatever the colour option.
 */
using System;
using brinoria.articulo;
using System.Collections.Generic;
using gardenix.offline.DataAccess;
using OfflineConfig = gardenix.offline.Negocio.Clases.OfflineConfig;
using System.Linq;
using ew = brinoria;


namespace gardenix.offline.Negocio.Mantes
{

    /// <summary>
    /// ManteExtGrupoColores
    /// </summary>
    public class ManteExtGrupoColores : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {

        /// <summary>
        /// Cached cast of _Mante, used only by _Delete.
        /// </summary>
        private brinoria.articulo.GrupoColor oGrupoColor;

        public ManteExtGrupoColores(ew.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        #region "Constructor"

        private readonly string tablaExtendida = "CTRL_GCOLO";
        private readonly int idTabrel = 386;
        /// <summary>
        /// Read once from wl_color. When it is false, _Load and _Save skip all control work, but
        /// _Delete still does its control work.
        /// </summary>
        private readonly bool bTallasYColores;

        /// <summary>
        /// Colores del mantenimiento que está abierto
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> listaColores = new List<OfflineConfig.CamposFiltroExtendido>();

        public ManteExtGrupoColores(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
		{
            bTallasYColores = Convert.ToBoolean(ew.global.EW_GLOBAL._GetVariable("wl_color"));
        }

        #endregion

        /// <summary>
        /// Override del Load
        /// </summary>
        /// 
        /// <returns>
        /// </returns>
        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && base._eBeforeAfter == ew.interficies.TipoExecute.After)
            {
                if (bTallasYColores)
                {
                    // Unlike the payment-method extension, the key holds only the code, with no
                    // exercise.
                    Dictionary<string, string> dDic = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(((ew.articulo.GrupoColor)this._Mante)._Codigo) } };
                    SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, dDic);
                    // The snapshot needs an editable record, no read-only lock and the
                    // control-maintenance condition; otherwise bControlBorrados stays false.
                    if (((brinoria.articulo.GrupoColor)this._Mante)._Estado == ew.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        ControlBorradosOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, dDic);
                        if (bControlBorrados)
                        {
                            listaColores.Clear();
                            // Null colours or null items leave the snapshot empty, so no colour
                            // delete can be queued later.
                            if (((brinoria.articulo.GrupoColor)this._Mante)._Colores != null && ((brinoria.articulo.GrupoColor)this._Mante)._Colores._Items != null)
                            {
                                // Each colour becomes a pair whose first field is grupo with its
                                // group as value and whose second field is color with its colour
                                // as value.
                                listaColores = ((brinoria.articulo.GrupoColor)this._Mante)._Colores._Items
                                        .Select(t => new OfflineConfig.CamposFiltroExtendido() { campo1 = "grupo", valor1 = t._Grupo, campo2 = "color", valor2 = t._Color }).ToList();
                            }
                        }
                    }
                }
            }
            return bLoad;
        }

        /// <summary>
        /// Override del Save
        /// </summary>
        public override bool _Save()
        {
            bool lSave = base._Save();
            // Without the colour option, the save result is returned in either phase with no
            // further work.
            if (bTallasYColores)
            {
                // Nothing is compared before the save; afterwards the final colours are read back
                // from the record.
                if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                {
                    return true;
                }

                if (!string.IsNullOrEmpty(((brinoria.articulo.GrupoColor)this._Mante)._Codigo))
                {
                    GestionarColoresBorrados();
                }
            }
            return lSave;
        }

        /// <summary>
        /// Override del Delete
        /// </summary>
        /// <returns>
        /// </returns>
        public override bool _Delete()
        {
            bool lDelete = true;
            // New records and records waiting for a code are accepted without calling base
            // _Delete.
            if (((brinoria.articulo.GrupoColor)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.articulo.GrupoColor)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oGrupoColor == null)
                {
                    this.oGrupoColor = (brinoria.articulo.GrupoColor)this._Mante;
                }

                // Runs in both phases; only the Before phase below touches the control table.
                lDelete = base._Delete();

                // Se comprueba que exista el código de la cabecera
                if (!string.IsNullOrEmpty(this.oGrupoColor._Codigo))
                {
                    if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The control table is checked and cleared by code alone, with empty
                            // exercise arguments, while the queued row delete still carries
                            // cEjercicio.
                            if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oGrupoColor._Codigo, "", "", ""))
                            {
                                _offlineConfig.InsertDeleteNet("ARTICULO", this.oGrupoColor._DataBase, this.oGrupoColor._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oGrupoColor._Codigo));
                            }

                            _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oGrupoColor._Codigo, "codigo", "", "", "");
                        }
                    }

                    // An empty code skips this and reaches the final return true.
                    return lDelete;
                }
            }
            return true;
        }

        #region "Métodos"

        /// <summary>
        /// GestionarColoresBorrados
        /// </summary>
        private void GestionarColoresBorrados()
        {
            // Starts empty. If the record has no colours or no items, the whole block below is
            // skipped and nothing is queued.
            List<OfflineConfig.CamposFiltroExtendido> listaColoresAPostear = new List<OfflineConfig.CamposFiltroExtendido>();

            if (((brinoria.articulo.GrupoColor)this._Mante)._Colores != null && ((brinoria.articulo.GrupoColor)this._Mante)._Colores._Items != null)
            {
                listaColoresAPostear = ((brinoria.articulo.GrupoColor)this._Mante)._Colores._Items
                   .Select(t => new OfflineConfig.CamposFiltroExtendido() { campo1 = "grupo", valor1 = t._Grupo, campo2 = "color", valor2 = t._Color }).ToList();
                // All queued deletes share one generated file name and consecutive order numbers,
                // starting from the next one the config returns for ARTICULO.
                if (bControlBorrados)
                {
                    string cBaseDeDatos = "ARTICULO";
                    string cNombreArchivo = _offlineConfig.GenerarRandomId();
                    int Orden = _offlineConfig.GetNewOrdenDeleteNet(cBaseDeDatos);

                    foreach (OfflineConfig.CamposFiltroExtendido item in listaColores)
                    {
                        // Membership uses the equality of CamposFiltroExtendido. Example: a
                        // snapshot of (G1, RED) and (G1, BLUE) with final colours (G1, RED) queues
                        // only BLUE.
                        if (!listaColoresAPostear.Contains(item))
                        {
                            // The group in the filter comes from the record code, not from the
                            // snapshot pair's valor1.
                            string sqlWhere = " WHERE color = " + _manteExtGenericoDA.SQLString(item.valor2) + " and grupo = " + _manteExtGenericoDA.SQLString(((brinoria.articulo.GrupoColor)this._Mante)._Codigo);
                            _offlineConfig.InsertDeleteNet(cNombreArchivo, cBaseDeDatos, "COMUNES", "COLOGRUP", 0, Orden, this.cEjercicio, sqlWhere);
                            Orden++;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
