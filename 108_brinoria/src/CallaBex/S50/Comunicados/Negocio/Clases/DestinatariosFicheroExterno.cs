using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class DestinatariosFicheroExterno : ewManteTRel<DestinatariosFicheroExterno.DestinatarioFicheroExterno, DestinatariosFicheroExterno.Clave>, IManteTRelDestinatarios
    {
        public class Clave : IClaves
        {
            /// <summary>
            /// Propiedad donde se almacena la empresa.
            /// </summary>
            public ClaveTRel _Empresa
            {
                get;
                set;
            }

            /// <summary>
            /// Propiedad donde se almacena el código de la entidad a la que pertenece el destinatario.
            /// </summary>
            public ClaveTRel _CodigoEntidad
            {
                get;
                set;
            }

            /// <summary>
            /// Propiedad donde se almacena la línea.
            /// </summary>
            public ClaveTRel _Linea
            {
                get;
                set;
            }

            public Clave()
            {
                _Empresa = new ClaveTRel();
                _Empresa._EsFiltro = true;
                _Empresa._Valor = "";

                _CodigoEntidad = new ClaveTRel();
                _CodigoEntidad._EsFiltro = true;
                _CodigoEntidad._Valor = "";

                _Linea = new ClaveTRel();
                _Linea._EsCampoLinea = true;
                _Linea._Valor = 0;
            }
        }

        public class DestinatarioFicheroExterno : ILinTRel
        {
            /// <summary>
            /// Campo donde se almacena la empresa.
            /// </summary>
            public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

            /// <summary>
            /// Campo donde se almacena el código de la entidad.
            /// </summary>
            public string _CodigoEntidad { get { return _cCodigoEntidad; } set { _cCodigoEntidad = value; } }

            /// <summary>
            /// Campo donde se almacena la línea.
            /// </summary>
            private int _nLinea;
            public int _Linea
            {
                get { return _nLinea; }
                set { _nLinea = value; }
            }

            //Campo donde se almacena el destino
            public string _Destino
            {
                get { return _cDestino; }
                set {
                    
                    // Blank values are always stored without checks. A non-blank value is stored
                    // only when the item has a parent with a main record attached; otherwise it is
                    // dropped silently.
                    if (string.IsNullOrWhiteSpace(value) == false)
                    {
                        if (_Parent == null)
                            return;
                        DestinatariosFicheroExterno lo_Parent = (DestinatariosFicheroExterno)_Parent;
                        if (lo_Parent._ewMantePrincipal == null)
                            return;

                        // The check runs only outside _Load, only for a communication and only
                        // when the send type is email. Postal addresses and group lines are never
                        // validated.
                        if (lo_Parent._bIsLoading == false)
                        {
                            IEntidadConDestinatarios loIEntidadConDestinatarios = (IEntidadConDestinatarios)lo_Parent._ewMantePrincipal;
                            if (
                                loIEntidadConDestinatarios._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado
                                &&
                                ((Comunicados)lo_Parent._ewMantePrincipal)._TipoEnvio == TipoEnvioComunicados.EMail
                                &&
                                (
                                    value.Trim().IndexOf("@") <= 0
                                    ||
                                    value.Trim().IndexOf(".") == -1
                                    ||
                                    value.Trim().IndexOf(".") == value.Trim().Length - 1
                                )
                                )
                            {
                                // On rejection, the previous destination is kept and the message
                                // is left on the main record for the caller to show.
                                loIEntidadConDestinatarios._Error_Message_LineaDestinatario = "La dirección Email introducida no tiene un formato válido.";
                                return;
                            }
                        }
                    }

                    _cDestino = value; } }

            //Campo donde se almacena el código
            public string _Codigo
            {
                get { return _cCodigo; }
                set { _cCodigo = value; }
            }

            //Campo donde se almacena el campo 1
            private string _cCampo1 =  "";
            public string _Campo1
            {
                get { return _cCampo1; }
                set { _cCampo1 = value; }
            }

            //Campo donde se almacena el campo 2
            private string _cCampo2 =  "";
            public string _Campo2
            {
                get { return _cCampo2; }
                set { _cCampo2 = value; }
            }

            //Campo donde se almacena el campo 3
            private string _cCampo3 =  "";
            public string _Campo3
            {
                get { return _cCampo3; }
                set { _cCampo3 = value; }
            }

            //Campo donde se almacena el campo 4
            private string _cCampo4 =  "";
            public string _Campo4
            {
                get { return _cCampo4; }
                set { _cCampo4 = value; }
            }

            //Campo donde se almacena el campo 5
            private string _cCampo5 =  "";
            public string _Campo5
            {
                get { return _cCampo5; }
                set { _cCampo5 = value; }
            }

            //Campo donde se almacena el campo 6
            private string _cCampo6 =  "";
            public string _Campo6
            {
                get { return _cCampo6; }
                set { _cCampo6 = value; }
            }

            //Campo donde se almacena el campo 7
            private string _cCampo7 =  "";
            public string _Campo7
            {
                get { return _cCampo7; }
                set { _cCampo7 = value; }
            }

            //Campo donde se almacena el campo 8
            private string _cCampo8 =  "";
            public string _Campo8
            {
                get { return _cCampo8; }
                set { _cCampo8 = value; }
            }

            //Campo donde se almacena el campo 9
            private string _cCampo9 =  "";
            public string _Campo9
            {
                get { return _cCampo9; }
                set { _cCampo9 = value; }
            }

            //Campo donde se almacena el campo 10
            private string _cCampo10 =  "";
            public string _Campo10
            {
                get { return _cCampo10; }
                set { _cCampo10 = value; }
            }

            //Campo donde se almacena el campo 11
            private string _cCampo11 =  "";
            public string _Campo11
            {
                get { return _cCampo11; }
                set { _cCampo11 = value; }
            }

            //Campo donde se almacena el campo 12
            private string _cCampo12 =  "";
            public string _Campo12
            {
                get { return _cCampo12; }
                set { _cCampo12 = value; }
            }

            //Campo donde se almacena el campo 13
            private string _cCampo13 =  "";
            public string _Campo13
            {
                get { return _cCampo13; }
                set { _cCampo13 = value; }
            }

            //Campo donde se almacena el campo 14
            private string _cCampo14 =  "";
            public string _Campo14
            {
                get { return _cCampo14; }
                set { _cCampo14 = value; }
            }

            //Campo donde se almacena el campo 15
            private string _cCampo15 =  "";
            public string _Campo15
            {
                get { return _cCampo15; }
                set { _cCampo15 = value; }
            }

            //Campo donde se almacena el campo 16
            private string _cCampo16 =  "";
            public string _Campo16
            {
                get { return _cCampo16; }
                set { _cCampo16 = value; }
            }

            //Campo donde se almacena el campo 17
            private string _cCampo17 =  "";
            public string _Campo17
            {
                get { return _cCampo17; }
                set { _cCampo17 = value; }
            }

            //Campo donde se almacena el campo 18
            private string _cCampo18 =  "";
            public string _Campo18
            {
                get { return _cCampo18; }
                set { _cCampo18 = value; }
            }

            //Campo donde se almacena el campo 19
            private string _cCampo19 =  "";
            public string _Campo19
            {
                get { return _cCampo19; }
                set { _cCampo19 = value; }
            }

            //Campo donde se almacena el campo 20
            private string _cCampo20 =  "";
            public string _Campo20
            {
                get { return _cCampo20; }
                set { _cCampo20 = value; }
            }

            //Campo donde se almacena el campo 21
            private string _cCampo21 =  "";
            public string _Campo21
            {
                get { return _cCampo21; }
                set { _cCampo21 = value; }
            }

            //Campo donde se almacena el campo 22
            private string _cCampo22 =  "";
            public string _Campo22
            {
                get { return _cCampo22; }
                set { _cCampo22 = value; }
            }

            //Campo donde se almacena el campo 23
            private string _cCampo23 =  "";
            public string _Campo23
            {
                get { return _cCampo23; }
                set { _cCampo23 = value; }
            }

            //Campo donde se almacena el campo 24
            private string _cCampo24 =  "";
            public string _Campo24
            {
                get { return _cCampo24; }
                set { _cCampo24 = value; }
            }

            //Campo donde se almacena el campo 25
            private string _cCampo25 =  "";
            public string _Campo25
            {
                get { return _cCampo25; }
                set { _cCampo25 = value; }
            }

            //Campo donde se almacena el campo 26
            private string _cCampo26 =  "";
            public string _Campo26
            {
                get { return _cCampo26; }
                set { _cCampo26 = value; }
            }

            //Campo donde se almacena el campo 27
            private string _cCampo27 =  "";
            public string _Campo27
            {
                get { return _cCampo27; }
                set { _cCampo27 = value; }
            }

            //Campo donde se almacena el campo 28
            private string _cCampo28 =  "";
            public string _Campo28
            {
                get { return _cCampo28; }
                set { _cCampo28 = value; }
            }

            //Campo donde se almacena el campo 29
            private string _cCampo29 =  "";
            public string _Campo29
            {
                get { return _cCampo29; }
                set { _cCampo29 = value; }
            }

            //Campo donde se almacena el campo 30
            private string _cCampo30 =  "";
            public string _Campo30
            {
                get { return _cCampo30; }
                set { _cCampo30 = value; }
            }

            //Campo donde se almacena el campo 31
            private string _cCampo31 =  "";
            public string _Campo31
            {
                get { return _cCampo31; }
                set { _cCampo31 = value; }
            }

            //Campo donde se almacena el campo 32
            private string _cCampo32 =  "";
            public string _Campo32
            {
                get { return _cCampo32; }
                set { _cCampo32 = value; }
            }

            //Campo donde se almacena el campo 33
            private string _cCampo33 =  "";
            public string _Campo33
            {
                get { return _cCampo33; }
                set { _cCampo33 = value; }
            }

            //Campo donde se almacena el campo 34
            private string _cCampo34 =  "";
            public string _Campo34
            {
                get { return _cCampo34; }
                set { _cCampo34 = value; }
            }

            //Campo donde se almacena el campo 35
            private string _cCampo35 =  "";
            public string _Campo35
            {
                get { return _cCampo35; }
                set { _cCampo35 = value; }
            }

            //Campo donde se almacena el campo 36
            private string _cCampo36 =  "";
            public string _Campo36
            {
                get { return _cCampo36; }
                set { _cCampo36 = value; }
            }

            //Campo donde se almacena el campo 37
            private string _cCampo37 =  "";
            public string _Campo37
            {
                get { return _cCampo37; }
                set { _cCampo37 = value; }
            }

            //Campo donde se almacena el campo 38
            private string _cCampo38 =  "";
            public string _Campo38
            {
                get { return _cCampo38; }
                set { _cCampo38 = value; }
            }

            //Campo donde se almacena el campo 39
            private string _cCampo39 =  "";
            public string _Campo39
            {
                get { return _cCampo39; }
                set { _cCampo39 = value; }
            }

            //Campo donde se almacena el campo 40
            private string _cCampo40 =  "";
            public string _Campo40
            {
                get { return _cCampo40; }
                set { _cCampo40 = value; }
            }

            //Campo donde se almacena el campo 41
            private string _cCampo41 =  "";
            public string _Campo41
            {
                get { return _cCampo41; }
                set { _cCampo41 = value; }
            }

            //Campo donde se almacena el campo 42
            private string _cCampo42 =  "";
            public string _Campo42
            {
                get { return _cCampo42; }
                set { _cCampo42 = value; }
            }

            //Campo donde se almacena el campo 43
            private string _cCampo43 =  "";
            public string _Campo43
            {
                get { return _cCampo43; }
                set { _cCampo43 = value; }
            }

            //Campo donde se almacena el campo 44
            private string _cCampo44 =  "";
            public string _Campo44
            {
                get { return _cCampo44; }
                set { _cCampo44 = value; }
            }

            //Campo donde se almacena el campo 45
            private string _cCampo45 =  "";
            public string _Campo45
            {
                get { return _cCampo45; }
                set { _cCampo45 = value; }
            }

            //Campo donde se almacena el campo 46
            private string _cCampo46 =  "";
            public string _Campo46
            {
                get { return _cCampo46; }
                set { _cCampo46 = value; }
            }

            //Campo donde se almacena el campo 47
            private string _cCampo47 =  "";
            public string _Campo47
            {
                get { return _cCampo47; }
                set { _cCampo47 = value; }
            }

            //Campo donde se almacena el campo 48
            private string _cCampo48 =  "";
            public string _Campo48
            {
                get { return _cCampo48; }
                set { _cCampo48 = value; }
            }

            //Campo donde se almacena el campo 49
            private string _cCampo49 =  "";
            public string _Campo49
            {
                get { return _cCampo49; }
                set { _cCampo49 = value; }
            }

            //Campo donde se almacena el campo 50
            private string _cCampo50 =  "";
            public string _Campo50
            {
                get { return _cCampo50; }
                set { _cCampo50 = value; }
            }

            //Campo donde se almacena el texto 1 opcional
            private string _cCampoM1 =  "";
            public string _CampoM1
            {
                get { return _cCampoM1; }
                set { _cCampoM1 = value; }
            }

            //Campo donde se almacena el texto 2 opcional
            private string _cCampoM2 =  "";
            public string _CampoM2
            {
                get { return _cCampoM2; }
                set { _cCampoM2 = value; }
            }

            //Campo donde se almacena el texto 3 opcional
            private string _cCampoM3 =  "";
            public string _CampoM3
            {
                get { return _cCampoM3; }
                set { _cCampoM3 = value; }
            }

            private DateTime? _dFechaEnvio;
            public DateTime? _FechaEnvio
            {
                get { return _dFechaEnvio; }
                set {

                    // During duplication the send date is left untouched, because duplication
                    // fills lines through _AddDuplicar instead of Load.
                    DestinatariosFicheroExterno lc_Parent = (DestinatariosFicheroExterno)_Parent;
                    //Si nos encontramos en proceso de duplicar no permitimos modificar la fecha de envío,
                    //pues en el proceso de duplicar el comunicado en lugar de ejecutar el Load()
                    //lo que se ejecuta es _AddDuplicar() que es un método vacío
                    if (lc_Parent != null && lc_Parent._ewMantePrincipal != null && lc_Parent._ewMantePrincipal._IsDuplicar == true)
                        return;

                    _dFechaEnvio = value;
                    //Si la fecha de envío ha sido borrada, marcamos 
                    //el envío como no realizado
                    if (value == null)
                    {
                        _lEnvio_Ok = false;
                    }
                }
            }

            //Campo donde se almacena si esta seleccionado
            protected bool _lSel =  true;
            public bool _Sel
            {
                get { return _lSel; }
                set { _lSel = value; }
            }

            protected bool _lEnvio_Ok;
            public bool _Envio_Ok
            {
                get { return _lEnvio_Ok; }
                set { _lEnvio_Ok = value; }
            }

            //Clase Padre
            private DestinatariosFicheroExterno loParent;

            /// <summary>
            /// Propiedad donde se almacena la referencia a su general.
            /// </summary>
            public object _Parent
            {
                get { return loParent; }
                // The cast means only a DestinatariosFicheroExterno, or null, can be assigned as
                // the parent.
                set { loParent = (DestinatariosFicheroExterno)value; }
            }

            //Campos de gestión
            private string _cEmpresa =  "";
            private string _cCodigoEntidad = "";
            private string _cDestino =  "";
            private string _cCodigo =  "";

            public DestinatarioFicheroExterno()
            {
            }

            //Método para clonar el contenido de un destinatario
            public DestinatarioFicheroExterno _Clonar()
            {
                DestinatarioFicheroExterno loDestinatario = new DestinatarioFicheroExterno()
                {
                    _cEmpresa = this._cEmpresa,
                    _cCodigoEntidad = this._cCodigoEntidad,
                    _nLinea = this._nLinea,

                    _cCodigo = this._cCodigo,
                    _cCampo1 = this._cCampo1,
                    _cCampo2 = this._cCampo2,
                    _cCampo3 = this._cCampo3,
                    _cCampo4 = this._cCampo4,
                    _cCampo5 = this._cCampo5,
                    _cCampo6 = this._cCampo6,
                    _cCampo7 = this._cCampo7,
                    _cCampo8 = this._cCampo8,
                    _cCampo9 = this._cCampo9,
                    _cCampo10 = this._cCampo10,
                    _cCampo11 = this._cCampo11,
                    _cCampo12 = this._cCampo12,
                    _cCampo13 = this._cCampo13,
                    _cCampo14 = this._cCampo14,
                    _cCampo15 = this._cCampo15,
                    _cCampo16 = this._cCampo16,
                    _cCampo17 = this._cCampo17,
                    _cCampo18 = this._cCampo18,
                    _cCampo19 = this._cCampo19,
                    _cCampo20 = this._cCampo20,
                    _cCampo21 = this._cCampo21,
                    _cCampo22 = this._cCampo22,
                    _cCampo23 = this._cCampo23,
                    _cCampo24 = this._cCampo24,
                    _cCampo25 = this._cCampo25,
                    _cCampo26 = this._cCampo26,
                    _cCampo27 = this._cCampo27,
                    _cCampo28 = this._cCampo28,
                    _cCampo29 = this._cCampo29,
                    _cCampo30 = this._cCampo30,
                    _cCampo31 = this._cCampo31,
                    _cCampo32 = this._cCampo32,
                    _cCampo33 = this._cCampo33,
                    _cCampo34 = this._cCampo34,
                    _cCampo35 = this._cCampo35,
                    _cCampo36 = this._cCampo36,
                    _cCampo37 = this._cCampo37,
                    _cCampo38 = this._cCampo38,
                    _cCampo39 = this._cCampo39,
                    _cCampo40 = this._cCampo40,
                    _cCampo41 = this._cCampo41,
                    _cCampo42 = this._cCampo42,
                    _cCampo43 = this._cCampo43,
                    _cCampo44 = this._cCampo44,
                    _cCampo45 = this._cCampo45,
                    _cCampo46 = this._cCampo46,
                    _cCampo47 = this._cCampo47,
                    _cCampo48 = this._cCampo48,
                    _cCampo49 = this._cCampo49,
                    _cCampo50 = this._cCampo50,
                };
                return loDestinatario;
            }

            //Método para determinar si una fila está llena
            public bool Fila_Plena()
            {
                // A row counts as filled only when its code has non-blank text; the destination is
                // not considered.
                return string.IsNullOrWhiteSpace(_Codigo) == false;
            }
        }

        //Enumeración con el tipo de padre del objeto destinatario (comunicado o grupo de destinatarios)
        public TipoParentDestinatarios _TipoParentDestinatarios;

        //Empresa activa
        protected string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        
        //Generador
        //Recibe como parámetro si es un grupo de destinatarios o un comunicado
        public DestinatariosFicheroExterno(TipoParentDestinatarios toTipoParentDestinatarios)
        {
            // The parent type is stored before CrearEstructura runs, because it picks the table,
            // the column names and which columns exist from it.
            _TipoParentDestinatarios = toTipoParentDestinatarios;
            CrearEstructura();
        }

        //Generador
        //Recibe como parámetros si es un grupo de destinatarios o un comunicado
        //y por otro lado el código 
        public DestinatariosFicheroExterno(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo)
        {
            _TipoParentDestinatarios = toTipoParentDestinatarios;
            CrearEstructura();
            //La empresa en caso de ser un grupo de destinatarios sería el código de grupo de destinatarios
            //pues en caso de existir algún grupo de destinatario que tenga el mismo codigo que otra 
            //empresa no habría problemas pues en este tipo de mantenimiento el campo empresa no
            //sirve para asegurarnos que las líneas sólo pertenezcan a una empresa, si no que el campo
            //empresa sirve para lo mismo que el código de grupo de destinatarios en este campo
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                _Claves._Empresa._Valor = _lcEmpresa;
            else
                _Claves._Empresa._Valor = tcCodigo;
            _Claves._CodigoEntidad._Valor = tcCodigo;
        }

        //Inicializamos propiedades del objeto
        private void CrearEstructura()
        {
            _DataBase = "Gestion";
            // Recipient groups keep their lines in c_grudei and communications in d_comuni. Each
            // table has a different set of columns, so the field list below depends on this
            // choice.
            _Tabla = _TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios ? "c_grudei" : "d_comuni";
            _Condicion = "";
            _Titulo_Browser = "";

            // Comunicados Sprint 3
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            else
                _AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");

            _AddCampoTRel("_CodigoEntidad", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            // The line column is named differently in the two tables: Linia in d_comuni and Linea
            // in c_grudei.
            _AddCampoTRel("_Linea", _TipoParentDestinatarios == TipoParentDestinatarios.Comunicado ? "Linia" : "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null, 0, null, "");
            //Si estamos en un comunicado, añadimos el campo que nos almacena el email destino
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                string lcNombreCampo = "Email destino";
                // The default heading and width are used when no main record is attached yet. A
                // postal address gets a wider column (25) than an email (15).
                int lnTamanoCampo = 15;

                if (_ewMantePrincipal != null)
                {
                    Comunicados lo_Comunicado = (Comunicados)_ewMantePrincipal;
                    lcNombreCampo = lo_Comunicado._TipoEnvio == TipoEnvioComunicados.EMail ?
                                    "Email destino" : "Dirección destino";
                    lnTamanoCampo = lo_Comunicado._TipoEnvio == TipoEnvioComunicados.EMail ?
                                    15 : 25;
                }

                _AddCampoTRel("_Destino", "Destino", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, lcNombreCampo,
                                 gridColumnsTypes.Texto, null, lnTamanoCampo, null, "");

                // Only selected lines are loaded for a communication (see the sel condition in
                // _Load), so Sel must stay mapped for that filter and for saving.
                _AddCampoTRel("_Sel", "Sel", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Sel", gridColumnsTypes.Lógico, null, 0, null, "");

                _AddCampoTRel("_Envio_Ok", "Envio_ok", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Envio_Ok", gridColumnsTypes.Lógico, null, 0, null, "");
            }
            _AddCampoTRel("_Codigo", "Clave", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Código", gridColumnsTypes.Texto, null, 0, null, "");
            //Añadimos las columnas que nos permitirán almacenar los datos informados en el fichero del cliente
            for (int lni = 1; lni <= 50; lni++)
            {
                if (_TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
                    _AddCampoTRel("_Campo" + lni.ToString().Trim(), "Campo" + lni.ToString().Trim(), ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Campo" + lni.ToString().Trim(), gridColumnsTypes.Texto, null, 20, null, "");
                else
                    _AddCampoTRel("_Campo" + lni.ToString().Trim(), "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Campo" + lni.ToString().Trim(), gridColumnsTypes.Texto, null, 20, null, "");
            }
            //Añadimos las columnas que nos permitirán almacenar los datos informados en el fichero del cliente
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                _AddCampoTRel("_CampoM1", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "CampoM1", gridColumnsTypes.Texto, null, 0, null, "");
                _AddCampoTRel("_CampoM2", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "CampoM2", gridColumnsTypes.Texto, null, 0, null, "");
                _AddCampoTRel("_CampoM3", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "CampoM3", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                // Only communications track a send date; it can be edited in the grid.
                _AddCampoTRel("_FechaEnvio", "F_envio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "F.Envío", gridColumnsTypes.Fecha, null, 0, null, "");
            }
        }

        #region 1. INTERFAZ PARA DESTINATARIOS

        //1.1 Método para crear un nuevo destinatario
        public void _NewItem(string tcCodigo)
        {

        }

        //1.2 Método para rellenar todas las líneas con el mismo email
        public void _RellenarColumnaEmailNormal(bool tlEmailFactura, bool tlGetEmailsFromBd)
        {
        }

        public void _RellenarColumnaEmailPorCargo(string tcCargo, bool tlTodosRegistros, object toLinia, string tcCodigo)
        {

        }

        //1.2 Método para rellenar todas las líneas con la misma dirección postal
        public void _RellenarColumnaDirPostalNormal(bool tlGetDirsFromBd)
        {
        }

        public void _RellenarColumnaDirPostalPorTipo(string tcTipoDireccion, bool tlTodosRegistros, object toLinia, string tcCodigo)
        {

        }

        //1.3 Método para borrar el contenido de todas las líneas
        public void _BorrarDestinoTodosRegistros()
        {

        }

        //1.4 Método para borrar el contenido de todas las líneas
        public void _BorrarRegistros()
        {
            // Only the items in memory are cleared. The stored rows change on the next _Save.
            _Items.Clear();
        }

        //1.5 Método para comprobar si existe, o no, un registro en el conjunto de registros
        public bool _ExisteItem(string tcCodigo)
        {
            return false;
        }

        //1.6 Método para borrar un registro
        public bool _BorrarRegistro(string tcCodigo)
        {
            return false;
        }

        //1.7 Método para obtener la lista de códigos disponibles
        public List<string> _ListaCodigos()
        {
            return null;
        }

        //1.8 Método para obtener el Tipo de las líneas
        public Type _GetLineBaseTypeLine()
        {
            return typeof(DestinatarioFicheroExterno);
        }

        //1.9 Método para obtener la lista de destinatarios
        public List<IDestinatario> _GetListaDestinatarios()
        {
            return null;
        }

        //1.10 Método para obtener el primer código del grupo de destinatarios
        public string _GetFirstCodigo()
        {
            if (_Items != null && _Items.Count > 0)
            {
                // The first code in load order is returned, trimmed. With no items the result is
                // an empty string.
                return _Items[0]._Codigo.Trim();
            }
            return "";
        }

        //1.11 Método para obtener un item
        public IDestinatario _GetItem(string tcCodigo)
        {
            // Both sides are trimmed before comparing, so padded codes from fixed-width columns
            // still match. The comparison is case-sensitive, and null is returned when no item
            // matches.
            return _Items.Where(x => x._Codigo.Trim() == tcCodigo.Trim()).Cast<IDestinatario>().FirstOrDefault();
        }

        #endregion

        //Propiedad de instancia para obtener el número de destinatarios que contiene
        public int _NumeroDestinatarios
        {
            get
            {
                //Filtramos aquellos registros que no tienen código
                var Items = _Items.Where(x => string.IsNullOrWhiteSpace(x._Codigo) == false).ToArray();
                return Items.Count();
            }
        }

        //Propiedad de instancia para obtener el número de destinatarios que contiene el comunicado que están pendientes
        //de enviar sin destino asignado
        public int _NumeroDestinatariosPendientesSinDestino
        {
            get
            {
                // A null send date formats as an empty string, so "blank" here means not sent.
                // Unlike the other counters, rows without a code are included.
                var Items = from x in _Items
                            where string.IsNullOrWhiteSpace(x._Destino) == true && string.IsNullOrWhiteSpace(x._FechaEnvio.ToString()) == true
                            select x;
                return Items.Count();
            }
        }

        //Propiedad de instancia para obtener el número de destinatarios que contiene el comunicado
        //que están pendientes de enviar
        public int _NumeroDestinatariosPendientes
        {
            get
            {
                // Pending means the row has a destination and no send date, whether or not it has
                // a code.
                var Items = from x in _Items
                            where string.IsNullOrWhiteSpace(x._Destino) == false && string.IsNullOrWhiteSpace(x._FechaEnvio.ToString()) == true
                            select x;
                return Items.Count();
            }
        }

        //Propiedad de instancia para obtener el número de destinatarios que tienen información
        //en el campo destino
        public int _NumeroDestinatariosConDestino
        {
            get
            {
                //Filtramos aquellos registros que no tienen el código ni el email o la dirección informados respectivamente
                var Items = from x in _Items
                            where string.IsNullOrWhiteSpace(x._Codigo) == false && string.IsNullOrWhiteSpace(x._Destino) == false
                            select x;
                return Items.Count();
            }
        }

        //Propiedad de instancia para obtener el número de destinatarios que tienen
        //la fecha de envío informada
        public int _NumeroDestinatariosEnviados
        {
            get
            {
                //Filtramos aquellos registros que tienen el código y la fecha de envío informados
                var Items = from x in _Items
                            where string.IsNullOrWhiteSpace(x._Codigo) == false && x._FechaEnvio != null
                            select x;
                return Items.Count();
            }
        }

        //Método para cargar los datos de la grilla
        public override void _Load()
        {
            // While this flag is set, the _Destino setter skips the email format check, so rows
            // already stored are loaded even if their address would now be rejected.
            _bIsLoading = true;
            //Creamos el datatable de destinatarios
            DataTable ldt_Destinatarios = new DataTable();
            //En este caso el código que nos interesa filtrar es el que se encuentra almacenado en el
            //padre del objeto destinatario
            string lcCodigo = _ewMantePrincipal._Codigo;
            //La empresa en caso de ser un grupo de destinatarios sería el código de grupo de destinatarios
            //pues en caso de existir algún grupo de destinatario que tenga el mismo codigo que otra 
            //empresa no habría problemas pues en este tipo de mantenimiento el campo empresa no
            //sirve para asegurarnos que las líneas sólo pertenezcan a una empresa, si no que el campo
            //empresa sirve para lo mismo que el código de grupo de destinatarios en este campo
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                _Claves._Empresa._Valor = _lcEmpresa;
            else
                _Claves._Empresa._Valor = lcCodigo;
            _Claves._CodigoEntidad._Valor = lcCodigo;

            //Sólo si el tipo que tenemos es comunicado añadimos la condición del SQL que nos filtrará por comunicado
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                _Condicion = " sel=" + DB.SQLTrue() + " ";

            base._Load();

            #region Sólo Comunicados: Cargamos los campos adicionales

            //Si el tipo que tenemos es comunicado, cargamos los campos adicionales desde la tabla de c_comuim
            //pues es la que nos interesa utilizar en vez de la tabla c_grudei pues en ésta última perdemos
            //la información que pertenecía a los campos opcionales
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                // With no lines there is nothing to enrich. The loading flag must still be reset
                // before returning, or later edits of _Destino would never be validated.
                if (_Items.Count == 0)
                {
                    _bIsLoading = false;
                    return;
                }
                DataTable ldt_DatosAdicionales = new DataTable();
                string lcCampos = "";
                //Insertamos los campos que vamos a querer almacenar
                for (int lni = 1; lni <= 50; lni++)
                {
                    // A missing c_comuim row (left join) or null column comes back as blank text
                    // instead of DBNull, so the Trim below always receives a string.
                    lcCampos += ", " + DB.SQLNvl("imp.campo" + lni.ToString().Trim(), "SPACE(125)") + " as Campo" + lni.ToString().Trim();
                }
                //Insertamos los campos adicionales que vamos a querer almacenar en cada registro
                for (int lni = 1; lni <= 3; lni++)
                {
                    lcCampos += ", " + DB.SQLNvl("imp.campom" + lni.ToString().Trim(), "SPACE(125)") + " as Campom" + lni.ToString().Trim();
                }
                // The side table is joined by company, code and line number, and the result is
                // ordered so that the first match per line is deterministic.
                string lc_SQL = @"SELECT d.empresa, d.codigo, d.linia, d.clave " + lcCampos + @" from "
                        + DB.SQLDatabase("gestion", "c_comuni") + @" c inner join " +
                        DB.SQLDatabase("gestion", "d_comuni") +
                        @"  d  on c.empresa=d.empresa and c.codigo=d.codigo 
 left join " + DB.SQLDatabase("gestion", "c_comuim") +
                        @"  imp  on imp.empresa=d.empresa and imp.codigo=d.codigo and imp.linia=d.linia 
where d.empresa = " + DB.SQLString(_lcEmpresa) + @" and d.codigo = " + DB.SQLString(lcCodigo) +
               @" order by d.empresa, d.codigo, d.linia, d.clave";
                //Insertamos en el datatable los datos que nos interesan
                DB.SQLExec(lc_SQL, ref ldt_DatosAdicionales);
                int lnNumeroLinea = 0;

                Type loType = typeof(DestinatarioFicheroExterno);

                string lcNombreColumna = "";
                foreach (DestinatarioFicheroExterno loDestinatario in _Items)
                {
                    // Extra data is matched to each loaded item by line number only. The query is
                    // already limited to this company and communication.
                    lnNumeroLinea = loDestinatario._Linea;
                    //Buscamos en el datatable que hemos leido directamente desde la bdd si tenemos algún dato que insertar
                    //en los campos adicionales
                    DataRow[] ldr_RowsArray = ldt_DatosAdicionales.Select("linia=" + DB.SQLString(lnNumeroLinea));
                    //Si hemos encontrado una linea, insertamos los datos en el item, en caso negativo no hacemos nada
                    //pues tendremos los datos vacíos
                    if (ldr_RowsArray.Count() > 0)
                    {
                       
                        for (int lni = 1; lni <= 50; lni++)
                        {
                            lcNombreColumna = "campo" + lni.ToString().Trim();
                            // Reflection relies on the property names _Campo1.._Campo50 and
                            // _CampoM1.._CampoM3 matching the loop counters. Renaming one would
                            // make GetProperty return null here and in _Save.
                            PropertyInfo loPropertyInfo = loType.GetProperty("_Campo" + lni.ToString().Trim());
                            string lcValor = Convert.ToString( ldr_RowsArray[0][lcNombreColumna]).Trim();
                            loPropertyInfo.SetValue(loDestinatario, lcValor, null);
                        }
                        for (int lni = 1; lni <= 3; lni++)
                        {
                            lcNombreColumna = "campom" + lni.ToString().Trim();
                            PropertyInfo loPropertyInfo = loType.GetProperty("_CampoM" + lni.ToString().Trim());
                            string lcValor = Convert.ToString(ldr_RowsArray[0][lcNombreColumna]).Trim();
                            loPropertyInfo.SetValue(loDestinatario, lcValor, null);
                        }
                    }
                }
                FUNCTIONS._DisposeDatatable(ldt_DatosAdicionales);
            }
            #endregion
            // The flag is cleared only after the extra fields are set, so the whole load runs
            // without destination validation.
            _bIsLoading = false;
        }

        //Método para guardar los datos de la grilla
        public override bool _Save()
        {
            //Sólo Comunicados: Almacenamos los campos opcionales en la tabla c_comuim
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                StringBuilder lc_ConsultaUpdate = new StringBuilder();
                StringBuilder ldc_Campos = new StringBuilder();
                StringBuilder lc_Values = new StringBuilder();
                string lcTablaImpoEmail = DB.SQLDatabase("gestion", "c_comuim");
                string lcNombreCampo = "";
                string lcValoresCampo = "";
                Type loType = typeof(DestinatarioFicheroExterno);
                //Arreglo SATE-IMPORTACIÓN-2023007403 -- Desde Excel, la duplicación de comunicados genera error
                //Sólo haremos el update en caso de que no nos encontremos en el proceso de duplicar.
                //En caso de estar en el proceso de duplicar, no deberíamos hacer ningún update pues realmente
                //lo que nos interesa es realizar un insert.
                if (_ewMantePrincipal == null || _ewMantePrincipal._IsDuplicar == false)
                {
                    foreach (DestinatarioFicheroExterno loDestinatario in _Items)
                    {
                        // Items with a line number of zero or more are treated as already stored.
                        // The update runs only if the side-table row exists; otherwise it is
                        // skipped without inserting.
                        if (loDestinatario._Linea >= 0)
                        {
                            lc_ConsultaUpdate.Clear();
                            ldc_Campos.Clear();
                            lc_ConsultaUpdate.Append(@"select linia from " + lcTablaImpoEmail + @" 
where empresa=" + DB.SQLString(_lcEmpresa) + " and codigo=" +
                            DB.SQLString(_Claves._CodigoEntidad._Valor) + " and linia=" +
                            DB.SQLString(loDestinatario._Linea));
                            ldc_Campos.Append(@"update " + lcTablaImpoEmail + @" set clave=" +
                                DB.SQLString(loDestinatario._Codigo) + " ");
                            for (int lni = 1; lni <= 50; lni++)
                            {
                                lcNombreCampo = "campo" + lni.ToString().Trim();
                                lcValoresCampo = DB.SQLString(loType.GetProperty("_Campo" + lni.ToString().Trim()).GetValue(loDestinatario, null));
                                ldc_Campos.Append("," + lcNombreCampo + "=" + lcValoresCampo);
                            }
                            for (int lni = 1; lni <= 3; lni++)
                            {
                                lcNombreCampo = "campom" + lni.ToString().Trim();
                                lcValoresCampo = DB.SQLString(loType.GetProperty("_CampoM" + lni.ToString().Trim()).GetValue(loDestinatario, null));
                                ldc_Campos.Append("," + lcNombreCampo + "=" + lcValoresCampo);
                            }
                            ldc_Campos.Append(@" where empresa=" + DB.SQLString(_lcEmpresa) + " and codigo=" +
                                DB.SQLString(_Claves._CodigoEntidad._Valor)
                                + " and linia=" +
                                DB.SQLString(loDestinatario._Linea));
                            // The existence check and the update are sent as one statement of the
                            // form IF EXISTS(select) update.
                            DB.SQLExec(string.Format("IF EXISTS( {0} ) {1} ", lc_ConsultaUpdate, ldc_Campos));
                        }
                    }
                }
                //Leemos la última línea utilizada de la tabla c_comuim para obtener la línea
                //mayor utilizada y así obtener la siguiente que será la que pasaremos a 
                //utilizar en los nuevos registros que queremos crear
                DataTable ldt_Datos = new DataTable();
                DB.SQLExec("select max(linia) as max from " + lcTablaImpoEmail + @" 
where empresa=" + DB.SQLString(_lcEmpresa) + @" and 
codigo = " + DB.SQLString(_Claves._CodigoEntidad._Valor), ref ldt_Datos);
                // New side-table lines continue after the highest line in use, or start at 1 when
                // there is none. For example, if the maximum is 7, two new items get lines 8 and
                // 9.
                int lnLinea = (ldt_Datos.Rows.Count > 0 && ldt_Datos.Rows[0]["max"] != DBNull.Value ?
                        Convert.ToInt32(ldt_Datos.Rows[0]["max"]) : 0) + 1;
                foreach (DestinatarioFicheroExterno loDestinatario in _Items)
                {
                    //Arreglo SATE-IMPORTACIÓN-2023007403 -- Desde Excel, la duplicación de comunicados genera error
                    //NOTA: Si nos encontramos duplicando, los índices o número de líneas de los destinatarios
                    //ya vienen dados por la duplicación
                    if (loDestinatario._Linea < 0 ||
                        (_ewMantePrincipal != null && _ewMantePrincipal._IsDuplicar == true))
                    {
                        ldc_Campos.Clear();
                        lc_Values.Clear();
                        ldc_Campos.Append("insert into " + lcTablaImpoEmail + " (empresa, codigo, linia, clave ");
                        for (int lni = 1; lni <= 50; lni++)
                        {
                            lcNombreCampo = "campo" + lni.ToString().Trim();
                            lcValoresCampo = DB.SQLString(loType.GetProperty("_Campo" + lni.ToString().Trim()).GetValue(loDestinatario, null));
                            ldc_Campos.Append("," + lcNombreCampo);
                            lc_Values.Append("," + lcValoresCampo);
                        }
                        for (int lni = 1; lni <= 3; lni++)
                        {
                            lcNombreCampo = "campom" + lni.ToString().Trim();
                            lcValoresCampo = DB.SQLString(loType.GetProperty("_CampoM" + lni.ToString().Trim()).GetValue(loDestinatario, null));
                            ldc_Campos.Append("," + lcNombreCampo);
                            lc_Values.Append("," + lcValoresCampo);
                        }
                        //Arreglo SATE-IMPORTACIÓN-2023007403 -- Desde Excel, la duplicación de comunicados genera error
                        //Si nos encontramos en el proceso de duplicar deberemos indicar
                        //la línea que realmente se ha informado en el destinatario y no la línea
                        //que hemos calculado previamente
                        int lnLineaAInsertar = lnLinea;
                        // When duplicating, the item's own line is kept so the side-table row
                        // matches the d_comuni line created by the duplicate. The counter still
                        // advances but is not used in that case.
                        if (_ewMantePrincipal != null && _ewMantePrincipal._IsDuplicar == true)
                            lnLineaAInsertar = loDestinatario._Linea;
                        ldc_Campos.Append(@") values (" + DB.SQLString(_lcEmpresa) + "," + DB.SQLString(_Claves._CodigoEntidad._Valor) + @"," + DB.SQLString(lnLineaAInsertar) + "," + DB.SQLString(loDestinatario._Codigo)
                            + lc_Values + ")");
                        DB.SQLExec(ldc_Campos.ToString());
                        lnLinea++;
                    }
                }
            }
            //Almacenamos los valores en memoria en la tabla d_comuni
            //Comunicados. Sprint 3. En la tabla c_grudei ya no guardamos ningún valor más del campo Campo1
            bool lbGuardado = base._Save();
            //Sólo Comunicados. Sprint 3. Eliminamos aquellos registros que no están en la tabla d_comuni.
            //Esto puede ser debido por ejemplo a que, en el mantenimiento de comunicados hemos borrado las líneas 
            //desde el generador de destinatarios en la consulta de destinatarios.
            if (_TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {

                string lcSqlEliminacion = "delete from " + DB.SQLDatabase("gestion", "c_comuim") + @"
where c_comuim.empresa=" + DB.SQLString(_lcEmpresa) + @" and c_comuim.codigo=" + DB.SQLString(_Claves._CodigoEntidad._Valor) + @"
and 
not exists
(select empresa, codigo, linia from " + DB.SQLDatabase("gestion", "d_comuni") + " d " +
@"where d.empresa=" + DB.SQLString(_lcEmpresa) + @" and d.codigo=" + DB.SQLString(_Claves._CodigoEntidad._Valor) + @"
and d.empresa=c_comuim.empresa and d.codigo=c_comuim.codigo and d.linia=c_comuim.linia)";
                int lnNumeroRegistrosEliminados = 0;
                DB.SQLExec(lcSqlEliminacion, out lnNumeroRegistrosEliminados);
            }
            return lbGuardado;
        }

        //Método para borrar todos los registros al borrar un comunicado o un grupo de destinatarios
        public override bool _Delete()
        {
            bool lbBorrado = true;
            // Side-table rows are deleted only when the base delete succeeded, and the result of
            // that delete becomes the return value.
            lbBorrado = base._Delete();
            if (lbBorrado && _TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                //Borramos los campos adicionales
                lbBorrado = DB.SQLExec(@"delete from " + DB.SQLDatabase("gestion", "c_comuim") + @" where 
c_comuim.empresa=" + DB.SQLString(_lcEmpresa) + @" and c_comuim.codigo=" + DB.SQLString(_Claves._CodigoEntidad._Valor));
            }
            return lbBorrado;
        }
    }
}
