/*
 * Maintains language records in table IDIOMA of the GESTION database, keyed by company and code,
 * with fourteen string fields such as ALBAVEN and FACTUCOM held in _lisCampos. The code is stored
 * as "company|code": the _Codigo setter splits and pads it and moves _Empresa, and a change of
 * _Empresa narrows navigation and browsing to that company. _New fills the document fields from
 * the factucnf row of the global company. _Save copies a saved language to each company returned
 * by the data access object that still lacks it and links report templates. _Delete refuses while
 * any of six other tables still uses the code.
 */
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente
{
    public class Idiomas : ewMante
    {
        /// <summary>
        /// Returns only the part after the first "|", for example "01|005" gives "005"; a value
        /// without "|" is returned whole.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                string lcCodigo = base._Codigo;
                lcCodigo = lcCodigo.Contains("|") ? lcCodigo.Substring(lcCodigo.IndexOf("|") + 1) : lcCodigo;
                return lcCodigo;
            }
            // value must not be null. Without "|" the current _Empresa is kept; with it, the text
            // before the first "|" is the company and the rest is the code, so "02|7" gives
            // company "02" and code "007", stored as "02|007".
            set
            {
                string lcCodigo;
                string lcEmpresa;
                if (!value.Contains("|"))
                {
                    lcCodigo = value;
                    lcEmpresa = _Empresa;
                }
                else
                {
                    lcEmpresa = value.Substring(0, value.IndexOf("|"));
                    lcCodigo = value.Substring(value.IndexOf("|") + 1);
                }

                // Short codes are padded to three digits, for example "5" becomes "005", except
                // when _Torbetro is set.
                if (!string.IsNullOrEmpty(lcCodigo) && lcCodigo.Length < 3 && !_Torbetro)
                    lcCodigo = lcCodigo.PadLeft(3, '0');

                // The company is set before the composite code is stored; when the record has no
                // EMPRESA field this assignment has no effect.
                _Empresa = lcEmpresa;
                base._Codigo = string.Format("{0}|{1}", lcEmpresa, lcCodigo);

                if (String.IsNullOrWhiteSpace(lcCodigo))
                    _Empresa = lcEmpresa;
            }
        }

        public string _Empresa
        {
            // Falls back to the global wc_empresa when there is no EMPRESA field or its new value
            // is blank.
            get
            {
                if (_lisCampos.ContainsKey("EMPRESA"))
                {
                    if (string.IsNullOrWhiteSpace(_lisCampos["EMPRESA"]._NewVal.ToString()))
                    {
                        return EW_GLOBAL._GetVariable("wc_empresa").ToString();
                    }
                    return _lisCampos["EMPRESA"]._NewVal.ToString();
                }
                else
                {
                    return EW_GLOBAL._GetVariable("wc_empresa").ToString();
                }
            }
            // Ignored when there is no EMPRESA field or the value is unchanged; otherwise stores
            // the value and makes both Navegacion._Condicion and _Browser_Condicion select only
            // rows of that company.
            set
            {
                if (_lisCampos.ContainsKey("EMPRESA") && !Convert.ToString(_lisCampos["EMPRESA"]._NewVal).Equals(value))
                {
                    _lisCampos["EMPRESA"]._NewVal = value;
                    Navegacion._Condicion = " empresa = " + DB.SQLString(value);

                    _Browser_Condicion = "EMPRESA = " + DB.SQLString(value);
                }
            }
        }

        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        /// <summary>
        /// Created on first use with the company and code current at that moment, then cached;
        /// _Load drops the cache, so after a code change without a load the cached object still
        /// holds the old pair.
        /// </summary>
        public ReportTemplates _ReportTemplates
        {
            get
            {
                if (_oReportTemplates == null)
                    _oReportTemplates = new ReportTemplates(this._Empresa, this._Codigo, true);

                return _oReportTemplates;
            }
        }

        /// <summary>
        /// Each document property here and below maps to the _lisCampos field of the same name in
        /// capitals: the getter returns an empty string when the field is absent, and the setter
        /// then does nothing.
        /// </summary>
        public string _Albaven
        {
            get
            {
                if (_lisCampos.ContainsKey("ALBAVEN"))
                    return _lisCampos["ALBAVEN"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("ALBAVEN"))
                    _lisCampos["ALBAVEN"]._NewVal = value;
            }
        }

        public string _Factuven
        {
            get
            {
                if (_lisCampos.ContainsKey("FACTUVEN"))
                    return _lisCampos["FACTUVEN"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("FACTUVEN"))
                    _lisCampos["FACTUVEN"]._NewVal = value;
            }
        }

        public string _Pediven
        {
            get
            {
                if (_lisCampos.ContainsKey("PEDIVEN"))
                {
                    return _lisCampos["PEDIVEN"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("PEDIVEN"))
                {
                    _lisCampos["PEDIVEN"]._NewVal = value;
                }
            }
        }

        public string _Depoven
        {
            get
            {
                if (_lisCampos.ContainsKey("DEPOVEN"))
                {
                    return _lisCampos["DEPOVEN"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("DEPOVEN"))
                {
                    _lisCampos["DEPOVEN"]._NewVal = value;
                }
            }
        }

        public string _Presuven
        {
            get
            {
                if (_lisCampos.ContainsKey("PRESUVEN"))
                    return _lisCampos["PRESUVEN"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("PRESUVEN"))
                    _lisCampos["PRESUVEN"]._NewVal = value;
            }
        }

        public string _Presuven2
        {
            get
            {
                if (_lisCampos.ContainsKey("PRESUVEN2"))
                    return _lisCampos["PRESUVEN2"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("PRESUVEN2"))
                    _lisCampos["PRESUVEN2"]._NewVal = value;
            }
        }

        public string _Ticket
        {
            get
            {
                if (_lisCampos.ContainsKey("TICKET"))
                {
                    return _lisCampos["TICKET"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("TICKET"))
                {
                    _lisCampos["TICKET"]._NewVal = value;
                }
            }
        }

        public string _Entrega
        {
            get
            {
                if (_lisCampos.ContainsKey("ENTREGA"))
                {
                    return _lisCampos["ENTREGA"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("ENTREGA"))
                {
                    _lisCampos["ENTREGA"]._NewVal = value;
                }
            }
        }

        public string _Vale
        {
            get
            {
                if (_lisCampos.ContainsKey("VALE"))
                {
                    return _lisCampos["VALE"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("VALE"))
                {
                    _lisCampos["VALE"]._NewVal = value;
                }
            }
        }

        public string _Albacom
        {
            get
            {
                if (_lisCampos.ContainsKey("ALBACOM"))
                    return _lisCampos["ALBACOM"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("ALBACOM"))
                    _lisCampos["ALBACOM"]._NewVal = value;
            }
        }

        public string _Factucom
        {
            get
            {
                if (_lisCampos.ContainsKey("FACTUCOM"))
                    return _lisCampos["FACTUCOM"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("FACTUCOM"))
                    _lisCampos["FACTUCOM"]._NewVal = value;
            }
        }

        public string _Pedicom
        {
            get
            {
                if (_lisCampos.ContainsKey("PEDICOM"))
                {
                    return _lisCampos["PEDICOM"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("PEDICOM"))
                {
                    _lisCampos["PEDICOM"]._NewVal = value;
                }
            }
        }

        public string _Precom
        {
            get
            {
                if (_lisCampos.ContainsKey("PRECOM"))
                    return _lisCampos["PRECOM"]._NewVal.ToString();
                else
                    return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("PRECOM"))
                    _lisCampos["PRECOM"]._NewVal = value;
            }
        }

        public string _Depcom
        {
            get
            {
                if (_lisCampos.ContainsKey("DEPCOM"))
                {
                    return _lisCampos["DEPCOM"]._NewVal.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (_lisCampos.ContainsKey("DEPCOM"))
                {
                    _lisCampos["DEPCOM"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Used by _Delete and _Save; the constructor always assigns it a non-null object.
        /// </summary>
        private IIdiomasDA _idiomasDA;
        private ReportTemplates _oReportTemplates;

        /// <summary>
        /// Constructors without a data access object use a new IdiomasDA; those without a code
        /// leave the record without one.
        /// </summary>
        public Idiomas() : this(null, new IdiomasDA())
        {
            
        }

        public Idiomas(string tcCodigo) : this(tcCodigo, new IdiomasDA())
        {
            
        }

        public Idiomas(IIdiomasDA idiomasDA) : this(null, idiomasDA)
        {
            
        }

        /// <summary>
        /// The base receives idiomasDA as given, possibly null, while this class falls back to a
        /// new IdiomasDA. A code, when given, is assigned only after _Init; a null or empty
        /// tcCodigo leaves the code unset.
        /// </summary>
        public Idiomas(string tcCodigo, IIdiomasDA idiomasDA) : base(false, idiomasDA)
        {
            _idiomasDA = idiomasDA ?? new IdiomasDA();
            _Init();

            if (!String.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        /// <summary>
        /// Binds the record to IDIOMA with key EMPRESA,CODIGO and limits navigation and the browser
        /// to rows of the company that _Empresa returns at this moment; the browser lists CODIGO
        /// and NOMBRE with EMPRESA hidden.
        /// </summary>
        private void _Init()
        {
            _Clave = "EMPRESA,CODIGO";
            _DataBase = "GESTION";
            _Tabla = "IDIOMA";
            _TituloMantenimiento = "Mantenimiento de Idiomas";

            _Pregunta_Borrar = "¿Desea eliminar el registro?";
            _Pantalla = "IDIOMA";
            _FormManteBaseType = typeof(frmIdiomas);
            Navegacion._Condicion = " empresa = " + DB.SQLString(this._Empresa);
            _Browser_Condicion = "EMPRESA = " + DB.SQLString(this._Empresa);
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Campos_No_Visibles = "EMPRESA";
            _Browser_Clave = "EMPRESA, CODIGO";
        }

        /// <summary>
        /// Clearing the cache after loading makes the next _ReportTemplates access build templates
        /// for the loaded company and code.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            _oReportTemplates = null;
        }

        public override bool _Delete()
        {
            // The six usage checks run in order and stop at the first hit: _Error_Message names
            // the table, and false is returned before anything is deleted. For example, a code
            // used in both PAISES and CLIENTES reports only PAISES.
            Boolean lbRetorno = true;

            if (_idiomasDA.EstaAsignadoAPaises(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla PAISES", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (_idiomasDA.EstaAsignadoAImpReps(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla IMP_REPS", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (_idiomasDA.EstaAsignadoAProveedores(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla PROVEED", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (_idiomasDA.EstaAsignadoAClientes(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla CLIENTES", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (_idiomasDA.EstaAsignadoAPrclient(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla PRCLIENT", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (_idiomasDA.EstaAsignadoAIdiArt(this._Codigo))
            {
                lbRetorno = false;
                _Error_Message = string.Format("Existen registros vinculados al idioma {0} ({1}) en la tabla IDI_ART", _Nombre, _Codigo);
                return lbRetorno;
            }

            if (lbRetorno)
            {
                // Reached only when no table uses the code; a failed base delete returns false and
                // leaves the templates alone.
                if (base._Delete())
                {
                    // Template links are only removed after the delete succeeds, and not when
                    // wl_torbetro is set.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        _ReportTemplates._RemoveRelTemplate(_Empresa, _Codigo);

                    return true;
                }
            }

            return false;
        }

        [ExcludeFromCodeCoverage]
        public override void _New(string tcCodigo = "")
        {
            // Reads the factucnf row of the global wc_empresa company, not of _Empresa, and copies
            // its fourteen document values into the new record; a key absent from the returned
            // dictionary throws KeyNotFoundException.
            var loRetorno = new Dictionary<string, object>();

            loRetorno = DB.SQLREGValor("factucnf", "empresa", EW_GLOBAL._GetVariable("wc_empresa").ToString(), "GESTION");

            bool llVenColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            bool llVenAlbaran = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albatalla"));

            this._Pediven = loRetorno["pediven"].ToString();
            this._Albaven = loRetorno["albaven"].ToString();
            this._Factuven = loRetorno["factuven"].ToString();
            this._Ticket = loRetorno["ticket"].ToString();
            this._Depoven = loRetorno["depoven"].ToString();
            this._Presuven = loRetorno["presuven"].ToString();
            this._Presuven2 = loRetorno["presuven2"].ToString();
            this._Entrega = loRetorno["entrega"].ToString();
            this._Vale = loRetorno["vale"].ToString();

            this._Pedicom = loRetorno["pedicom"].ToString();
            this._Albacom = loRetorno["albacom"].ToString();
            this._Factucom = loRetorno["factucom"].ToString();
            this._Precom = loRetorno["precom"].ToString();
            this._Depcom = loRetorno["depcom"].ToString();
        }

        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            Boolean lbRetOk = true;

            // A failed base save returns false at once, before any copying or template work.
            lbRetOk = base._Save();
            if (!lbRetOk)
                return false;
            // Outside the MostrandoRegistro state, the language is copied to each company returned
            // by ObtenerEmpresasConFactucnf that has no IDIOMA row with this code yet; loIdiomasDT
            // holds the rows with this code in every company.
            if (_Estado != _EstadosMantenimiento.MostrandoRegistro)
            {
                Empresa loEmpresa = @global.EW_GLOBAL._Empresa;
                // Each row must supply CODIGO and the fourteen document columns read below.
                var loEmpresasDT = _idiomasDA.ObtenerEmpresasConFactucnf(_Empresa);
                var loIdiomasDT = _idiomasDA.ObtenerIdiomas("CODIGO = " + DB.SQLString(this._Codigo), "*");

                if (loEmpresasDT.Rows.Count > 0)
                {
                    foreach (DataRow row in loEmpresasDT.Rows)
                    {
                        // Example: for companies 01, 02 and 03, with this code present only for
                        // 01, copies are made for 02 and 03, each with that company's document
                        // values.
                        if (loIdiomasDT.Select(string.Format("EMPRESA = '{0}'", row["CODIGO"])).Length == 0)
                        {
                            // _Empresa is set before _Codigo in the initializer, so the _Codigo
                            // setter, given a code without "|", combines it with the target
                            // company.
                            var loIdiomaDestino = new Idiomas
                            {
                                _Empresa = Convert.ToString(row["CODIGO"]),
                                _Codigo = this._Codigo,
                                _Nombre = this._Nombre,
                                _Pediven = Convert.ToString(row["pediven"]),
                                _Albaven = Convert.ToString(row["albaven"]),
                                _Factuven = Convert.ToString(row["factuven"]),
                                _Ticket = Convert.ToString(row["ticket"]),
                                _Depoven = Convert.ToString(row["depoven"]),
                                _Presuven = Convert.ToString(row["presuven"]),
                                _Presuven2 = Convert.ToString(row["presuven2"]),
                                _Entrega = Convert.ToString(row["entrega"]),
                                _Vale = Convert.ToString(row["vale"]),
                                _Pedicom = Convert.ToString(row["pedicom"]),
                                _Albacom = Convert.ToString(row["albacom"]),
                                _Factucom = Convert.ToString(row["factucom"]),
                                _Precom = Convert.ToString(row["precom"]),
                                _Depcom = Convert.ToString(row["depcom"])
                            };
                            // A failed copy turns the result false, but the loop carries on with
                            // the other companies; the template link is created whether or not
                            // that copy saved.
                            lbRetOk &= loIdiomaDestino._Save();

                            _ReportTemplates._CreateRelTemplate(Convert.ToString(row["CODIGO"]), this._Codigo);
                        }
                    }
                }
                // The template changes from the loop are saved together once, even when no company
                // needed a copy.
                _ReportTemplates._Save();
            }
            else
            {
                // In query state only the template link of this company is created, and not when
                // wl_torbetro is set.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    _ReportTemplates._CreateRelTemplate(_Empresa, _Codigo);
            }
            return lbRetOk;
        }

        /// <summary>
        /// Returns IDIOMA rows through a new IdiomasDA on each call; the default empty filter and
        /// "*" are passed on as they are.
        /// </summary>
        public static DataTable _GetIdiomas(string lcFiltro = "", string tcCampos = "*")
        {
            var loIdiomasDA = new IdiomasDA();
            return loIdiomasDA.ObtenerIdiomas(lcFiltro, tcCampos);
        }
    }
}
