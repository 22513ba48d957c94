/*
 * Extends the accounting-entry form with client-portal export state. `_Load` reads the entry's row
 * in the add-on's ASI_EXPORT table to decide whether it has been exported and later modified.
 * Setting `_Estado` refreshes the stamp controls shown on the form. Read-only and delete checks
 * use that state to block editing and deleting of exported entries unless the instance flag or the
 * static flags allow it. After a delete goes through, the entry's ASI_EXPORT and ASI_PROCESO rows
 * are removed by GUID. `_DescargarDatos` resets the state when the form unloads.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Interficies;
using gardenix.portalcli.Visual.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;


namespace gardenix.portalcli.Negocio.Mantes
{
    /// <summary>
    /// Every hook checks `_eBeforeAfter`, so each behaviour runs only in its Before or After phase.
    /// </summary>
    public class ExtensionAsientos : _ExtensionAsientos
    {
        private brinoria.contabilidad.Asientos _Asiento { get { return _Documento as brinoria.contabilidad.Asientos; } }
        private string _cGuid;
        /// <summary>
        /// Built lazily by `_Stamps`. The list always starts with the exported stamp and the
        /// exported-modified stamp, both hidden.
        /// </summary>
        private List<IStamp> _oStamps;
        private Estado _oEstado;
        private bool _lNoValidarSoloLectura;
        /// <summary>
        /// Static, so this value is shared by every instance. It lets any entry be deleted or
        /// edited despite its export state.
        /// </summary>
        private static bool _lPermitirEliminarAsiento = false;
        private static bool _lPermitirEliminarEstado = true;
        /// <summary>
        /// Stays true while the form or its lines panel was missing when stamps were last drawn, so
        /// `_Validar_Solo_Lectura` tries again later.
        /// </summary>
        private bool _bCargarSelloEnReadOnly = true;

        public enum Estado
        {
            /// <summary>
            /// Means the entry has no ASI_EXPORT row.
            /// </summary>
            SinRegistro = 0,
            NoModificado,
            Modificado,
            /// <summary>
            /// Set explicitly to 5. `_Delete` combines it into the current state with bitwise OR.
            /// </summary>
            Eliminando = 5,
        }
        public static bool _PermitirEliminarAsiento { get => _lPermitirEliminarAsiento; set => _lPermitirEliminarAsiento = value; }
        public static bool _PermitirEliminarEstado { get => _lPermitirEliminarEstado; set => _lPermitirEliminarEstado = value; }

        public bool _NoValidarSoloLectura { get => _lNoValidarSoloLectura; set => _lNoValidarSoloLectura = value; }
        public string _Guid
        {
            get => _cGuid;
            set
            {
                _cGuid = value;
            }
        }
        /// <summary>
        /// The setter redraws the stamps only on an actual change.
        /// </summary>
        public Estado _Estado
        {
            get => _oEstado;
            set
            {
                if (_oEstado != value)
                {
                    _oEstado = value;
                    _ShowStamps(_oEstado);
                }
            }
        }
        protected internal List<IStamp> _Stamps
        {
            get
            {
                if (_oStamps == null)
                {
                    _oStamps = new List<IStamp>();
                    _oStamps.Add(new Stamp { _Control = new SelloAsientoExportado(), _Mostrar = false });
                    _oStamps.Add(new Stamp { _Control = new SelloAsientoExportadoModificado(), _Mostrar = false });
                }

                return _oStamps;
            }

            set => _oStamps = value;
        }

        /// <summary>
        /// In the After phase, an exported entry is read-only unless one of the bypass flags is
        /// set. Otherwise the stamps are redrawn if that is still pending, and the base decides.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            if (_eBeforeAfter == TipoExecute.After && !_NoValidarSoloLectura && !_PermitirEliminarAsiento)
                return _Estado != Estado.SinRegistro;

            if (_bCargarSelloEnReadOnly)
                _ShowStamps(_Estado);

            return base._Validar_Solo_Lectura();
        }

        public override bool _Delete()
        {
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // Blocks deletion of an exported entry and writes an error that names the add-on's
                // menu option.
                if (_Estado != Estado.SinRegistro && !_NoValidarSoloLectura && !_PermitirEliminarAsiento)
                {
                    _Documento._Mensaje_Error = "No se puede eliminar un asiento exportado. Utilice las opciones de la opción de menú \"" + ((IModulo)AddonsController.Instance.AddonsManager.GetAddon(PORTALCLI._NombreAddOn))._Nombre2 + "\" para desbloquearlo.";
                    return false;
                }
            }

            if (_eBeforeAfter == TipoExecute.Before)
            {
                if ((_Estado == Estado.Modificado || _Estado == Estado.NoModificado) && !_PermitirEliminarAsiento)
                {
                    brinoria.functions.FUNCTIONS._MessageBox(
                        "Vas a eliminar un asiento que has exportado a Sage Despachos. " +
                        "Recuerda informar a tu despacho que has eliminado el asiento en el caso que ya le hayas enviado los datos exportados.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                    // NoModificado (1) OR 5 gives 5, and Modificado (2) OR 5 gives 7. Neither
                    // result is NoModificado or Modificado, so `_ShowStamps` hides every stamp.
                    // The state is still not SinRegistro, so the After branch below still cleans
                    // up.
                    _Estado |= Estado.Eliminando;
                }
            }

            if (_eBeforeAfter == TipoExecute.After)
            {
                // Removes the export rows only when the static `_PermitirEliminarEstado` allows
                // it.
                if (_Estado != Estado.SinRegistro && _PermitirEliminarEstado)
                {
                    _RemoveEstado();
                    _RemoveAsi();
                }
            }
             
            return true;
        }
        /// <summary>
        /// Looks up the export row by the entry's GUID. When no row exists, the state stays as
        /// `_DescargarDatos` left it, which is SinRegistro.
        /// </summary>
        public override bool _Load()
        {
            if (_eBeforeAfter == TipoExecute.After && _Asiento != null && !_Asiento._Documento_Vacio())
            {
                DataTable ldtAsientoExportado = new DataTable();
                _cGuid = _Asiento._Guid;

                if (DB.SQLExec("SELECT MODIFICADO FROM " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_EXPORT") +
                                             " WHERE ASI = " + DB.SQLString(_cGuid) + " ", ref ldtAsientoExportado))
                {
                    if (ldtAsientoExportado.Rows.Count > 0)
                    {
                        _Estado = (Estado)(Convert.ToBoolean(ldtAsientoExportado.Rows[0]["MODIFICADO"]) ? Estado.Modificado : Estado.NoModificado);
                    }
                }
                // The table is disposed even if the query failed.
                ldtAsientoExportado.Dispose();
            }

            return true;
        }
        public override bool _DescargarDatos()
        {
            _cGuid = string.Empty;
            _Estado = Estado.SinRegistro;
            _NoValidarSoloLectura = false;
            return base._DescargarDatos();
        }

        /// <summary>
        /// Writes the new modified flag and the modification time, and changes `_Estado` only if
        /// the UPDATE succeeds. With `tbEnviar` false the state is left unchanged. In every case
        /// the read-only check is bypassed from then on.
        /// </summary>
        public void _UpdateEstado(Estado toEnviar, bool tbEnviar = true)
        {
            if (_Estado != toEnviar)
            {
                if (tbEnviar && DB.SQLExec("UPDATE " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_EXPORT") +
                                             " SET MODIFICADO = " + DB.SQLString(toEnviar == Estado.Modificado) + ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                                             " WHERE ASI = " + DB.SQLString(_cGuid) + " "))
                {
                    _Estado = toEnviar;
                }
            }
            _NoValidarSoloLectura = true;
        }

        /// <summary>
        /// Returns true when the state ends at SinRegistro, including when there was nothing to
        /// remove.
        /// </summary>
        public bool _RemoveEstado()
        {
            if (_Estado != Estado.SinRegistro && _Remove("ASI_EXPORT"))
                _Estado = Estado.SinRegistro;

            return _Estado == Estado.SinRegistro;
        }

        public bool _RemoveAsi()
        {
            return _Remove("ASI_PROCESO");
        }

        /// <summary>
        /// Hides every stamp, then shows the one that matches NoModificado or Modificado. Any other
        /// state shows none. The stamps are drawn only when the form has an "ewpanelLineas"
        /// control.
        /// </summary>
        private void _ShowStamps(Estado toEstado)
        {
            IStamp loSello = null;
            if (_Documento._oForm != null)
            {
                Control loControlPanelLines = _Documento._oForm._FindControl("ewpanelLineas");

                _Stamps.ForEach(f => {
                    f._Mostrar = false;
                });

                switch (toEstado)
                {
                    case Estado.NoModificado:
                        loSello = _Stamps.Where(f => f._Control.GetType() == typeof(SelloAsientoExportado)).FirstOrDefault();
                        if (loSello != null)
                            loSello._Mostrar = true;
                        break;

                    case Estado.Modificado:
                        loSello = _Stamps.Where(f => f._Control.GetType() == typeof(SelloAsientoExportadoModificado)).FirstOrDefault();
                        if (loSello != null)
                            loSello._Mostrar = true;
                        break;
                }

                if (loControlPanelLines != null)
                {
                    _bCargarSelloEnReadOnly = false;
                    FunctionsPortalCli._RevisarSello(loControlPanelLines, _Stamps);
                }
            }
            else
                _bCargarSelloEnReadOnly = true;
        }

        /// <summary>
        /// Deletes from the named add-on table every row whose ASI equals the current GUID, and
        /// returns whether the statement succeeded.
        /// </summary>
        private bool _Remove(string tcTabla)
        {
            return DB.SQLExec("DELETE " + DB.SQLDatabase(PORTALCLI._NombreAddOn, tcTabla) +
                                          " WHERE ASI = " + DB.SQLString(_cGuid) + " ");
        }
    }
}
