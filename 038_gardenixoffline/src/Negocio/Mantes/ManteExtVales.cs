/*
 * Extends the generic offline maintenance for voucher records, whose key is empresa, ejercicio,
 * letra, ticket and orden, and tracks them in the CTRL_VALES control table. After a successful
 * base load it passes the quoted key values and control codes 8 and 97 to the base read-only
 * helper. Before deleting a stored voucher, when either control condition is active, it queues
 * deletion entries for two table types if the control table has the record, then removes the
 * control row. Every step casts the shared _Mante to Vales and branches on the _eBeforeAfter
 * phase.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.tpv;
using System.Collections.Generic;
using brinoria.ewbase;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtVales : ManteExtGenerico
    {
        /// <summary>
        /// Chains to the data-access constructor first, so the base is initialised before the main
        /// maintenance object is attached.
        /// </summary>
        public ManteExtVales(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        private readonly string tablaExtendida = "CTRL_VALES";

        public ManteExtVales(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA) { }

        public override bool _Load()
        {
            bool bResultado = base._Load();

            if (bResultado == true && _eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> dicValores = new Dictionary<string, string>()
                {
                    { "empresa" , _manteExtGenericoDA.SQLString(((Vales)_Mante)._Empresa)},
                    { "ejercicio" , _manteExtGenericoDA.SQLString(((Vales)_Mante)._Ejercicio)},
                    { "letra" , _manteExtGenericoDA.SQLString(((Vales)_Mante)._Letra)},
                    { "ticket" , _manteExtGenericoDA.SQLString(((Vales)_Mante)._Ticket)},
                    { "orden" , _manteExtGenericoDA.SQLString(((Vales)_Mante)._Orden)}
                };

                // The control codes travel as strings here, while the delete path checks the same
                // two codes as integers.
                SoloLecturaOffline(new List<string>() { "8", "97" }, tablaExtendida, dicValores);
            }
            return bResultado;
        }

        public override bool _Delete()
        {
            bool bResultado = true;
            // Records that are new or still waiting for a code have nothing stored yet, so the
            // method returns true without calling the base delete.
            if (((Vales)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo 
                && ((Vales)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {

                bResultado = base._Delete();

                // With an empty code the base result is discarded and the method falls through to
                // return true.
                if (!string.IsNullOrEmpty(((ewMante)(Vales)_Mante)._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.Before)
                    {
                        bool revisarEliminado = false;
                        // The control-table check takes raw key values, unlike the where clause
                        // below, which quotes each value through SQLString.
                        Dictionary<string, object> dicValores = new Dictionary<string, object>()
                        {
                            { "empresa" , ((Vales)_Mante)._Empresa},
                            { "ejercicio" , ((Vales)_Mante)._Ejercicio},
                            { "letra" , ((Vales)_Mante)._Letra},
                            { "ticket" , ((Vales)_Mante)._Ticket},
                            { "orden" , ((Vales)_Mante)._Orden}
                        };

                        string where = string.Empty;

                        where = string.Format(" where ejercicio = {0} and empresa = {1} and letra = {2} and ticket = {3} and orden = {4}",
                            _manteExtGenericoDA.SQLString(((Vales)_Mante)._Ejercicio),
                            _manteExtGenericoDA.SQLString(((Vales)_Mante)._Empresa),
                            _manteExtGenericoDA.SQLString(((Vales)_Mante)._Letra),
                            _manteExtGenericoDA.SQLString(((Vales)_Mante)._Ticket),
                            ((Vales)_Mante)._Orden);

                        // Either control 8 or control 97 is enough to trigger the offline
                        // bookkeeping.
                        if (_offlineConfig.CondicionControlMantenimiento(8)
                            || _offlineConfig.CondicionControlMantenimiento(97))
                        {
                            // The two deletion entries, for TPVCONARQUEO and TPVSINARQUEO, are
                            // queued only when the control table already holds the voucher, both
                            // with type 2 and the same where clause.
                            if (_offlineConfig.RevisarTablaControl(tablaExtendida, dicValores))
                            {
                                _offlineConfig.InsertDeleteNet("TPVCONARQUEO", ((Vales)_Mante)._DataBase, ((Vales)_Mante)._Tabla, 2, cEjercicio, where);
                                _offlineConfig.InsertDeleteNet("TPVSINARQUEO", ((Vales)_Mante)._DataBase, ((Vales)_Mante)._Tabla, 2, cEjercicio, where);
                            }
                            // The control row is removed whenever a control condition held, even
                            // if no deletion entries were queued.
                            revisarEliminado = true;
                        }

                        if(revisarEliminado)
                           _offlineConfig.DeleteTablaControlManten(tablaExtendida, dicValores);
                    }
                    return bResultado;
                }
            }
            return true;
        }
    }
}
