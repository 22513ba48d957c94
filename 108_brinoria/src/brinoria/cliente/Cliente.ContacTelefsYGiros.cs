/*
 * Keeps a customer's contact and phone lines as a grid-edited collection nested in Cliente, plus a
 * Giros collection keyed by customer code. ContacTelefs picks its table and columns from the
 * wl_torbetro global flag, then adds the sync columns the database actually has. Each ContacTelef
 * line writes edits through its parent: changed values set the parent's _llModificado flag and
 * call _Exportar_Null. _Save turns the in-memory lines into fresh telf_cli and cont_cli rows,
 * stores the resulting line numbers back on each line, and then lets the base class persist the
 * main table.
 */
namespace brinoria.cliente
{
    using Microsoft.VisualBasic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using brinoria;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using brinoria.reports;
    using brinoria.tpv;
    using Sage.Zip;
    using CallaBex.Onboarding.Interfaces;
    using CallaBex.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Json;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Serialization;

    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        public partial class ContacTelefs : ewManteTRel<ContacTelefs.ContacTelef, ContacTelefs.Clave>
        {
            /// <summary>
            /// Key for the contact lines: the customer part is marked as a filter, so one
            /// customer's lines are loaded together, and the line part is marked as the per-row
            /// line field.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Cliente
                {
                    get;
                    set;
                }

                public ClaveTRel _Linia
                {
                    get;
                    set;
                }

                public Clave()
                {
                    this._Cliente = new ClaveTRel();
                    this._Cliente._EsFiltro = true;
                    this._Linia = new ClaveTRel();
                    this._Linia._EsCampoLinea = true;
                }
            }

            /// <summary>
            /// One grid row. It needs its parent collection set through _Parent before any tracked
            /// setter runs, because those setters write to the parent.
            /// </summary>
            public class ContacTelef : ILinTRel
            {
                private string _cCliente = "";
                private int _nTipo = (int)Tipo.Contacto;
                private string _cPersona = "";
                private string _cCargo = "";
                private string _cEmail = "";
                private string _cTelefono = "";
                private string _cObserva = "";
                private string _cFacebook = "";
                private string _cTwitter = "";
                private string _cSkype = "";
                private int _nLinia = 0;
                private int _nLinContCli = 0;
                private int _nLinTelefCli = 0;
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private DateTime? _dImportar = null;
                private DateTime? _dExportar = null;
                private int _nCom_estado = 0;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private string _cSucursal = "";
                private bool _bPredet = false;
                private string _cGuid_Id = "";
                /// <summary>
                /// DateTime.MinValue marks "not yet stamped"; the _Created getter replaces it on
                /// first read.
                /// </summary>
                private DateTime _dCreated = DateTime.MinValue;
                private DateTime? _dModified = null;
                private bool _bVisible = true;

                /// <summary>
                /// Back reference to the owning collection. It is the shared state through which
                /// every line reports changes and through which _Predet reaches its sibling lines.
                /// </summary>
                private Cliente.ContacTelefs loParent;

                public string _Cliente
                {
                    get { return this._cCliente; }
                    set
                    {
                        // Only a real change marks the collection as modified and calls
                        // _Exportar_Null; assigning the same value again does nothing.
                        if (value != this._cCliente)
                        {
                            this.loParent._llModificado = true;
                            this._cCliente = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _Tipo
                {
                    get { return this._nTipo; }
                    set
                    {
                        if (value != _nTipo)
                        {
                            this.loParent._llModificado = true;
                            this._nTipo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Text view of _nTipo for the grid combo. The getter parses the stored number back
                /// into Tipo and returns its Description; for example, 2 gives "General".
                /// </summary>
                public string _TipoCombo
                {
                    get { return ExtensionesControles.__GetDescription((Tipo)Enum.Parse(typeof(Tipo), Convert.ToString(this._nTipo))); }
                    set
                    {
                        if (ExtensionesControles.__GetDescription(Tipo.General) == value)
                            this._nTipo = Convert.ToInt32(Tipo.General);
                        else
                            this._nTipo = Convert.ToInt32(Tipo.Contacto);
                    }
                }

                public string _Persona
                {
                    get { return this._cPersona; }
                    set
                    {
                        if (value != this._cPersona)
                        {
                            this.loParent._llModificado = true;
                            this._cPersona = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
                [DefaultValue("")]
                public string _Cargo
                {
                    get { return this._cCargo; }
                    set
                    {
                        // Null becomes "" and the value is trimmed before the comparison, so "
                        // GERENTE " and "GERENTE" count as the same cargo and cause no
                        // modification.
                        if (value == null)
                            value = "";
                        else
                            value = value.Trim();
                        if (value != this._cCargo)
                        {
                            this.loParent._llModificado = true;
                            this._cCargo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
                public string _Email
                {
                    get { return this._cEmail; }
                    set
                    {
                        // Same normalisation as _Cargo. It also turns the all-space email that the
                        // new-row handler assigns into "".
                        if (value == null)
                            value = "";
                        else
                            value = value.Trim();
                        if (value != this._cEmail)
                        {
                            this.loParent._llModificado = true;
                            this._cEmail = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Telefono
                {
                    get { return this._cTelefono; }
                    set
                    {
                        if (value != this._cTelefono)
                        {
                            this.loParent._llModificado = true;
                            this._cTelefono = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Observa
                {
                    get { return this._cObserva; }
                    set
                    {
                        if (value != this._cObserva)
                        {
                            this.loParent._llModificado = true;
                            this._cObserva = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Facebook
                {
                    get { return this._cFacebook; }
                    set
                    {
                        if (value != this._cFacebook)
                        {
                            this.loParent._llModificado = true;
                            this._cFacebook = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Twitter
                {
                    get { return this._cTwitter; }
                    set
                    {
                        if (value != this._cTwitter)
                        {
                            this.loParent._llModificado = true;
                            this._cTwitter = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Skype
                {
                    get { return this._cSkype; }
                    set
                    {
                        if (value != this._cSkype)
                        {
                            this.loParent._llModificado = true;
                            this._cSkype = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _Linia
                {
                    get { return this._nLinia; }
                    set
                    {
                        if (value != this._nLinia)
                        {
                            this.loParent._llModificado = true;
                            this._nLinia = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Unlike the editable fields, this setter and _LinTelfCli do not set
                /// _llModificado; they only call _Exportar_Null when the value changes. This is why
                /// _Save can assign line numbers without the assignments themselves marking the
                /// lines as edited.
                /// </summary>
                public int _LinContCli
                {
                    get { return this._nLinContCli; }
                    set
                    {
                        if (value != this._nLinContCli)
                        {
                            this._nLinContCli = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public int _LinTelfCli
                {
                    get { return this._nLinTelefCli; }
                    set
                    {
                        if (value != this._nLinTelefCli)
                        {
                            this._nLinTelefCli = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Guid_Exp
                {
                    get { return this._cGuid_Exp; }
                    set { this._cGuid_Exp = value; }
                }

                public string _Guid
                {
                    get { return this._cGuid; }
                    set { this._cGuid = value; }
                }

                public DateTime? _Importar
                {
                    get { return this._dImportar; }
                    set { this._dImportar = value; }
                }

                public DateTime? _Exportar
                {
                    get { return this._dExportar; }
                    set { this._dExportar = value; }
                }

                public Int32 _Com_estado
                {
                    get { return this._nCom_estado; }
                    set { this._nCom_estado = value; }
                }

                public DateTime _Com_fecha
                {
                    get { return this._dCom_fecha; }
                    set { this._dCom_fecha = value; }
                }

                public DateTime _Com_ini
                {
                    get { return this._dCom_ini; }
                    set { this._dCom_ini = value; }
                }

                public string _Sucursal
                {
                    get { return this._cSucursal; }
                    set { this._cSucursal = value; }
                }

                public bool _Predet
                {
                    get { return this._bPredet; }
                    set
                    {
                        // The parent flag is set before the sibling loop, so the parent counts as
                        // modified even when the value is set to false.
                        if (value != this._bPredet)
                        {
                            this.loParent._llModificado = true;
                            this._bPredet = value;
                            if ((this._bPredet) && (this.loParent != null))
                            {
                                foreach (ContacTelef lo in this.loParent._Items)
                                {
                                    if (!ReferenceEquals(lo, this))
                                        lo._Predet = false;
                                }
                            }
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                public string _Guid_Id
                {
                    get
                    {
                        // A blank or whitespace id is replaced on first read by a new upper-case
                        // GUID, and the collection is marked modified so that id gets stored.
                        if (String.IsNullOrWhiteSpace(this._cGuid_Id))
                        {
                            _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                            loParent._llModificado = true;
                        }
                        return this._cGuid_Id;
                    }
                    set { this._cGuid_Id = value; }
                }

                public DateTime _Created
                {
                    get
                    {
                        // The first read stamps the current time and marks the collection
                        // modified, so a line that has never been saved gets its creation time
                        // when something first asks for it.
                        if (this._dCreated == DateTime.MinValue)
                        {
                            this._dCreated = DateTime.Now;
                            loParent._llModificado = true;
                        }
                        return this._dCreated;
                    }
                    set { this._dCreated = value; }
                }

                public DateTime? _Modified
                {
                    get { return this._dModified; }
                    set { this._dModified = value; }
                }

                public bool _Visible
                {
                    get { return this._bVisible; }
                    set { this._bVisible = value; }
                }


                /// <summary>
                /// The setter casts to ContacTelefs, so assigning any other type throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { loParent = (ContacTelefs)value; } }

                /// <summary>
                /// A line counts as filled when at least one of cargo, email, person or phone has
                /// non-space text. Notes and the social fields alone do not count, and rows padded
                /// only with spaces count as empty. _Save skips such rows.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !String.IsNullOrWhiteSpace(_Cargo) ||
                            !String.IsNullOrWhiteSpace(_Email) ||
                            !String.IsNullOrWhiteSpace(_Persona) ||
                            !String.IsNullOrWhiteSpace(_Telefono);
                }
            }

            public enum Tipo
            {
                [Description("Todos")] Todos = 0,
                [Description("Contacto")] Contacto,
                [Description("General")] General
            }

            public enum TiposCargos
            {
                /// <summary>
                /// The empty description makes a blank choice the first entry of the Cargo combo
                /// list.
                /// </summary>
                [Description("")] SinCargo = 0,
                [Description("DIRECTOR")] Director,
                [Description("GERENTE")] Gerente,
                [Description("COMERCIAL")] Comercial,
                [Description("SECRETARIA")] Secretaria,
                [Description("COMUNICADO")] Comunicado
            }

            /// <summary>
            /// Rewrites telf_cli and cont_cli for this customer from the in-memory lines, then lets
            /// the base class persist the main table. The rewrite runs only when there is a
            /// customer code, the wl_torbetro flag is off and something changed. The base save always
            /// runs, and the modified flag is always cleared afterwards, whatever the base save
            /// returns.
            /// </summary>
            public override bool _Save()
            {
                // The customer code comes from the key's _Cliente value. An empty or whitespace
                // code skips the table rewrite but still runs the base save.
                string lcCliente = Convert.ToString(this._Claves._Cliente._Valor);
                if (!String.IsNullOrWhiteSpace(lcCliente) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && this._llModificado)
                {
                    ///////////////////////////// GESTION. TELF_CLI
                    //elimina los teléfonos q tenia y vuelve a empezar
                    DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "telf_cli") + " where cliente=" + DB.SQLString(lcCliente));
                    // Phone lines are numbered from 1 and count only filled rows that have a
                    // phone. For example, with A (phone), B (email only) and C (phone), A gets 1,
                    // B gets 0 and C gets 2.
                    int lnLinea = 0;
                    foreach (ContacTelef o in this._Items)
                    {
                        if (o.Fila_Plena())
                        {
                            if (!String.IsNullOrWhiteSpace(o._Telefono))
                            {
                                lnLinea++;
                                // The orden column stores 1 for the default line and 0 for every
                                // other line.
                                DB.SQLExec("insert into " + DB.SQLDatabase("telf_cli") + " (cliente, linea, telefono, texto, orden) values(" + DB.SQLString(lcCliente) + ", " + DB.SQLString(lnLinea) + ", " + DB.SQLString(o._Telefono) + ", " + DB.SQLString(o._Observa) + ", " + DB.SQLString(o._Predet ? 1 : 0) + ")");
                                o._LinTelfCli = lnLinea;
                            }
                            else
                            {
                                o._LinTelfCli = 0;
                            }
                        }
                        else
                        {
                            o._LinTelfCli = 0;
                        }
                    }
                    ///////////////////////////// GESTION. CONT_CLI
                    //elimina los contactos q tenia y vuelve a empezar
                    DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "cont_cli") + " where cliente=" + DB.SQLString(lcCliente));
                    // Contact lines use their own counter over every filled row. In the same
                    // example A, B and C get 1, 2 and 3, so a line's two numbers can differ.
                    int lnLinea2 = 0;
                    foreach (ContacTelef o in this._Items)
                    {
                        if (o.Fila_Plena())
                        {
                            // This test is the same condition as Fila_Plena, so inside the outer
                            // if it always passes.
                            if (!(String.IsNullOrWhiteSpace(o._Persona) && String.IsNullOrWhiteSpace(o._Cargo) && String.IsNullOrWhiteSpace(o._Email) && String.IsNullOrWhiteSpace(o._Telefono)))
                            {
                                lnLinea2++;
                                DB.SQLExec("insert into " + DB.SQLDatabase("cont_cli") + " (cliente, linea, persona, cargo, email, telefono, orden) values(" + DB.SQLString(lcCliente) + ", " + DB.SQLString(lnLinea2) + ", " + DB.SQLString(o._Persona) + ", " + DB.SQLString(o._Cargo) + ", " + DB.SQLString(o._Email) + ", " + DB.SQLString(o._Telefono) + ", " + DB.SQLString(o._Predet ? 1 : 0) + ")");
                                o._LinContCli = lnLinea2;
                            }
                            else
                            {
                                o._LinContCli = 0;
                            }
                        }
                        else
                        {
                            o._LinContCli = 0;
                        }
                    }
                }
                // The base save runs after the loops, so the _LinContCli and _LinTelfCli values
                // just assigned are stored with the rows. In the non-wl_torbetro layout those
                // values are mapped to the Lincontcli and Lintelfcli columns.
                bool lbOk = base._Save();
                // The flag is cleared even when the base save returns false, so a retry will not
                // rewrite telf_cli and cont_cli unless the user edits again.
                this._llModificado = false;
                return lbOk;
            }

            /// <summary>
            /// Picks the table and column set by the wl_torbetro flag. With it on, the grid works
            /// directly on Cont_cli with a reduced column set. With it off, it uses Contlf_cli,
            /// which has the full set of type, notes, social handles and the links to the phone and
            /// contact tables.
            /// </summary>
            private void CrearEstructura()
            {
                // _Tabla has to be set before _getTiposCargos runs inside the _AddCampoTRel calls
                // below, because that query reads this._Tabla.
                _DataBase = "Gestion";
                _Condicion = "";
                if (((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))))
                {
                    _Tabla = "Cont_cli";
                    _AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                    _AddCampoTRel("_Predet", "Orden", true, true, true, "Predet.", gridColumnsTypes.Lógico, null, 0m, null, "");
                    _AddCampoTRel("_Persona", "Persona", true, true, true, "Persona");
                    _AddCampoTRel("_Cargo", "Cargo", true, true, true, "Cargo", gridColumnsTypes.ComboEditable, null, 0m, _getTiposCargos(), "");
                    _AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono");
                    _AddCampoTRel("_Email", "Email", true, true, true, "Email");
                    _AddCampoTRel("_Linia", "Linea", false, true, false, "");
                }
                else
                {
                    _Tabla = "Contlf_cli";
                    _AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                    _AddCampoTRel("_Tipo", "Tipo", false, true, false, "");
                    // Bound with an empty column name; the grid shows this combo for the user and
                    // writes the choice back into _Tipo through the _TipoCombo setter.
                    _AddCampoTRel("_TipoCombo", "", true, false, true, "Tipo", gridColumnsTypes.Combo, null, 0m, new List<object>() { "Contacto", "General" }, "");
                    _AddCampoTRel("_Predet", "Predet", true, true, true, "Predet.", gridColumnsTypes.Lógico, null, 0m, null, "");
                    _AddCampoTRel("_Persona", "Persona", true, true, true, "Persona");
                    _AddCampoTRel("_Cargo", "Cargo", true, true, true, "Cargo", gridColumnsTypes.ComboEditable, null, 0m, _getTiposCargos(), "");
                    _AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono");
                    _AddCampoTRel("_Observa", "Observa", true, true, true, "Observ.");
                    _AddCampoTRel("_Email", "Email", true, true, true, "Email");
                    _AddCampoTRel("_Facebook", "Facebook", true, true, true, "Facebook");
                    _AddCampoTRel("_Twitter", "Twitter", true, true, true, "Twitter");
                    _AddCampoTRel("_Skype", "Skype", false, true, true, "Skype");
                    _AddCampoTRel("_Linia", "Linea", false, true, false, "");
                    _AddCampoTRel("_LinContCli", "Lincontcli", false, true, false, "");
                    _AddCampoTRel("_LinTelfCli", "Lintelfcli", false, true, false, "");
                }

                //////////////////// BLOQUE DE COMPATIBILIDAD PARA VERSIONES ANTERIORES ////////////////////
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid"))
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_exp"))
                {
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar"))
                {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_id"))
                {
                    // If Guid_id and Created are mapped, reading them during persistence goes
                    // through the lazy getters, which fill in an id and timestamp for lines that
                    // lack them.
                    _AddCampoTRel("_Guid_Id", "Guid_id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Created"))
                {
                    _AddCampoTRel("_Created", "Created", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                ////campo de sincro en la nube -----
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Modified"))
                {
                    _AddCampoTRel("_Modified", "Modified", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                //////////////////// BLOQUE DE COMPATIBILIDAD PARA VERSIONES ANTERIORES ////////////////////
            }

            /// <summary>
            /// The base configuration runs first, since it is what provides _ManteGrid. The handler
            /// and per-column filtering are attached only when a grid exists.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                if (_ManteGrid != null)
                {
                    _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(ContacTelfs_ManteGrid__DataSource_Row_New_Event);
                    _ManteGrid._Grid._FiltrarPorColumna = true;
                }
            }

            private void ContacTelfs_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // A new row becomes the default only when the grid holds at most one row (the row
                // just added), so the first line of an empty customer is preselected.
                this._CurrentItem._Predet = _ManteGrid._Grid.Rows.Count <= 1;
                // Each assignment goes through the line's setter, so a new row marks the
                // collection modified and calls _Exportar_Null. Email and Cargo end up "" after
                // trimming, while the other fields keep their space padding of the fixed lengths
                // shown.
                this._CurrentItem._Cargo = "";
                this._CurrentItem._Email = new string(' ', 150);
                this._CurrentItem._Facebook = new string(' ', 254);
                this._CurrentItem._Twitter = new string(' ', 254);
                this._CurrentItem._Skype = new string(' ', 100);
                this._CurrentItem._Telefono = new string(' ', 15);
                this._CurrentItem._Observa = new string(' ', 150);
                this._CurrentItem._Persona = new string(' ', 30);
            }

            /// <summary>
            /// Builds the Cargo combo list: first the descriptions of TiposCargos in enum order,
            /// starting with the blank, then any other distinct cargo text already stored in the
            /// current table.
            /// </summary>
            private List<object> _getTiposCargos()
            {
                List<object> loLista = new List<object>();
                //Añadir los tipos de cargos del Enum
                foreach (var tipo in System.Enum.GetValues(typeof(TiposCargos)).Cast<TiposCargos>())
                    loLista.Add(FUNCTIONS._GetEnumDescription(tipo));
                //Añadir los tipos de cargos de la base de datos.
                string strEnumValues = string.Join(", ", System.Enum.GetValues(typeof(TiposCargos))
                                                .Cast<TiposCargos>()
                                                .Select(s => DB.SQLString(FUNCTIONS._GetEnumDescription(s))));
                string lcSql = "select distinct cargo from " + DB.SQLDatabase("GESTION", this._Tabla) + " where cargo NOT IN ('', " + strEnumValues + ")";
                DataTable loTablaCargos = new DataTable();
                DB.SQLExec(lcSql, ref loTablaCargos);
                if (loTablaCargos.Rows.Count > 0)
                {
                    foreach (DataRow row in loTablaCargos.Rows)
                        loLista.Add(row["cargo"].ToString().Trim());
                }
                // The DataTable is released through FUNCTIONS once its rows have been copied into
                // the list, before the list is returned.
                FUNCTIONS._DisposeDatatable(loTablaCargos);
                //Devolver la lista
                return loLista;
            }
        }

        public partial class Giros : ewManteTRel<Giros.Giro, Giros.Clave>
        {
            public override string _NombreManteTRel
            {
                get
                {
                    // Fixed name this collection reports through _NombreManteTRel.
                    return "Giros";
                }
            }

            public Giros()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The structure is built first and only then is the key's customer value set, so the
            /// key exists when the code is assigned.
            /// </summary>
            public Giros(string tcCodigoCliente)
            {
                CrearEstructura();
                this._Claves._Cliente._Valor = tcCodigoCliente;
            }
        }
    }
}
