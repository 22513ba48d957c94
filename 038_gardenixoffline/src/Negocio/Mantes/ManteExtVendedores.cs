/*
 * Extends the generic offline maintenance for seller records, which are keyed by the current
 * ejercicio and the seller code and tracked in CTRL_VEN under control id 46. After a load that is
 * editing a record, it can snapshot the line numbers of the seller's commissions. After a save, it
 * compares that snapshot with the current lines and queues deletion entries for the removed ones.
 * Before a delete, it queues removal of the seller and drops its control row. The snapshot exists
 * only if _Load ran before _Save, and oVendedor is cached on first use.
 */
using gardenix.offline.DataAccess;
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.ComponentModel;
using Unity;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtVendedores : ManteExtGenerico
    {
        /// <summary>
        /// Set on the first save or delete and never reassigned in this class afterwards.
        /// </summary>
        private Vendedor oVendedor = null;
        private readonly string tablaExtendida = "CTRL_VEN";
        private readonly int idTabrel = 46;
        /// <summary>
        /// Commission line numbers captured at load time, the baseline that
        /// GestionarComisionesBorradas compares against.
        /// </summary>
        private BindingList<int> listaComisiones = new BindingList<int>();
        private BindingList<Vendedor.Comisiones.Comision> comisiones = new BindingList<Vendedor.Comisiones.Comision>();

        public ManteExtVendedores(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtVendedores(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        public override bool _Load()
        {
            bool bResultado = base._Load();

            if (bResultado == true && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> dicValores = new Dictionary<string, string>()
                {
                    { "ejercicio" , _manteExtGenericoDA.SQLString(cEjercicio)},
                    { "codigo" , DB.SQLString(((Vendedor)_Mante)._Codigo)}
                };

                SoloLecturaOffline(new List<string>() { DB.SQLString(idTabrel) }, tablaExtendida, dicValores);

                if (((Vendedor)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    comisiones.Clear();
                    // After this assignment the field points at the record's own commission list,
                    // not a copy.
                    comisiones = ((Vendedor)_Mante)._Comisiones._Items;
                    if (!bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The snapshot is taken only when bControlBorrados is set after this
                        // helper runs, so the save step compares against nothing otherwise.
                        ControlBorradosOffline(new List<string>() { DB.SQLString(idTabrel) }, tablaExtendida, dicValores);
                        if (bControlBorrados)
                        {
                            listaComisiones.Clear();
                            foreach (Vendedor.Comisiones.Comision comision in comisiones)
                            {
                                listaComisiones.Add(comision._Linia);
                            }
                        }
                    }
                }
            }
            return bResultado;
        }

        public override bool _Save()
        {
            bool bResultado = base._Save();

            // In the before phase the base result is ignored and true is always returned.
            if (_eBeforeAfter == TipoExecute.Before)
                return true;

            if (oVendedor == null)
                oVendedor = (Vendedor)_Mante;

            // A seller without a code skips the commission comparison but still returns the base
            // result.
            if (!string.IsNullOrEmpty(oVendedor._Codigo))
            {
                GestionarComisionesBorradas();
            }
            return bResultado;
        }

        public override bool _Delete()
        {
            bool bResultado = true;
            if (((Vendedor)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo 
                && ((Vendedor)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oVendedor == null)
                    oVendedor = (Vendedor)_Mante;
                bResultado = base._Delete();

                if (!string.IsNullOrEmpty(oVendedor._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The unused key parts are passed as empty strings; this seller entry goes
                        // under table type CLIENTES with delete type 1.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oVendedor._Codigo, cEjercicio, "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oVendedor._DataBase, oVendedor._Tabla, 1, cEjercicio, " where codigo = " + DB.SQLString(oVendedor._Codigo));
                        }
                        // The control row is dropped whenever control 46 is active, whether or not
                        // an entry was queued.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oVendedor._Codigo, "", cEjercicio, "", "");
                    }
                    return bResultado;
                }
            }
            return true;
        }

        /// <summary>
        /// For example, a snapshot of {1,2,3} against current lines {1,3} queues one ART_COMI entry
        /// for linea 2. All entries in a run share one random id, and their order numbers count up
        /// by one from GetNewOrdenDeleteNet.
        /// </summary>
        private void GestionarComisionesBorradas()
        {
            List<int> idsComisiones = GetComisionesFinales();
            if (bControlBorrados)
            {
                string tipoTabla = "CLIENTES";
                string rndId = _offlineConfig.GenerarRandomId();
                int nOrden = _offlineConfig.GetNewOrdenDeleteNet(tipoTabla);
                foreach (int linea in listaComisiones)
                {
                    if (!idsComisiones.Contains(linea))
                    {
                        string where = $" WHERE linea = {linea} AND vendedor = {DB.SQLString(oVendedor._Codigo)}";
                        _offlineConfig.InsertDeleteNet(rndId, tipoTabla, "COMUNES", "ART_COMI", 0, nOrden, cEjercicio, where);
                        nOrden++;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the lines from the cached oVendedor, so it relies on _Save having set that field
        /// first.
        /// </summary>
        private List<int> GetComisionesFinales()
        {
            List<int> idsComisiones = new List<int>();

            foreach (Vendedor.Comisiones.Comision comisionClie in oVendedor._Comisiones._Items)
            {
                idsComisiones.Add(comisionClie._Linia);
            }
            return idsComisiones;
        }
    }
}
