/*
 * Extends the partial Cliente class with the customer's phone-number child table (rows of Telf_cli
 * in the Gestion database), with enums for customer type, withholding type and new-code modes,
 * with a printer for customer advance-payment documents and with a customer code generator.
 * Telefonos builds its column map in CrearEstructura and adds optional columns only when the table
 * actually has them. Each Telefono row keeps a reference to its parent collection, so marking one
 * row as default clears the flag on its siblings. DocPrintEntregaCliente picks receipt and/or
 * invoice printing from _TipoImpresion, and its invoice path depends on a global variable read
 * when the printer is created.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.empresa;
using brinoria.cliente.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven;
using static brinoria.cliente.Cliente;
using static brinoria.cliente.Cliente.TipoRetencion;
using System.Runtime.CompilerServices;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, IEntidadComunicado, ICliente, IManteEntidadComunicados
    {
        #region "TRelaciones"

        public enum ManteTRels_Cliente
        {
            Contactos,
            Bancos,
            Descuentos,
            Direcciones,
            Entregas,
            Giros,
            Imagenes,
            Vacaciones,
            Actividades,
            Cuotas,
            CamposAdicionales
        }

        public partial class Telefonos : ewManteTRel<Telefonos.Telefono, Telefonos.Clave>
        {

            /// <summary>
            /// One row of the phone child table; CrearEstructura binds its properties by name to
            /// the table's columns.
            /// </summary>
            public class Telefono : ILinTRel
            {

                public string _Cliente
                {
                    get
                    {
                        return _cCliente;
                    }

                    set
                    {
                        _cCliente = value;
                    }
                }

                public string _Telefono
                {
                    get
                    {
                        return _cTelefono;
                    }

                    set
                    {
                        _cTelefono = value;
                    }
                }

                public string _Texto
                {
                    get
                    {
                        return _cTexto;
                    }

                    set
                    {
                        _cTexto = value;
                    }
                }

                /// <summary>
                /// Número de línea del registro.
                /// </summary>
                /// <returns></returns>
                public int _Linia
                {
                    get
                    {
                        return _nLinia;
                    }

                    set
                    {
                        _nLinia = value;
                    }
                }

                public string _Guid
                {
                    get
                    {
                        return _cGuid;
                    }

                    set
                    {
                        _cGuid = value;
                    }
                }

                public DateTime? _Importar
                {
                    get
                    {
                        return _dImportar;
                    }

                    set
                    {
                        _dImportar = value;
                    }
                }

                public int _Com_estado
                {
                    get
                    {
                        return _nCom_estado;
                    }

                    set
                    {
                        _nCom_estado = value;
                    }
                }

                public DateTime _Com_fecha
                {
                    get
                    {
                        return _dCom_fecha;
                    }

                    set
                    {
                        _dCom_fecha = value;
                    }
                }

                public DateTime _Com_ini
                {
                    get
                    {
                        return _dCom_ini;
                    }

                    set
                    {
                        _dCom_ini = value;
                    }
                }

                // MapeoSuc: 16/12/2011
                public string _Sucursal
                {
                    get
                    {
                        return _cSucursal;
                    }

                    set
                    {
                        _cSucursal = value;
                    }
                }

                /// <summary>
                /// The string fields start as "" rather than null, so a new row has no phone number
                /// and Fila_Plena reports it as not filled.
                /// </summary>
                private string _cCliente = "";
                private string _cTelefono = "";
                private string _cTexto = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                private int _nLinia;
                private DateTime? _dImportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private bool _bOrden;

                public Telefono()
                {
                }

                // Indica si la fila está plena de datos
                public bool Fila_Plena()
                {
                    // A row counts as filled only when it has a phone number; a row with only a
                    // description text is not filled.
                    return _Telefono != "";
                }

                public bool _Orden
                {
                    get
                    {
                        return _bOrden;
                    }

                    set
                    {
                        _bOrden = value;

                        // Only a true value spreads to the other rows, and only once the row is
                        // attached to a parent. Setting a sibling to false does not recurse,
                        // because the loop runs only for true. Example: with three rows, setting
                        // row 2 to true sets rows 1 and 3 to false, and each of those setter calls
                        // stops there.
                        if (_bOrden
                            && loParent != null)
                        {
                            foreach (Cliente.Telefonos.Telefono loTelf in loParent._Items)
                            {
                                if (loTelf != this)
                                {
                                    loTelf._Orden = false;
                                }
                            }
                        }
                    }
                }

                Cliente.Telefonos loParent;

                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    // Casts the value, so anything that is not a Telefonos collection throws
                    // InvalidCastException; null is accepted and detaches the row, which stops
                    // _Orden from touching its siblings.
                    set
                    {
                        loParent = (Cliente.Telefonos)value;
                    }
                }
            }

            /// <summary>
            /// The row key has two parts: the customer code, marked as the filter field, and the
            /// line number, marked as the line field.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Cliente { get; set; }

                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                }
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Telf_cli";
                _Condicion = "";

                // Campos Generales
                _AddCampoTRel("_Cliente", "Cliente", false, true, false);
                _AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono");
                _AddCampoTRel("_Texto", "Texto", true, true, true, "Texto");
                _AddCampoTRel("_Orden", "Orden", true, true, true, "Predeterminado", gridColumnsTypes.Lógico);
                _AddCampoTRel("_Linia", "Linea", false, true, false);

                // Campos Específicos

                // Guid
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                // Importar
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                // Com_estado
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                // Com_fecha
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                // Com_ini
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                // MapeoSuc: 16/12/2011
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid(); // Por si acaso.
            }
        }
        #endregion

        #region "Campos"

        /// <summary>
        /// Values start at 1, so default(TipoCliente), which is 0, is not a named member.
        /// </summary>
        public enum TipoCliente
        {
            [System.ComponentModel.Description("Nacional")]
            Nacional = 1,
            
            [System.ComponentModel.Description("Comunitario")]
            Comunitario = 2,

            [System.ComponentModel.Description("Extracomunitario")]
            Extracomunitario = 3
        }

        public enum TipoRetencion
        {
            /// <summary>
            /// SinRetencion is 0, so it is the value of an unset TipoRetencion; the Description
            /// texts are the display names.
            /// </summary>
            [System.ComponentModel.Description("Sin retención")]
            SinRetencion = 0,
            [System.ComponentModel.Description("Sobre base")]
            SobreBase = 1,
            [System.ComponentModel.Description("Sobre factura")]
            SobreFactura = 2
        }
        public enum _Tipo_Cliente_New
        {
            Codigo = 0,
            Borrado = 1,
            Siguiente = 2,
            ConFormulario = 3
        }

        #endregion

        public class DocPrintEntregaCliente : DocPrintEntregaFactura
        {
            /// <summary>
            /// The field initializer runs once when the object is built, so later changes to the
            /// global variable do not affect this printer.
            /// </summary>
            bool lFacEntCli = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));

            public DocPrintEntregaCliente(IDocumentoImprimible toDoc) : base(toDoc)
            {
                _oTipoOpcionesImpresion = TipoOpcionesImpresion.EntregaCliente;
            }

            public override bool _Print()
            {
                bool lbRet = true;
                // 1 prints only the invoice, 2 only the receipt, and 3 the receipt first and then
                // the invoice. Any other value prints nothing and returns true.
                switch (_TipoImpresion)
                {
                    case 1:
                        lbRet = this._PrintFactura();
                        break;

                    case 2:
                        lbRet = this._PrintRecibo();
                        break;

                    case 3:
                        lbRet = this._PrintRecibo();
                        // The invoice is printed even if the receipt step failed, and &= keeps a
                        // false from either step. Because _PrintRecibo returns true, case 3 in
                        // practice reports the invoice result.
                        lbRet &= this._PrintFactura();
                        break;
                }

                return lbRet;
            }

            private bool _PrintRecibo()
            {
                // Builds the receipt from the advance-payment data. Example: for invoice "F-102"
                // the concept becomes "ENTREGA A CUENTA F-102 " (with a trailing space) and the
                // receipt number becomes "A CTA. F-102". The method returns true whatever happens
                // in the dialog.
                ReciboEspecial loRec = new ReciboEspecial();

                loRec._Cliente = _Entrega._Codigo;
                loRec._Concepto = string.Format("ENTREGA A CUENTA {0} ", _Entrega._Factura);
                loRec._Importe = _Entrega._Entrega;
                loRec._Fecha_Expedicion = _Entrega._Fecha;
                loRec._Recibo = string.Format("A CTA. {0}", _Entrega._Factura);
                loRec._Divisa = _Entrega._Moneda;

                loRec._Printer = _Printer;

                frmReciboEspecial loFrm = new frmReciboEspecial(loRec);
                loFrm._ShowDialog();

                return true;
            }

            private bool _PrintFactura()
            {
                bool lbRet = false;

                // With the global flag set, the sales invoice is loaded by company and invoice
                // number and printed through its own _Show_Print; otherwise the base entrega print
                // runs.
                if (lFacEntCli)
                {
                    brinoria.docsven.obveVanFRA loFra = new brinoria.docsven.obveVanFRA();
                    loFra._Load(_Entrega._Empresa, _Entrega._Factura);
                    lbRet = loFra._Show_Print(2);
                }
                else
                {
                    lbRet = base._Print();
                }

                return lbRet;
            }

            /// <summary>
            /// Choice order: the template's file when a template is set. Otherwise the company's
            /// Factuven, replaced by the language's Factuven when a language is set and that value
            /// is not empty. Example: with no template, company "FAC1" and a language whose
            /// Factuven is "FAC_EN", the result is "FAC_EN". If the chosen value is still empty,
            /// including an empty template file, the base name is used, and the result is always
            /// trimmed.
            /// </summary>
            protected override string _GetReportName()
            {
                string lcRep;

                if (!string.IsNullOrEmpty(_Template))
                {
                    ReportTemplate oTemplate = new ReportTemplate { _Codigo = _Template };
                    lcRep = oTemplate._Fichero;
                }
                else
                {
                    lcRep = _Empresa._Factuven;
                    if (!string.IsNullOrEmpty(_Idioma))
                    {
                        Idiomas lOIdioma = new Idiomas();
                        lOIdioma._Codigo = _Idioma;
                        lOIdioma._Load();

                        if (!string.IsNullOrEmpty(lOIdioma._Factuven))
                        {
                            lcRep = lOIdioma._Factuven;
                        }
                    }
                }

                if (string.IsNullOrEmpty(lcRep))
                {
                    lcRep = base._GetReportName();
                }

                return lcRep.Trim();
            }
        }
    }

    public class GeneradorCodigosCliente : GeneradorCodigosMantenimientos<Cliente>
    {
        public GeneradorCodigosCliente( Cliente instancia, string prefijo) : base(instancia, prefijo)
        {
        }

        /// <summary>
        /// Example: "4300012" is cut to "430" and checked, " 43 " becomes "43" and is checked, and
        /// "4" returns false without calling _EsCliente. A null code throws at Trim.
        /// </summary>
        public override bool EsPrefijoDeSistema(string codigo)
        {
            //Para clientes el tamaño maximo es de 3.
            //en caso de meter codigos tipo 1234567890.... Tomará los  3 primeros caracteres para el chequeo.
            codigo = codigo.Trim();
            if (codigo.Length > 3)
                codigo = new string(codigo.Take(3).ToArray());

            return (codigo.Length == 3 || codigo.Length == 2) && CONTABILIDAD._EsCliente(codigo);
        }
    }
}
