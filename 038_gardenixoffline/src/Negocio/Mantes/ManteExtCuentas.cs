/*
 * Adds offline-mode handling to an account record held in `_Mante` as a `Cuenta`, using the
 * control table `CTRL_CUE`. `_Load` picks a table key and relation id from the account code and
 * asks whether the record is read-only offline. When editing under deletion control, it snapshots
 * the account's secondary, giro and bank-account rows into fields. `_Save` compares the current
 * rows with that snapshot and queues one offline delete for each snapshot row no longer present.
 * `_Delete` queues a delete of the whole record. The fields set in `_Load` (`claveTab`, `idTabrel`
 * and the lists) are read by the later calls, so `_Load` has to run first on the same instance.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using static gardenix.offline.Negocio.Clases.OfflineConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using gardenix.offline.DataAccess;
using System.Data;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtCuentas : ManteExtGenerico
    {
        public ManteExtCuentas (IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : this( manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;

           
        }

        /// <summary>
        /// `idTabrel` and `claveTab` start unset and are assigned only in the After phase of
        /// `_Load`.
        /// </summary>
        private readonly string tablaExtendida = "CTRL_CUE";
        private int idTabrel;
        /// <summary>
        /// Load-time snapshots that the `Gestionar*Borrad*` methods compare against when saving.
        /// </summary>
        private List<CamposFiltroExtendido> listaSecundarias = new List<CamposFiltroExtendido>();
        private List<CamposFiltroExtendido> listaMandatos = new List<CamposFiltroExtendido>();
        private List<CamposFiltroExtendido> listaGiros = new List<CamposFiltroExtendido>();
        private List<CamposFiltro> listaCuentasBancarias = new List<CamposFiltro>();
        private string claveTab = string.Empty;
        /// <summary>
        /// Only `Clientes` is read: 0 + 41 gives relation id 41, which matches the literal `"41"`
        /// passed in the client branch.
        /// </summary>
        private enum TipoCuenta
        {
            Clientes = 0,
            Proveedores = 1,
            Mantenimientos = 3
        }
        public ManteExtCuentas(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {
        }
        #region Explotacion
        public override bool _Load()
        {
            bool ret = base._Load();
            if (ret && (_eBeforeAfter == TipoExecute.After))
            {
                Dictionary<string, string> diccionarioWhere = new Dictionary<string, string>()
                {
                    {"ejercicio" , _offlineConfig.SQLString(cEjercicio)},
                    {"codigo", _offlineConfig.SQLString( ((Cuenta)_Mante)._Codigo) }
                };

                // Client is tested first, then supplier. Any other code falls to the
                // `MANTENIMIENTOS` key with id 125.
                if(FUNCTIONS._Es_Cliente(((Cuenta)_Mante)._Codigo))
                {
                    claveTab = "CLIENTES";
                    idTabrel = (int)TipoCuenta.Clientes + 41;
                    
                    SoloLecturaOffline(new List<string> { "41" }, tablaExtendida, diccionarioWhere);
                }
                else if (FUNCTIONS._Es_Proveedor(((Cuenta)_Mante)._Codigo))
                {
                    claveTab = "PROVEED";
                    idTabrel = 314;

                    SoloLecturaOffline(new List<string> { "314" }, tablaExtendida, diccionarioWhere);
                }
                else
                {
                    claveTab = "MANTENIMIENTOS";
                    idTabrel = 125;
                    SoloLecturaOffline(new List<string> { "125" }, tablaExtendida, diccionarioWhere);
                }

                // Snapshots are taken only for an existing record being edited that is not
                // read-only and whose relation id passes `CondicionControlMantenimiento`.
                if (((Cuenta)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !bSoloLectura && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                {
                    ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, diccionarioWhere);

                    // `bControlBorrados` is checked right after `ControlBorradosOffline` and gates
                    // both the snapshot here and the comparison in `_Save`.
                    if (bControlBorrados)
                    {
                        // Each list is cleared before it is refilled. If the child collection or
                        // its items are null, the list stays empty instead of keeping rows from an
                        // earlier load.
                        listaSecundarias.Clear();

                        if (((Cuenta)_Mante)._Secundarias != null && ((Cuenta)_Mante)._Secundarias._Items != null)
                        {
                            // Secondary rows are keyed by `secundaria`, `secnivel2` and
                            // `plancont`, matching the three columns of the delete filter built
                            // later.
                            listaSecundarias = ((Cuenta)_Mante)._Secundarias._Items.Select(t => new CamposFiltroExtendido
                            {
                                campo1 = "secundaria",
                                valor1 = t._Secundaria,
                                campo2 = "secnivel2",
                                valor2 = t._Secnivel2,
                                campo3 = "plancont",
                                valor3 = t._Plancont
                            }).ToList();
                        }

                        listaGiros.Clear();

                        if (((Cuenta)_Mante)._TRelGiros != null && ((Cuenta)_Mante)._TRelGiros._Items != null)
                        {
                            listaGiros = ((Cuenta)_Mante)._TRelGiros._Items.Select(t => new CamposFiltroExtendido
                            {
                                campo1 = "giro",
                                valor1 = t._Giro,
                                campo2 = "linea",
                                valor2 = t._Linia,
                            }).ToList();
                        }

                        listaCuentasBancarias.Clear();

                        if (((Cuenta)_Mante)._TRelDatosBancarios != null && ((Cuenta)_Mante)._TRelDatosBancarios._Items != null)
                        {
                            listaCuentasBancarias = ((Cuenta)_Mante)._TRelDatosBancarios._Items.Select(t => new CamposFiltro
                            {
                                campo = "banco",
                                valor = t._Banco,
                            }).ToList();
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// In the Before phase `_Save` returns true without checking the result of the base save.
        /// Deleted children are compared only in the After phase, and that path returns the base
        /// result.
        /// </summary>
        public override bool _Save()
        {
            bool ret = base._Save();

            if (_eBeforeAfter == TipoExecute.Before)
            {
                return true;
            }

            // Without an account code no child delete filter could be built, so the comparison is
            // skipped.
            if (!string.IsNullOrEmpty(((Cuenta)_Mante)._Codigo))
            {
                GestionarSecundariasBorradas();
                GestionarGirosBorrados();
                GestionarCuentasBancariasBorradas();
            }

            return ret;
        }

        public override bool _Delete()
        {
            bool ret = true;

            // Records that are new or still waiting for a code skip the base delete and return
            // true.
            if (((Cuenta)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Cuenta)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                ret = base._Delete();

                if (!string.IsNullOrEmpty(((Cuenta)_Mante)._Codigo))
                {
                    // Unlike the save path, this also requires the base delete to have succeeded.
                    // It runs only in the Before phase for the relation id chosen in `_Load`.
                    if (ret && _eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, ((Cuenta)_Mante)._Codigo, cEjercicio,"",""))
                        {
                            // The queued delete uses the table key chosen in `_Load` (`CLIENTES`,
                            // `PROVEED` or `MANTENIMIENTOS`) and filters by `codigo`.
                            _offlineConfig.InsertDeleteNet(claveTab, ((Cuenta)_Mante)._DataBase, ((Cuenta)_Mante)._Tabla, 1,cEjercicio, " where codigo = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo));
                        }
                        // The control-table row is removed whether or not a delete was queued.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, ((Cuenta)_Mante)._Codigo, "codigo",cEjercicio,"","");
                    }
                    return ret;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the current secondaries the same way as the snapshot in `_Load`, then queues a
        /// delete of `GESTION.OTRAS` for each snapshot row not found in the current list. If the
        /// current collection is null, nothing is queued.
        /// </summary>
        private void GestionarSecundariasBorradas()
        {

            List<CamposFiltroExtendido> listaSecundariasActual = new List<CamposFiltroExtendido>();

            if (((Cuenta)_Mante)._Secundarias != null && ((Cuenta)_Mante)._Secundarias._Items != null)
            {
                listaSecundariasActual = ((Cuenta)_Mante)._Secundarias._Items.Select(t => new CamposFiltroExtendido
                {
                    campo1 = "secundaria",
                    valor1 = t._Secundaria,
                    campo2 = "secnivel2",
                    valor2 = t._Secnivel2,
                    campo3 = "plancont",
                    valor3 = t._Plancont
                }).ToList();

                if(bControlBorrados)
                {
                    // One id is shared by all deletes of this pass, and order numbers run on from
                    // `GetNewOrdenDeleteNet`. For example, a start of 7 with two removed rows
                    // gives 7 and 8.
                    string huella = _offlineConfig.GenerarRandomId();
                    int numOrden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);
                    foreach (CamposFiltroExtendido fila in listaSecundarias)
                    {
                        if (!listaSecundariasActual.Contains(fila))
                        {
                            // The filter combines the three snapshot values with the account code,
                            // each passed through `SQLString`.
                            string filtroWhere = " WHERE secundaria = " + _offlineConfig.SQLString(fila.valor1) +
                                " AND secnivel2 = " + _offlineConfig.SQLString(fila.valor2) +
                                " AND plancont = " + _offlineConfig.SQLString(fila.valor3) +
                                " AND codigo = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo);
                            _offlineConfig.InsertDeleteNet(huella, claveTab, "GESTION", "OTRAS", 0, numOrden, cEjercicio, filtroWhere);

                            numOrden++;
                        }
                    }
                 }
             }
        }

        /// <summary>
        /// Compares `giro` and `linea` pairs with the snapshot and queues deletes on
        /// `GESTION.GIRO_CUE` for the missing ones.
        /// </summary>
        private void GestionarGirosBorrados()
        {

            List<CamposFiltroExtendido> listaGirosActual = new List<CamposFiltroExtendido>();

            if (((Cuenta)_Mante)._TRelGiros != null && ((Cuenta)_Mante)._TRelGiros._Items != null)
            {
                listaGirosActual = ((Cuenta)_Mante)._TRelGiros._Items.Select(t => new CamposFiltroExtendido
                {
                    campo1 = "giro",
                    valor1 = t._Giro,
                    campo2 = "linea",
                    valor2 = t._Linia,
                }).ToList();

                if(bControlBorrados)
                {
                    string huella = _offlineConfig.GenerarRandomId();
                    int numOrden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);
                    foreach (CamposFiltroExtendido fila in listaGiros)
                    {
                        if (!listaGirosActual.Contains(fila))
                        {
                            // In this table the account is matched through the `cuenta` column,
                            // not `codigo`.
                            string filtroWhere = " WHERE giro = " + _offlineConfig.SQLString(fila.valor1) +
                                " AND linea = " + _offlineConfig.SQLString(fila.valor2) +
                                " AND cuenta = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo);
                            _offlineConfig.InsertDeleteNet(huella, claveTab, "GESTION", "GIRO_CUE", 0, numOrden, cEjercicio, filtroWhere);

                            numOrden++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares bank codes alone with the snapshot and queues deletes on `GESTION.BANC_CUE`,
        /// filtered by `banco` and `cuenta`.
        /// </summary>
        private void GestionarCuentasBancariasBorradas()
        {

            List<CamposFiltro> listaCuentasBancariasActual = new List<CamposFiltro>();

            if (((Cuenta)_Mante)._TRelDatosBancarios != null && ((Cuenta)_Mante)._TRelDatosBancarios._Items != null)
            {
                listaCuentasBancariasActual = ((Cuenta)_Mante)._TRelDatosBancarios._Items.Select(t => new CamposFiltro
                {
                    campo = "banco",
                    valor = t._Banco,
                }).ToList();

                if(bControlBorrados)
                {
                    string huella = _offlineConfig.GenerarRandomId();
                    int numOrden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);
                    foreach (CamposFiltro fila in listaCuentasBancarias)
                    {
                        if (!listaCuentasBancariasActual.Contains(fila))
                        {
                            string filtroWhere = " WHERE banco = " + _offlineConfig.SQLString(fila.valor) + " AND cuenta = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo);
                            _offlineConfig.InsertDeleteNet(huella, claveTab, "GESTION", "BANC_CUE", 0, numOrden, cEjercicio, filtroWhere);

                            numOrden++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the mandates currently stored for the client from `COMUNES.MANDATOS` through
        /// `GetOriginals`. The rows are filtered again in memory on `cliente` and compared with the
        /// `listaMandatos` field.
        /// </summary>
        private void GestionarMandatosBorrados()
        {
            List<CamposFiltroExtendido> listaMandatosActual = new List<CamposFiltroExtendido>();

            listaMandatosActual = (from r in _offlineConfig.GetOriginals("COMUNES", "MANDATOS", "cliente, linia", "cliente = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo)).AsEnumerable()
                                     where r.Field<string>("cliente") == ((Cuenta)_Mante)._Codigo
                                     select new CamposFiltroExtendido
                                     {
                                         campo1 = "cliente",
                                         valor1 = r.Field<string>("cliente"),
                                         campo2 = "linia",
                                         valor2 = r.Field<int>("linia")
                                     }).ToList();

            if(bControlBorrados)
            {
                // This local `claveTab` hides the field, so mandate deletes are always queued
                // under `CLIENTES` whatever the account type.
                string claveTab = "CLIENTES";
                string huella = _offlineConfig.GenerarRandomId();
                int numOrden = _offlineConfig.GetNewOrdenDeleteNet(claveTab);

                // Si el mandato ya no existe (se ha borrado o has cambiado de codigo el cliente) insertamos el delete para offline 
                // tanto para la tabla de mandatos como la de mandemp
                foreach (CamposFiltroExtendido fila in listaMandatos)
                {
                    // Each missing mandate produces two deletes with consecutive order numbers:
                    // the `MANDATOS` row for this client, then its `MANDEMP` row for the current
                    // company.
                    if (!listaMandatosActual.Contains(fila))
                    {
                        string filtroWhere = " WHERE RTrim(mandato) + RTrim(linia) = " + _offlineConfig.SQLString(fila.valor1) + _offlineConfig.SQLString(fila.valor2) +
                            " AND cliente = " + _offlineConfig.SQLString(((Cuenta)_Mante)._Codigo);
                        _offlineConfig.InsertDeleteNet(huella, claveTab, "COMUNES", "MANDATOS", 0, numOrden, cEjercicio, filtroWhere);
                        numOrden++;

                        filtroWhere = " WHERE mandato = " + _offlineConfig.SQLString(fila.valor1) + " AND empresa = " + _offlineConfig.SQLString(cEmpresa);
                        _offlineConfig.InsertDeleteNet(huella, claveTab, "COMUNES", "MANDEMP", 0, numOrden, cEjercicio, filtroWhere);
                        numOrden++;
                    }
                }
            }
        }
        #endregion
    }
}
