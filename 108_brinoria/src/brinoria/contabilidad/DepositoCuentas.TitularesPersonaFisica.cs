/*
 * Maintains a grid of individual persons linked to one company and one type value, stored in table
 * dc_pf25 of the Gestion database and ordered by line. DepositoCuentasPF25 remembers the requested
 * type in tipo. On _Load it writes the principal DepositoCuentas' _Codigo and that type into the
 * Clave key before the base load; without a principal nothing loads. CrearEstructura lays out the
 * columns, three of which hold country codes validated against the shared Paises table, and a
 * combo built from TipoDoc descriptions supplies the document type. New grid rows start with today
 * as the birth date.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas
    {
        public partial class DepositoCuentasPF25 : brinoria.ewbase.ewManteTRel<DepositoCuentasPF25.PersonaFisica25, DepositoCuentasPF25.Clave>
        {
            /// <summary>
            /// The type that _Load copies back into the _Tipo key. Only the two-argument
            /// constructor sets it; otherwise it stays 0.
            /// </summary>
            private int tipo;

            public DepositoCuentasPF25()
            {
                CrearEstructura();
            }

            public DepositoCuentasPF25(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                // The key's type is set to 0 and the tipo field is left at its default 0, so _Load
                // keeps the same value.
                _Claves._Tipo._Valor = 0;
                CrearEstructura();
            }

            public DepositoCuentasPF25(string tcCodigoEmpresa, int tnTipo)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                // For example, new DepositoCuentasPF25(code, 2) stores 2 both in the key and in
                // tipo, so each later _Load puts Tipo 2 back into the key alongside the
                // principal's company.
                _Claves._Tipo._Valor = tnTipo;
                tipo = tnTipo;
                CrearEstructura();
            }

            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    // Both key parts are refreshed on every load, replacing whatever the
                    // constructor put in the key: the company comes from the principal and the
                    // type from the tipo field.
                    _Claves._Empresa._Valor = ((brinoria.contabilidad.DepositoCuentas)_ewMantePrincipal)._Codigo;
                    _Claves._Tipo._Valor = tipo;
                    base._Load();
                }
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "dc_pf25";
                _Condicion = "";
                _OrdenarPor = " linea ";

                _AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Nombre", "Nombre", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Apellidos, Nombre", gridColumnsTypes.Texto, null, 0);

                // País documento
                ewCampoTRel oPDocumento = _AddCampoTRel("_PDocumento", "Paisnif", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "País exp.documento", gridColumnsTypes.Texto, null, 0);
                // Codes are checked against Paises in the Comunes database by Codigo. Unlike the
                // two country columns below, no _Validar_Dato_CampoTRel_Asignar is set, so no name
                // column is filled for this one.
                oPDocumento._PermiteDuplicados = true;
                oPDocumento._Validar_Dato_BaseDatos = "Comunes";
                oPDocumento._Validar_Dato_Tabla = "Paises";
                oPDocumento._Validar_Dato_Clave = "Codigo";
                oPDocumento._Validar_Dato_Campos = "Nombre";
                oPDocumento._Validar_Asignar_Cargando = true;
                // The browser lists Codigo and Nombre from the same Paises table, and the
                // maintenance button opens PAISES.
                oPDocumento._Browser = new brinoria.botones.btBrowser();
                oPDocumento._Browser._Campos = "Codigo,Nombre";
                oPDocumento._Browser._Campo_Predet = "Nombre";
                oPDocumento._Browser._Clave = "Codigo";
                oPDocumento._Browser._DataBase = "Comunes";
                oPDocumento._Browser._Tabla = "Paises";
                oPDocumento._Browser._Titulo = "Listado de países de expedición de documento";
                oPDocumento._Browser._Titulos_Campos = "Código,Nombre";
                oPDocumento._Browser.NombreMantenimiento = "PAISES";
                oPDocumento._Mante = new brinoria.botones.btMante();
                oPDocumento._Mante._NombreManteNet = "PAISES";

                // Tipo documento
                _AddCampoTRel("_TipoDoc", "Tiponif", false, true, false, "", gridColumnsTypes.Texto, null, 0);
                // The combo items come from _getTipoDoc and are built once, while the structure is
                // created.
                _AddCampoTRel("_TipoDocCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Tipo documento", gridColumnsTypes.Combo, null, 10, _getTipoDoc());

                // Documento
                _AddCampoTRel("_NIF", "Nif", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Documento", gridColumnsTypes.Texto, null, 10);
                _AddCampoTRel("_FechaNacimiento", "Fechanac", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha de nacimiento", gridColumnsTypes.Fecha, null, 6);

                // Nacionalidad
                ewCampoTRel oNacional = _AddCampoTRel("_Nacional", "Nacional", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nacionalidad", gridColumnsTypes.Texto, null, 0);
                oNacional._PermiteDuplicados = true;
                oNacional._Validar_Dato_BaseDatos = "Comunes";
                oNacional._Validar_Dato_Tabla = "Paises";
                oNacional._Validar_Dato_Clave = "Codigo";
                oNacional._Validar_Dato_Campos = "Nombre";
                oNacional._Validar_Asignar_Cargando = true;
                // The looked-up Nombre is copied into _NombreNacional, added after this block.
                // That column has no database column and is neither updatable nor editable, so it
                // is display only.
                oNacional._Validar_Dato_CampoTRel_Asignar = "_NombreNacional";
                oNacional._Browser = new brinoria.botones.btBrowser();
                oNacional._Browser._Campos = "Codigo,Nombre";
                oNacional._Browser._Campo_Predet = "Nombre";
                oNacional._Browser._Clave = "Codigo";
                oNacional._Browser._DataBase = "Comunes";
                oNacional._Browser._Tabla = "Paises";
                oNacional._Browser._Titulo = "Listado de nacionalidades";
                oNacional._Browser._Titulos_Campos = "Código,Nombre";
                oNacional._Browser.NombreMantenimiento = "PAISES";
                oNacional._Mante = new brinoria.botones.btMante();
                oNacional._Mante._NombreManteNet = "PAISES";
                _AddCampoTRel("_NombreNacional", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre nacionalidad", gridColumnsTypes.Texto, null, 0);

                // País residencia
                ewCampoTRel oPResid = _AddCampoTRel("_PResiden", "Presiden", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Residencia", gridColumnsTypes.Texto, null, 0);
                oPResid._PermiteDuplicados = true;
                oPResid._Validar_Dato_BaseDatos = "Comunes";
                oPResid._Validar_Dato_Tabla = "Paises";
                oPResid._Validar_Dato_Clave = "Codigo";
                oPResid._Validar_Dato_Campos = "Nombre";
                oPResid._Validar_Asignar_Cargando = true;
                // Same lookup as nationality, with the country name landing in the read-only
                // _NombrePResiden column.
                oPResid._Validar_Dato_CampoTRel_Asignar = "_NombrePResiden";
                oPResid._Browser = new brinoria.botones.btBrowser();
                oPResid._Browser._Campos = "Codigo,Nombre";
                oPResid._Browser._Campo_Predet = "Nombre";
                oPResid._Browser._Clave = "Codigo";
                oPResid._Browser._DataBase = "Comunes";
                oPResid._Browser._Tabla = "Paises";
                oPResid._Browser._Titulo = "Listado de países de residencia";
                oPResid._Browser._Titulos_Campos = "Código,Nombre";
                oPResid._Browser.NombreMantenimiento = "PAISES";
                oPResid._Mante = new brinoria.botones.btMante();
                oPResid._Mante._NombreManteNet = "PAISES";
                _AddCampoTRel("_NombrePResiden", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre país residencia", gridColumnsTypes.Texto, null, 0);

                // Porcentajes
                ewMascara oMascara = new ewMascara("999.99");
                oMascara._Rango_Min = 0.0m;
                oMascara._Rango_Max = 100.0m;

                _AddCampoTRel("_PorcenDirecta", "Partdirec", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% participación directa", gridColumnsTypes.Número, oMascara, 0);
                _AddCampoTRel("_PorcenIndirecta", "Partindir", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% participación indirecta", gridColumnsTypes.Número, oMascara, 0);
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                // Base grid setup runs first, then the handlers are attached; the new-row handler
                // sets today as the birth date.
                _ManteGrid._DataSource_Row_New_Event += _ManteGrid__DataSource_Row_New_Event_Fecha;
                _ManteGrid._DataSource_Row_Delete_Event += _ManteGrid__DataSource_Row_Delete_Event1;
            }

            private void _ManteGrid__DataSource_Row_Delete_Event1(DataGridViewRow trRowDelete)
            {

            }

            private void _ManteGrid__DataSource_Row_New_Event_Fecha(int tnInsertLinea)
            {
                _CurrentItem._FechaNacimiento = System.DateTime.Today;
            }

            /// <summary>
            /// Enum.GetValues yields the TipoDoc members in ascending value order, and each one
            /// becomes its description text. The combo list therefore follows that order, and an
            /// enum with no members would give an empty list.
            /// </summary>
            private List<object> _getTipoDoc()
            {
                List<object> toItems = new List<object>();
                foreach (brinoria.contabilidad.DepositoCuentas.TipoDoc toEnum in System.Enum.GetValues(typeof(brinoria.contabilidad.DepositoCuentas.TipoDoc)).Cast<brinoria.contabilidad.DepositoCuentas.TipoDoc>())
                {
                    toItems.Add(brinoria.functions.FUNCTIONS._GetEnumDescription(toEnum));
                }

                return toItems;
            }

            /// <summary>
            /// The key has three parts: company and type are both flagged as filters, and line is
            /// flagged as the line-number field.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Tipo { get; set; }
                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Tipo = new ClaveTRel();
                    _Tipo._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                    _Tipo._Valor = 0;
                }
            }

            public partial class PersonaFisica25 : brinoria.interficies.ILinTRel
            {
                /// <summary>
                /// The row's own type value, matching the _Tipo part of Clave.
                /// </summary>
                private int _nTipo;
                public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
                private int _nLinea;
                /// <summary>
                /// Stays DateTime.MinValue until assigned, for example by the new-row handler.
                /// </summary>
                private System.DateTime _dFechaNacimiento = default;
                /// <summary>
                /// The DepositoCuentasPF25 maintenance this row belongs to.
                /// </summary>
                private DepositoCuentas.DepositoCuentasPF25 loParent;
            }
        }
    }
}
