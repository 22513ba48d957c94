/*
 * Adds offline control to the discount-line maintenance, including deletion of single discount
 * lines. When an existing record is loaded for editing, it keeps the record's discount items and,
 * under delete control, a snapshot of their line numbers. After a save,
 * GestionarLineasDescuentosBorradas compares that snapshot with the saved lines and queues a
 * delete for each line number that is gone. Deleting the whole record queues a delete of the main
 * row in the before phase. oLinea is cached on the first save or delete and is read by the line
 * comparison.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System.Collections.Generic;
using System.ComponentModel;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtLinDesc : ManteExtGenerico
    {
        public ManteExtLinDesc(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        #region Variables
        private readonly string tablaExtendida = "CTRL_LINEA";
        private readonly int idTabrel = 40;
        private LineaDescuento oLinea = null;
        /// <summary>
        /// Line numbers at load time, used as the reference for detecting removed lines.
        /// </summary>
        private BindingList<int> listaLineasDescuento = new BindingList<int>();
        /// <summary>
        /// Replaced by the record's discount items on each load for editing.
        /// </summary>
        private BindingList<LineaDescuento.Descuentos.Descuento> descuentos = new BindingList<LineaDescuento.Descuentos.Descuento>();
        #endregion

        #region Constructor

        public ManteExtLinDesc(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        #endregion

        #region eventos mantenimiento

        public override bool _Load()
        {
            bool bResultado = base._Load();
            if (bResultado && _eBeforeAfter == TipoExecute.After)
            {
                #region Restricciones SoloLectura
                Dictionary<string, string> dic_params = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio, 0,' ',false)},
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo, 0,' ',false)},
                };
                List<string> parametros = new List<string>()
                    {
                        _manteExtGenericoDA.SQLString(idTabrel,0,' ',false),
                    };
                SoloLecturaOffline(parametros, tablaExtendida, dic_params);
                #endregion

                #region Control Borrados
                if (((LineaDescuento)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    descuentos.Clear();
                    descuentos = ((LineaDescuento)_Mante)._Descuentos._Items;
                    // The snapshot is taken only when the record is editable and control is
                    // enabled for this table id.
                    if (!this.bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        ControlBorradosOffline(parametros, tablaExtendida, dic_params);

                        if (this.bControlBorrados)
                        {
                            // Cleared first so that line numbers from a previously loaded record
                            // do not remain.
                            listaLineasDescuento.Clear();
                            foreach (LineaDescuento.Descuentos.Descuento item in descuentos)
                            {
                                listaLineasDescuento.Add(item._Linea);
                            }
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

            // In the before phase the base result is dropped and true is returned, so this
            // extension never blocks the save.
            if (_eBeforeAfter == TipoExecute.Before)
                return true;

            // Cached here because GetLineasDescuentoFinales reads oLinea.
            if (this.oLinea == null)
            {
                this.oLinea = (LineaDescuento)this._Mante;
            }
            if (!string.IsNullOrEmpty(oLinea._Codigo))
            {
                GestionarLineasDescuentosBorradas();
            }
            return bResultado;
        }
        public override bool _Delete()
        {
            bool bResultado = true;

            if (((LineaDescuento)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((LineaDescuento)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (this.oLinea == null)
                {
                    this.oLinea = (LineaDescuento)this._Mante;
                }

                // The base delete runs in both phases; an empty code returns true regardless of
                // its result.
                bResultado = base._Delete();

                if (!string.IsNullOrEmpty(oLinea._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The control check uses the code and year only; the queued delete of the
                        // main row filters by code alone.
                        if (this._offlineConfig.RevisarTablaControlManten(this.tablaExtendida, this.oLinea._Codigo, this.cEjercicio, "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", oLinea._DataBase, oLinea._Tabla, 1, cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(oLinea._Codigo, 0, ' ', false));
                        }
                        // The control entry is removed whether or not a delete was queued.
                        this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, this.oLinea._Codigo, "codigo", this.cEjercicio, "", "");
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
        /// <summary>
        /// Does nothing unless delete control was switched on at load time.
        /// </summary>
        private void GestionarLineasDescuentosBorradas()
        {
            List<int> lineasFinales = GetLineasDescuentoFinales();

            if (this.bControlBorrados)
            {
                string cFuente = "CLIENTES";
                string cocControlMante = _offlineConfig.GenerarRandomId();
                // One id groups the deletes from this save; order numbers start at the next free
                // value for CLIENTES and rise by one for each queued delete.
                int ordenDelete = _offlineConfig.GetNewOrdenDeleteNet(cFuente);
                foreach (int item in listaLineasDescuento)
                {
                    if (!lineasFinales.Contains(item))
                    {
                        string consulta = string.Format(" WHERE linea = {0} AND codigo = {1}", item, _manteExtGenericoDA.SQLString(this.oLinea._Codigo, 0, ' ', false));
                        _offlineConfig.InsertDeleteNet(cocControlMante, cFuente, "GESTION", "LIN_DESC", 0, ordenDelete, cEjercicio, consulta);
                        ordenDelete++;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the line numbers of the record's current discounts. oLinea must already be set,
        /// which _Save does before calling this.
        /// </summary>
        private List<int> GetLineasDescuentoFinales()
        {
            List<int> lineasDescuento = new List<int>();
            foreach (LineaDescuento.Descuentos.Descuento item in this.oLinea._Descuentos._Items)
            {
                lineasDescuento.Add(item._Linea);
            }
            return lineasDescuento;
        }
        #endregion
    }
}
