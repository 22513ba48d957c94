/*
 * Extends the maintenance of a ConceptoMandato record, held in _Mante, with offline control over
 * table CTRL_MCONC and id 237. After a successful base load in the After phase it calls
 * SoloLecturaOffline filtered by the record code. Deleting a stored record runs the base delete
 * first. Then, in the After phase and when the control condition for id 237 holds, it may call
 * InsertDeleteNet for the CLIENTES group and clears the control row for that code.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.global;
using System.Collections.Generic;
using static brinoria.ewbase.ewMante;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtConMan : ManteExtGenerico
    {
        private readonly string tablaExtendida = "CTRL_MCONC";
        private readonly int idTabrel = 237;

        public ManteExtConMan(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtConMan(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            // cEmpresa is filled from the global variable wc_empresa when the object is built;
            // ToString throws if that variable returns null.
            cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

        }
        public override bool _Load()
        {
            bool cargar = base._Load();
            //soloLectura
            if (cargar && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> wheres = new Dictionary<string, string>() { { "codigo", _manteExtGenericoDA.SQLString(((ConceptoMandato)this._Mante)._Codigo, 0, ' ', false) } };
                SoloLecturaOffline(new List<string>() { _manteExtGenericoDA.SQLString(idTabrel, 0, ' ', false) }, tablaExtendida, wheres);
            }
            return cargar;
        }

        public override bool _Delete()
        {
            bool borrar = true;

            // Records still being entered or waiting for a code skip the base delete and get true.
            if (((ConceptoMandato)this._Mante)._Estado != _EstadosMantenimiento.EntrandoNuevo && ((ConceptoMandato)this._Mante)._Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                borrar = base._Delete();

                // _Mante is cast again on each use, so every step reads the record currently held.
                if (!string.IsNullOrEmpty(((ConceptoMandato)this._Mante)._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.After && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // InsertDeleteNet is called only when RevisarTablaControlManten returns
                        // true; its where clause matches the deleted code.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, ((ConceptoMandato)this._Mante)._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("CLIENTES", ((ConceptoMandato)this._Mante)._DataBase, ((ConceptoMandato)this._Mante)._Tabla, 1, this.cEjercicio, " where codigo = " + _manteExtGenericoDA.SQLString(((ConceptoMandato)this._Mante)._Codigo, 0, ' ', false));
                        }

                        // Runs whether or not InsertDeleteNet was called.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, ((ConceptoMandato)this._Mante)._Codigo, "codigo", "", "", "");
                    }
                    // Only this path returns the base result; an empty code returns true.
                    return borrar;
                }
            }
            return true;
        }

    }
}
