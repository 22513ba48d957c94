/*
 * Adds offline control handling to family maintenance, including tracking of the family's discount
 * lines. After a successful load, SoloLecturaOffline checks CTRL_FAM by fiscal year and code. For
 * an edited family that is not read-only, ControlBorradosOffline decides whether deletions are
 * tracked; if they are, the current discount lines are snapshotted. After save,
 * GestionarDescuentosBorrados compares the snapshot with the edited lines and logs a DESC_FAM
 * delete-net entry for each line that is missing. Deleting a stored family logs an ARTICULO entry
 * and removes its control row in the Before phase.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtFamilias : ManteExtGenerico
    {
        /// <summary>
        /// Taken from _Mante on the first delete and reused on later deletes of this instance.
        /// </summary>
        private Familia oFamilia;
        public ManteExtFamilias(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        private readonly string tablaExtendida = "CTRL_FAM";
        private readonly int idTabrel = 14;
        /// <summary>
        /// Discount lines as loaded, stored as familia/linea pairs. Only _Load replaces it, and
        /// GestionarDescuentosBorrados reads it.
        /// </summary>
        private List<OfflineConfig.CamposFiltroExtendido> listaDescuentos = new List<OfflineConfig.CamposFiltroExtendido>();
        public ManteExtFamilias(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo", _manteExtGenericoDA.SQLString(((Familia)_Mante)._Codigo)},
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);

                // Only a record being edited gets a discount snapshot; new records skip this.
                if (((Familia)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    if (!this.bSoloLectura && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        // Uses the same table id and filters as the read-only check just above.
                        this.ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);
                        // bControlBorrados is read after ControlBorradosOffline runs. When it is
                        // false, no snapshot is taken and later saves log no discount deletions.
                        if (this.bControlBorrados)
                        {
                            // Cleared first so that a reload does not keep lines from before; if
                            // _Descuentos or its items are null, the list stays empty.
                            listaDescuentos.Clear();
                            if (((Familia)_Mante)._Descuentos != null && ((Familia)_Mante)._Descuentos._Items != null)
                            {
                                listaDescuentos = (from t in ((Familia)_Mante)._Descuentos._Items
                                                select new OfflineConfig.CamposFiltroExtendido
                                                {
                                                    campo1 = "familia",
                                                    valor1 = t._Familia,
                                                    campo2 = "linea",
                                                    valor2 = t._Linia
                                                }).ToList();
                            }
                        }
                    }
                }
            }
            
            return load;
        }
        public override bool _Save()
        {
            bool bGuardado = base._Save();
            // In the Before phase the base result is dropped and true is returned.
            if (this._eBeforeAfter == TipoExecute.Before)
                return true;

            // Controlamos los descuentos que se han borrado durante la edición
            if (!string.IsNullOrEmpty(((Familia)_Mante)._Codigo))
            {
                // A family with an empty code skips discount handling entirely.
                this.GestionarDescuentosBorrados();
            }

            return bGuardado;
        }

        public override bool _Delete()
        {
            bool res=true;
            // Families being entered or waiting for a code return true without calling
            // base._Delete.
            if (((Familia)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Familia)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oFamilia == null)
                {
                    oFamilia = (Familia)_Mante;
                }
                res = base._Delete();
                if (!string.IsNullOrEmpty(oFamilia._Codigo))
                {
                    // Same control step as the other maintenances, except that the delete-net
                    // entry goes under the ARTICULO group instead of MANTENIMIENTOS.
                    if (this._eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, oFamilia._Codigo, cEjercicio, "", ""))
                            _offlineConfig.InsertDeleteNet("ARTICULO", oFamilia._DataBase, oFamilia._Tabla, 1, cEjercicio,
                                           " where codigo = " + _manteExtGenericoDA.SQLString(oFamilia._Codigo));
                        _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, oFamilia._Codigo, "codigo", cEjercicio, "", "");
                    }
                    // Returns the base delete result; an empty code ends at the final true.
                    return res;
                }
            }
            return true;
        }

        /// <summary>
        /// Everything sits inside the null check, so if _Descuentos or its items are null now,
        /// nothing is logged even when lines were loaded.
        /// </summary>
        private void GestionarDescuentosBorrados()
        {
            List<OfflineConfig.CamposFiltroExtendido> listaDescuentosEditada = new List<OfflineConfig.CamposFiltroExtendido>();

            if (((Familia)_Mante)._Descuentos != null && ((Familia)_Mante)._Descuentos._Items != null)
            {
                listaDescuentosEditada = (from t in ((Familia)_Mante)._Descuentos._Items
                                   select new OfflineConfig.CamposFiltroExtendido
                                   {
                                       campo1 = "familia",
                                       valor1 = t._Familia,
                                       campo2 = "linea",
                                       valor2 = t._Linia
                                   }).ToList();

                if (this.bControlBorrados)
                {
                    string eliminarDeleteNetDES = "ARTICULO";
                    string sGuidDeleteNetDES = this._offlineConfig.GenerarRandomId();
                    // One guid and one starting order are taken per save. For example, starting at
                    // 3 with two removed lines gives orders 3 and 4.
                    int iOrdenDeleteNetDES = this._offlineConfig.GetNewOrdenDeleteNet(eliminarDeleteNetDES);
                    
                    foreach (OfflineConfig.CamposFiltroExtendido descuento in listaDescuentos)
                    {
                        // List.Contains matches a loaded line against the edited ones using the
                        // default equality of CamposFiltroExtendido.
                        if (!listaDescuentosEditada.Contains(descuento))
                        {
                            // The familia value comes from the current record code, not from the
                            // snapshot's valor1.
                            string sWhereDeleteNetDES = " WHERE linea = " + _manteExtGenericoDA.SQLString(descuento.valor2);
                            sWhereDeleteNetDES += " and familia = " + _manteExtGenericoDA.SQLString(((Familia)_Mante)._Codigo);
                            this._offlineConfig.InsertDeleteNet(sGuidDeleteNetDES, eliminarDeleteNetDES, "COMUNES", "DESC_FAM", 0,
                                        iOrdenDeleteNetDES, cEjercicio, sWhereDeleteNetDES);
                            iOrdenDeleteNetDES++;
                        }
                    }
                }
            }
        }
    }
}
