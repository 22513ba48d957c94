/*
 * Extends customer maintenance with loyalty cards kept in the CLITARJFID table. After the base
 * load, it reads the customer's rows, keeps one main card in _TarjetaPrincipal and the secondary
 * cards in _TarjetasPuntosLinea, then rebinds the attached TarjetaCliente control. After the base
 * save, it deletes every row for the customer and rewrites each secondary line plus one main-card
 * row. After the base delete, it removes those rows. Each override acts only when the base call
 * succeeded and the phase is After. The exception is _New, which rebinds the control and unlocks
 * it in every phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul.Forms;
using System.Data;
using System.ComponentModel;
using gardenix.fideliza;
using brinoria.formul;
using gardenix.fideliza.Visual.UserControls;

namespace gardenix.fideliza.Negocio.Clases
{
    public class ManteExtCliente_Fideliza : _ExtensionMante
    {
        ewMante _ewMante = null;
        FormMante _oFormMante = null;
        public gardenix.fideliza.fideliza _ofideliza = null;
        private string _cCliente = string.Empty;
        private string _cTarjetaPrincipal = string.Empty;
        /// <summary>
        /// The form extension sets this before calling _Load. _Bloquear_Controles calls it
        /// directly, so it must be set by then.
        /// </summary>
        public TarjetaCliente _TarjetaCliente;

        public string _Cliente
        {
            get { return _cCliente; }
            set { _cCliente = value; }
        }
        public string _TarjetaPrincipal
        {
            get { return _cTarjetaPrincipal; }
            set { _cTarjetaPrincipal = value; }
        }

        /// <summary>
        /// This holds only secondary cards, meaning rows whose TPrincipal names a main card.
        /// Because it is a BindingList, controls bound to it see adds and removes.
        /// </summary>
        public BindingList<TarjetasClienteLinea> _TarjetasPuntosLinea = new BindingList<TarjetasClienteLinea>();
        public ManteExtCliente_Fideliza()
        {
            _Cargar_Fideliza();
        }

        public ManteExtCliente_Fideliza(FormMante toForm)
        {
            _oFormMante = toForm;
            _ewMante = toForm._ewMante;
            _Cargar_Fideliza();
        }

        /// <summary>
        /// This looks up the add-on by name; if that add-on is not registered, _ofideliza stays
        /// null.
        /// </summary>
        private void _Cargar_Fideliza()
        {
            object raModule = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            if (raModule != null)
                _ofideliza = (gardenix.fideliza.fideliza)raModule;
        }

        public override bool _Load()
        {
            bool lOk = base._Load();
            if (lOk && _eBeforeAfter == TipoExecute.After)
            {
                // The customer code from the maintenance record becomes the filter for
                // _Consultar_datos and the key for _Save and _Delete.
                this._Cliente = _Mante._Codigo;
                DataTable tcDtTarjetas = new DataTable();
                tcDtTarjetas = _Consultar_datos();
                // The main card and the list are reset first, so a customer with no rows shows no
                // cards from the previous record.
                this._TarjetaPrincipal = "";
                this._TarjetasPuntosLinea.Clear();
                foreach (DataRow dRow in tcDtTarjetas.Rows)
                {
                    TarjetasClienteLinea tcLinea = new TarjetasClienteLinea();
                    tcLinea._Load(dRow);
                    // A blank TPrincipal marks the main card itself. For example, the rows
                    // (C1,T1,"") and (C1,T2,"T1") give main card T1 and the list [T2]. If several
                    // rows are blank, the last one read wins.
                    if (string.IsNullOrWhiteSpace(dRow["TPrincipal"].ToString()))
                        this._TarjetaPrincipal = dRow["Tarjeta"].ToString();
                    else
                        this._TarjetasPuntosLinea.Add(tcLinea);
                }
                if (this._TarjetaCliente != null)
                    this._TarjetaCliente._Binding();
            }
            return lOk;
        }

        public override bool _New(string tcCodigo = "")
        {
            bool lOk = base._New(tcCodigo);
            if (lOk && _eBeforeAfter == TipoExecute.After)
            {
                this._Cliente = _Mante._Codigo;
                this._TarjetaPrincipal = "";
                this._TarjetasPuntosLinea.Clear();
            }
            // This step runs outside the phase check, so it rebinds and unlocks the control on
            // every _New call, even when the base call fails.
            if (_TarjetaCliente != null)
            {
                this._TarjetaCliente._Binding();
                this._TarjetaCliente._BloquearControles(false);
            }
            return lOk;
        }

        public override bool _Save()
        {
            bool lOk = base._Save();
            if (lOk && _eBeforeAfter == TipoExecute.After)
            {
                // Deleting all of the customer's rows before rewriting them drops any card removed
                // from the list. The delete is skipped when the code is blank.
                if (!string.IsNullOrWhiteSpace(_Cliente))
                {
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "CLITARJFID") +
                          " WHERE cliente = " + DB.SQLString(_Cliente));
                }
                foreach (TarjetasClienteLinea dRow in this._TarjetasPuntosLinea)
                {
                    // The &= keeps saving the remaining lines after a failure; the final result is
                    // false if any single save fails.
                    lOk &= dRow._Save();
                }
                // The main card is written with TPrincipal left empty, matching the
                // blank-TPrincipal rule in _Load. If _TarjetaPrincipal is empty,
                // TarjetasClienteLinea._Save writes nothing for it.
                TarjetasClienteLinea tcLineaPr = new TarjetasClienteLinea();
                // The _Cliente setter first checks that the code exists in CLIENTES. If it does
                // not, the field stays empty and no main-card row is written.
                tcLineaPr._Cliente = this._Cliente;
                tcLineaPr._Tarjeta = this._TarjetaPrincipal;
                lOk &= tcLineaPr._Save();
                return lOk;
            }
            else
                return lOk;
        }

        public override bool _Delete()
        {
            bool lOk = base._Delete();
            if (lOk && _eBeforeAfter == TipoExecute.After)
            {
                if (!string.IsNullOrWhiteSpace(_Cliente))
                {
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "CLITARJFID") +
                          " WHERE cliente = " + DB.SQLString(_Cliente));
                }
                // After a successful base delete in the After phase, this returns true whatever
                // the DELETE statement did.
                return true;
            }
            else
                return lOk;
        }

        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            _TarjetaCliente._BloquearControles(tlReadOnly);
        }

        /// <summary>
        /// With a blank customer code the WHERE clause is empty, so the query returns every row in
        /// CLITARJFID.
        /// </summary>
        private DataTable _Consultar_datos()
        {
            DataTable dtDatos = new DataTable(); 
            string where = string.Empty;
            if (!string.IsNullOrWhiteSpace(_Cliente))
            {
                where = string.Format(@"WHERE CLIENTE = {0} ", DB.SQLString(_Cliente));
            }
            DB.SQLExec(string.Format(@"SELECT * FROM {0} {1} ", DB.SQLDatabase("TUEFID", "CLITARJFID"), where), ref dtDatos);
            return dtDatos;
        }

        /// <summary>
        /// This keeps only lines with a blank _TarjetaPrincipal. It iterates over a ToList copy
        /// because removing from the BindingList inside its own foreach would throw.
        /// </summary>
        public void _InicializarListaSecundarias()
        {
            foreach (TarjetasClienteLinea Tarjeta in this._TarjetasPuntosLinea.ToList())
            {
                if (!string.IsNullOrWhiteSpace(Tarjeta._TarjetaPrincipal))
                    this._TarjetasPuntosLinea.Remove(Tarjeta);
            }
        }

        /// <summary>
        /// This removes every line whose card equals the argument after trimming both sides, so
        /// duplicate entries all go. It works on a ToList copy for the same reason as above.
        /// </summary>
        public void _EliminarTarjetaSecundaria(string tcSecundaria)
        {
            foreach (TarjetasClienteLinea Tarjeta in this._TarjetasPuntosLinea.ToList())
            {
                if (Tarjeta._Tarjeta.Trim() == tcSecundaria.Trim())
                    this._TarjetasPuntosLinea.Remove(Tarjeta);

            }
        }
    }
}
