/*
 * Backs two grid row sets attached to the DepositoCuentas maintenance. The first holds assimilated
 * natural persons: their code columns are zero-padded and checked through the parent row set
 * before they are stored. The second holds indirect holdings read from table dc_pfindde of
 * database Gestion. Both row classes reach their row set through _Parent and report through
 * Fila_Plena whether their required columns are filled. For the indirect set, _Load copies the
 * owning DepositoCuentas code and the type chosen at construction into the filter keys before the
 * base load runs.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    #region Objeto

    public partial class DepositoCuentas : ewManteExtended
    {
        #region Entidades auxiliares

        public partial class DepositoCuentasPFAS : ewManteTRel<DepositoCuentasPFAS.PersonaFisicaAsimilada,
            DepositoCuentasPFAS.Clave>
        {
            public partial class PersonaFisicaAsimilada : ILinTRel
            {
                #region Variables privadas

                private string _cEmpresa = "";

                private string _cNombre = "";
                private string _cPDocumento = "";
                /// <summary>
                /// Starts at 2, the number the _TipoDocCombo setter assigns for the NIF
                /// description.
                /// </summary>
                private int _privateTipoDoc = 2;
                private string _cNIF = "";
                private string _cNacional = "";
                private string _cNombreNacional = "";
                private string _cPResiden = "";
                private string _cNombrePResiden = "";

                #endregion

                #region Constructoras

                public PersonaFisicaAsimilada()
                {
                }

                #endregion

                #region body

                #region Propiedades

                public int _Linea
                {
                    get => _nLinea;
                    set => _nLinea = value;
                }


                public string _Nombre
                {
                    get => _cNombre;
                    set => _cNombre = value;
                }

                public string _PDocumento
                {
                    get => _cPDocumento;
                    set
                    {
                        // Only a changed, non-blank value is normalised and checked. A blank or
                        // whitespace value skips both steps and is stored as given.
                        if (_cPDocumento != value)
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // Pads to at least three characters, for example " 7 " becomes
                                // "007"; "1234" stays "1234" because PadLeft never truncates.
                                value = value.Trim().PadLeft(3, '0');
                                // A true result from the parent means the value is rejected. The
                                // old value is restored, so the check below finds no change, and
                                // the column is refreshed to show the old value again.
                                if (loParent.CamposTRel_Validar_Valor("_PDocumento", value, this))
                                {
                                    value = _cPDocumento;
                                    loParent._Refresh("_PDocumento");
                                }
                            }

                        // Store and call _Exportar_Null only on a real change, so a rejected or
                        // repeated value leaves the parent untouched.
                        if (_cPDocumento != value)
                        {
                            _cPDocumento = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _TipoDocCombo
                {
                    // Turns the stored number into text and parses it as a TipoDoc, then returns
                    // that member's description.
                    get => ((TipoDoc)Enum.Parse(typeof(TipoDoc), Convert.ToString(_TipoDoc))).__GetDescription();
                    set
                    {
                        // Skips the mapping when the chosen description is already the current
                        // one.
                        if (_TipoDocCombo != value)
                        {
                            // Maps descriptions to the numbers 1 to 6. Text matching none of them
                            // leaves _TipoDoc unchanged.
                            if (value == TipoDoc.DNI.__GetDescription())
                                _TipoDoc = 1;
                            else if (value == TipoDoc.NIF.__GetDescription())
                                _TipoDoc = 2;
                            else if (value == TipoDoc.NIE.__GetDescription())
                                _TipoDoc = 3;
                            else if (value == TipoDoc.TIN.__GetDescription())
                                _TipoDoc = 4;
                            else if (value == TipoDoc.PASAPORTE.__GetDescription())
                                _TipoDoc = 5;
                            else if (value == TipoDoc.OTROS.__GetDescription()) _TipoDoc = 6;
                        }
                    }
                }

                public int _TipoDoc
                {
                    get => _privateTipoDoc;
                    set => _privateTipoDoc = value;
                }

                public string _NIF
                {
                    get => _cNIF;
                    set => _cNIF = value;
                }

                public DateTime _FechaNacimiento
                {
                    get => _dFechaNacimiento;
                    set => _dFechaNacimiento = value;
                }
                public string _Nacional
                {
                    get => _cNacional;
                    set
                    {
                        // Follows the same pad, validate, revert-and-refresh, then
                        // store-and-export sequence as _PDocumento, keyed on "_Nacional".
                        if (_cNacional != value)
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = value.Trim().PadLeft(3, '0');
                                if (loParent.CamposTRel_Validar_Valor("_Nacional", value, this))
                                {
                                    value = _cNacional;
                                    loParent._Refresh("_Nacional");
                                }
                            }

                        if (_cNacional != value)
                        {
                            _cNacional = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Unlike the code column, the name is stored without padding or validation and
                /// does not call _Exportar_Null.
                /// </summary>
                public string _NombreNacional
                {
                    get => _cNombreNacional;
                    set
                    {
                        if (_cNombreNacional != value) _cNombreNacional = value;
                    }
                }

                public string _PResiden
                {
                    get => _cPResiden;
                    set
                    {
                        // Follows the same pad, validate, revert-and-refresh, then
                        // store-and-export sequence as _PDocumento, keyed on "_PResiden".
                        if (_cPResiden != value)
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = value.Trim().PadLeft(3, '0');
                                if (loParent.CamposTRel_Validar_Valor("_PResiden", value, this))
                                {
                                    value = _cPResiden;
                                    loParent._Refresh("_PResiden");
                                }
                            }

                        if (_cPResiden != value)
                        {
                            _cPResiden = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Stored directly, like _NombreNacional, with no validation or export call.
                /// </summary>
                public string _NombrePResiden
                {
                    get => _cNombrePResiden;
                    set
                    {
                        if (_cNombrePResiden != value) _cNombrePResiden = value;
                    }
                }

                #endregion

                #region Interfaz ILinTRel

                // Establece la referencia a la clase padre
                public object _Parent
                {
                    get => loParent;
                    set => loParent = (DepositoCuentasPFAS)value;
                }

                /// <summary>
                /// A row counts as full only when name, NIF, nationality code and residence code
                /// are all non-blank. _PDocumento, document type and birth date are not required.
                /// </summary>
                public bool Fila_Plena()
                {
                    if (!string.IsNullOrWhiteSpace(_Nombre) && !string.IsNullOrWhiteSpace(_NIF) &&
                        !string.IsNullOrWhiteSpace(_Nacional) && !string.IsNullOrWhiteSpace(_PResiden))
                        return true;
                    return false;
                }

                #endregion

                #endregion
            }
        }

        public class DepositoCuentasPFIndDe : ewManteTRel<DepositoCuentasPFIndDe.PersonaFisicaIndDe, DepositoCuentasPFIndDe.Clave>
        {
            /// <summary>
            /// Kept so that each _Load can put the type back into the _Tipo key, since that key is
            /// rewritten there.
            /// </summary>
            private int tipo;

            /// <summary>
            /// Keys keep the defaults from Clave ("" and 0), and tipo stays 0, until _Load runs.
            /// </summary>
            public DepositoCuentasPFIndDe() => this.CrearEstructura();

            /// <summary>
            /// Keys are set before CrearEstructura, so the filter values are in place as soon as
            /// the structure exists.
            /// </summary>
            public DepositoCuentasPFIndDe(string tcCodigoEmpresa, int tnTipo)
            {
                this._Claves._Empresa._Valor = tcCodigoEmpresa;
                this._Claves._Tipo._Valor = tnTipo;
                this.tipo = tnTipo;
                this.CrearEstructura();
            }

            public override void _Load()
            {
                // Without an owning maintenance there is no company code, so nothing is loaded.
                if (this._ewMantePrincipal == null)
                    return;
                // The owner is cast to DepositoCuentas, and its _Codigo becomes the company
                // filter.
                this._Claves._Empresa._Valor = (object)((DepositoCuentas)this._ewMantePrincipal)._Codigo;
                this._Claves._Tipo._Valor = (object)this.tipo;
                base._Load();
            }

            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "dc_pfindde";
                this._Condicion = "";
                // Rows come back in line order.
                this._OrdenarPor = " linea ";
                // Key columns are hidden and not editable, yet updatable, so they are written
                // together with each row.
                this._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null, "");
                this._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null, "");
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null, "");

                this._AddCampoTRel("_Nif", "Nif", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si, "Documento Pers. física", gridColumnsTypes.Texto, null, 10,
                    null, "");
                this._AddCampoTRel("_NifP", "Nifp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si, "Documento participante", gridColumnsTypes.Texto, null, 10,
                    null, "");
                this._AddCampoTRel("_NifD", "Nifd", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si, "Documento participada", gridColumnsTypes.Texto, null, 10,
                    null, "");
                ewMascara oMascara = new ewMascara("999.99");
                // Scale 1 gives 0.0 here. The maximum below, 1000 at scale 1, gives 100.0, so
                // percentages stay within 0.0–100.0.
                oMascara._Rango_Min = new Decimal(0, 0, 0, false, 1);
                oMascara._Rango_Max = new Decimal(1000, 0, 0, false, 1);
                // New rows start at 0.0 under the "999.99" mask.
                this._AddCampoTRel("_PorcenPart", "Porc_part", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si,
                    ewCampoTRel.Editable.Si, "% Participación directa", gridColumnsTypes.Número, oMascara, 0.0M,
                    null, "");
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }

                public ClaveTRel _Tipo { get; set; }

                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    // Company and type are filters that scope the loaded rows. The line key is the
                    // numbering column within them.
                    this._Empresa._EsFiltro = true;
                    this._Tipo = new ClaveTRel();
                    this._Tipo._EsFiltro = true;
                    this._Linea = new ClaveTRel();
                    this._Linea._EsCampoLinea = true;
                    this._Empresa._Valor = "";
                    this._Linea._Valor = 0;
                    this._Tipo._Valor = 0;
                }
            }

            public class PersonaFisicaIndDe : ILinTRel
            {
                private string _cEmpresa = "";
                private int _nTipo;
                private int _nLinea;
                private string _cNif = "";
                private string _cNifP = "";
                private string _cNifD = "";
                /// <summary>
                /// Starts at 0.0, matching the column default declared in CrearEstructura.
                /// </summary>
                private Decimal _dPorcenPart = new Decimal(0, 0, 0, false, 1);
                private DepositoCuentasPFIndDe loParent;

                public string _Empresa
                {
                    get => this._cEmpresa;
                    set => this._cEmpresa = value;
                }

                public int _Tipo
                {
                    get => this._nTipo;
                    set => this._nTipo = value;
                }

                public int _Linea
                {
                    get => this._nLinea;
                    set => this._nLinea = value;
                }

                public string _Nif
                {
                    get => this._cNif;
                    set => this._cNif = value;
                }

                public string _NifP
                {
                    get => this._cNifP;
                    set => this._cNifP = value;
                }

                public string _NifD
                {
                    get => this._cNifD;
                    set => this._cNifD = value;
                }

                public Decimal _PorcenPart
                {
                    get => this._dPorcenPart;
                    set
                    {
                        // An equal value returns early and is not reassigned.
                        if (!(this._dPorcenPart != value))
                            return;
                        this._dPorcenPart = value;
                    }
                }

                public object _Parent
                {
                    get => (object)this.loParent;
                    set => this.loParent = (DepositoCuentasPFIndDe)value;
                }

                public PersonaFisicaIndDe()
                {
                }

                /// <summary>
                /// Needs all three document numbers. The percentage is not checked, so a row with
                /// 0.0 still counts as full.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Nif) && !string.IsNullOrWhiteSpace(this._NifP) &&
                           !string.IsNullOrWhiteSpace(this._NifD);
                }
            }
        }

        #endregion
    }

    #endregion
}
