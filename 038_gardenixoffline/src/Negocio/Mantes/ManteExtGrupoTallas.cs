/*
 * Extends the size-group maintenance with offline control; all of its added work depends on the
 * wl_color flag read at construction. After a successful base load it applies read-only rules and,
 * when an existing record is being edited under delete control, keeps a snapshot of the group's
 * sizes. After the base save it compares that snapshot with the sizes now on the record and queues
 * a delete for each one that vanished. On delete, in the before phase, it queues deletion of the
 * group row itself and removes its control entry.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtGrupoTallas : ManteExtGenerico
    {
        /// <summary>
        /// Chains to the data-access constructor, so the wl_color flag is read before the main
        /// record is attached.
        /// </summary>
        public ManteExtGrupoTallas(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        #region Variables
        private readonly string tablaExtendida = "CTRL_GTALL";
        private readonly int idTabrel = 31;
        private readonly bool bTallasYColores;
        /// <summary>
        /// Cached on the first delete call so that the before and after phases both use the same
        /// record.
        /// </summary>
        private GrupoTalla oGrupoTalla = null;
        /// <summary>
        /// Size keys captured at load time; GestionarTallasBorradas treats any of them missing from
        /// the saved sizes as deleted. Stays empty unless the record was loaded for editing under
        /// delete control.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> listaTallas = new List<OfflineConfig.CamposFiltroExtendido>();
        #endregion

        #region Constructor

        public ManteExtGrupoTallas(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            // Read once per instance, so a later change to wl_color does not affect this object.
            bTallasYColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        }
        #endregion

        #region eventos mantenimiento

        public override bool _Load()
        {
            bool bResultado = base._Load();
            // Runs only in the after phase of a successful base load, and only when sizes and
            // colours are enabled.
            if (bResultado && _eBeforeAfter == TipoExecute.After && bTallasYColores)
            {
                #region Restricciones SoloLectura
                // Only the record code is passed as a key, quoted through SQLString; the table id
                // goes in the parameter list.
                Dictionary<string, string> dic_params = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo, 0,' ',false)},
                };
                List<string> parametros = new List<string>()
                    {
                        _manteExtGenericoDA.SQLString(idTabrel,0,' ',false),
                    };
                SoloLecturaOffline(parametros, tablaExtendida, dic_params);
                #endregion

                #region Control Borrados
                // Delete control applies only to an existing record being edited that is not
                // read-only, and only when the offline configuration enables control for this
                // table id.
                if (((GrupoTalla)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !this.bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                {
                    ControlBorradosOffline(parametros, tablaExtendida, dic_params);

                    // bControlBorrados is set by ControlBorradosOffline. The snapshot is cleared
                    // first so sizes from a previously loaded record cannot remain.
                    if (this.bControlBorrados)
                    {
                        listaTallas.Clear();
                        if (((GrupoTalla)_Mante)._Tallas != null && ((GrupoTalla)_Mante)._Tallas._Items != null)
                        {
                            listaTallas = ((GrupoTalla)_Mante)._Tallas._Items.Select(t => new OfflineConfig.CamposFiltroExtendido()
                            {
                                campo1 = "grupo",
                                valor1 = t._Grupo,
                                campo2 = "talla",
                                valor2 = t._Talla
                            }).ToList();
                        }

                    }
                }
                #endregion
            }

            return bResultado;
        }
        public override bool _Save()
        {
            bool bResultado = base._Save();

            if (bTallasYColores)
            {
                // In the before phase the base result is dropped and true is returned, so this
                // extension never vetoes the save.
                if (_eBeforeAfter == TipoExecute.Before)
                    return true;

                if (!string.IsNullOrEmpty(_Mante._Codigo))
                {
                    // Requires the load-time snapshot; without a code there is no group to filter
                    // the queued deletes by.
                    GestionarTallasBorradas();
                }
            }
            return bResultado;
        }
        public override bool _Delete()
        {
            bool bResultado = true;

            // New records, records still awaiting a code, and every record when wl_color is false
            // skip all offline work and return true.
            if (bTallasYColores && ((GrupoTalla)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((GrupoTalla)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oGrupoTalla == null)
                {
                    this.oGrupoTalla = (GrupoTalla)this._Mante;
                }
                // The base delete runs in both phases; its result is returned unless the code is
                // empty.
                bResultado = base._Delete();

                if (!string.IsNullOrEmpty(oGrupoTalla._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // A delete of the group row is queued only when the control-table check is
                        // true. The control entry is removed either way, and only in the before
                        // phase.
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oGrupoTalla._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", oGrupoTalla._DataBase, oGrupoTalla._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oGrupoTalla._Codigo, 0, ' ', false));
                        }
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oGrupoTalla._Codigo, "codigo", "", "", "");
                    }
                }
                else
                {
                    return true;
                }
            }
            return bResultado;
        }

        #endregion

        #region Métodos
        private void GestionarTallasBorradas()
        {
            // Current sizes, built in the same shape as the snapshot so that Contains can compare
            // the two lists.
            List<OfflineConfig.CamposFiltroExtendido> listaTalas = new List<OfflineConfig.CamposFiltroExtendido>();
            if (((GrupoTalla)_Mante)._Tallas != null && ((GrupoTalla)_Mante)._Tallas._Items != null)
            {
                listaTalas = ((GrupoTalla)_Mante)._Tallas._Items.Select(t => new OfflineConfig.CamposFiltroExtendido()
                {
                    campo1 = "grupo",
                    valor1 = t._Grupo,
                    campo2 = "talla",
                    valor2 = t._Talla
                }).ToList();

                if (this.bControlBorrados)
                {
                    string cFuente = "ARTICULO";
                    // Every delete queued by one save shares this id and takes consecutive order
                    // numbers, starting at the next free one for the ARTICULO source.
                    string cocControlMante = _offlineConfig.GenerarRandomId();
                    int ordenDelete = _offlineConfig.GetNewOrdenDeleteNet(cFuente);
                    foreach (OfflineConfig.CamposFiltroExtendido item in listaTallas)
                    {
                        // Example: a snapshot of S, M and L with S and L now present queues one
                        // delete, for talla M and grupo equal to the record code, using the first
                        // order number. A second missing size would take the next number.
                        if (!listaTalas.Contains(item))
                        {
                            string consulta = $" WHERE talla = {_manteExtGenericoDA.SQLString(item.valor2, 0, ' ', false)} and grupo = {_manteExtGenericoDA.SQLString(_Mante._Codigo, 0, ' ', false)}";
                            _offlineConfig.InsertDeleteNet(cocControlMante, cFuente, "COMUNES", "TALLGRUP", 0, ordenDelete, cEjercicio, consulta);
                            ordenDelete++;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
