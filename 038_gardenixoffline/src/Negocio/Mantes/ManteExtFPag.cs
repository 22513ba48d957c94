/*
 * Adds offline control to the payment-method maintenance. After a load it sets read-only status
 * from the control table. When an editable record is under deletion control, it also snapshots the
 * line numbers of its giros. After a save it compares that snapshot with the giros still on the
 * record and queues a delete record for each line that disappeared. Before an existing record is
 * deleted, it queues a delete of the header row and clears its control-table entry. _Load must run
 * before _Save so that the snapshot and bControlBorrados are set.
 */
using brinoria.cliente;
using gardenix.offline.DataAccess;
using OfflineConfig = gardenix.offline.Negocio.Clases.OfflineConfig;
using System.Collections.Generic;
using System.ComponentModel;
using ew = brinoria;

namespace gardenix.offline.Negocio.Mantes
{

    /// <summary>
    /// ManteExtFPag
    /// </summary>
    public class ManteExtFPag : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {

        /// <summary>
        /// Cached cast of _Mante, filled on the first _Save or _Delete and reused afterwards.
        /// GestionarGirosBorrados and GetGirosFinales read it, so they rely on _Save having set it
        /// first.
        /// </summary>
        private brinoria.cliente.FormaDePago oFormaDePago;

        /// <summary>
        /// Binds the extension to the main maintenance after the chained constructor has run the
        /// base setup that reads the config and the exercise.
        /// </summary>
        public ManteExtFPag(ew.interficies.IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        #region "Constructor"

        /// <summary>
        /// Control table and relation id passed to every read-only, deletion-control and
        /// control-maintenance check in this class.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_FPAG";
        private readonly int idTabrel = 38;

        /// <summary>
        /// Lista de los giros que se guardaron en BD al cargar el maestro
        /// </summary>
        private BindingList<int> listaGiros = new BindingList<int>();
        /// <summary>
        /// Lista de giros final antes de guardar
        /// </summary>
        private BindingList<brinoria.cliente.FormaDePago.FPagoGiro> giros = new BindingList<FormaDePago.FPagoGiro>();

        public ManteExtFPag(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
		{
        }

        #endregion

        /// <summary>
        /// Override del Load
        /// </summary>
        /// <returns>
        /// </returns>
        public override bool _Load()
        {
            bool bLoad = base._Load();
            if (bLoad && base._eBeforeAfter == ew.interficies.TipoExecute.After)
            {
                // The control-table key is the current exercise plus the payment-method code, each
                // passed through SQLString before it reaches the data-access layer.
                Dictionary<string, string> aDiccionarioClave = new Dictionary<string, string>() { { "ejercicio", _manteExtGenericoDA.SQLString(this.cEjercicio) }, { "codigo", _manteExtGenericoDA.SQLString(((ew.cliente.FormaDePago)this._Mante)._Codigo) } };
                // Sets bSoloLectura, which base _Load reset to false and base
                // _Validar_Solo_Lectura returns.
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, aDiccionarioClave);

                if (((brinoria.cliente.FormaDePago)this._Mante)._Estado == ew.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    giros.Clear();
                    // From here giros refers to the record's own giro list rather than a separate
                    // copy.
                    giros = ((brinoria.cliente.FormaDePago)this._Mante)._Giros;

                    // The snapshot is taken only for records that are not read-only and meet the
                    // control-maintenance condition. Otherwise bControlBorrados stays false and
                    // the later save queues nothing.
                    if (!bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        ControlBorradosOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, aDiccionarioClave);
                        if (bControlBorrados)
                        {
                            listaGiros.Clear();
                            foreach (brinoria.cliente.FormaDePago.FPagoGiro giro in giros)
                            {
                                listaGiros.Add(giro._Linea);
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
            // Nothing is compared in the Before phase; the giro comparison runs only after the
            // save, when the final lines are known.
            if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
            {
                return true;
            }

            if (this.oFormaDePago == null)
            {
                this.oFormaDePago = (brinoria.cliente.FormaDePago)this._Mante;
            }

            // A record without a code skips the giro comparison entirely.
            if (!string.IsNullOrEmpty(this.oFormaDePago._Codigo))
            {
                GestionarGirosBorrados();
            }

            return lSave;
        }

        /// <summary>
        /// Override del Delete
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            // Stays true when the record is new or waiting for a code, so those states skip base
            // _Delete and all control work.
            bool lDelete = true;

            if (((brinoria.cliente.FormaDePago)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.cliente.FormaDePago)this._Mante)._Estado != ew.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oFormaDePago == null)
                {
                    this.oFormaDePago = (brinoria.cliente.FormaDePago)this._Mante;
                }

                // base _Delete runs in both phases; the control-table work below runs only in the
                // Before phase.
                lDelete = base._Delete();

                if (!string.IsNullOrEmpty(this.oFormaDePago._Codigo))
                {
                    if (base._eBeforeAfter == ew.interficies.TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            // The header delete is queued only when the control table reports the
                            // code for this exercise, but the control entry is removed in either
                            // case.
                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, this.oFormaDePago._Codigo, this.cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("CLIENTES", this.oFormaDePago._DataBase, this.oFormaDePago._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(this.oFormaDePago._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, this.oFormaDePago._Codigo, "codigo", this.cEjercicio, "", "");
                        }
                    }
                    // Only a record with a code returns the base result; an empty code falls
                    // through to the final return true.
                    return lDelete;
                }
            }
            return true;
        }

        #region "Métodos"

        /// <summary>
        /// GestionarGirosBorrados
        /// </summary>
        private void GestionarGirosBorrados()
        {
            // Obtenemos una lista con lso giros del maestro antes de hacer el post
            List<int> listaGirosAPostear = this.GetGirosFinales();

            // All queued deletes share one generated file name and take consecutive order numbers,
            // starting from the next one the config returns for CLIENTES.
            if (bControlBorrados)
            {
                string cBaseDeDatos = "CLIENTES";
                string cNombreArchivo = _offlineConfig.GenerarRandomId();
                int Orden = _offlineConfig.GetNewOrdenDeleteNet(cBaseDeDatos);

                foreach (int _linea in listaGiros)
                {
                    // Si el giro registrado en bd no está en la lista de giros a postear se genera el registro de datanet para ser borrado
                    if (!listaGirosAPostear.Contains(_linea))
                    {
                        string sqlWhere = string.Format(" WHERE linea = {0} AND fpag = {1}", _linea, _manteExtGenericoDA.SQLString(oFormaDePago._Codigo)); ;

                        _offlineConfig.InsertDeleteNet(cNombreArchivo, cBaseDeDatos, "COMUNES", "FPAG_GIR", 0, Orden, this.cEjercicio, sqlWhere);
                        Orden++;
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene las líneas de los giros de la forma de pago del maestro
        /// </summary>
        /// <returns>Lista con las líneas de los giros</returns>
        private List<int> GetGirosFinales()
        {
            // Reads the line numbers straight from oFormaDePago, so the result reflects the record
            // as it stands at save time.
            List<int> lista = new List<int>();

            foreach (FormaDePago.FPagoGiro giroMaestro in this.oFormaDePago._Giros)
            {
                lista.Add(giroMaestro._Linea);
            }

            return lista;
        }
        #endregion
    }
}
