/*
 * Manages the additional fields (campos adicionales) for clients, suppliers, articles, lots and
 * sales or purchase documents. The document type set by a constructor picks which database, value
 * table and MCAMPOS enabling column the overridden _DB, _Tabla, _Campo, _GetSql and _LoadValores
 * hand to ListCamposAdicionalesBase. The static _ValorAdi and _ValorAdiDoc build a throwaway list
 * to read one field's value or description. When a field definition is saved,
 * _AfterSaveCampoAdicional rebuilds its MULTICAM rows for every enabled client, supplier or
 * article, carries over stored values, and deletes or reports values left in maintenances where
 * the field was disabled. _cTabla and _cDB are cached on first read, so changing _TipoDocumento
 * afterwards does not change them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.docsven;
using brinoria.listados.Clases;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    /// <summary>
    /// Additional-field list keyed by the _Codigo entries its constructors add. Its TipoDocumento
    /// decides which tables and flag columns every query uses.
    /// </summary>
    public class ListCamposAdicionales : ListCamposAdicionalesBase
    {
        /// <summary>
        /// Indica el tipo de Documento de la lista de Campos adicionales
        /// </summary>
        private TipoDocumento _eTipoDocumento;
        /// <summary>
        /// True when at least one loaded field has the ask flag for the current side:
        /// _PreguntarVentas for sales documents, _PreguntarCompras for purchase documents. Any
        /// other type always gives false.
        /// </summary>
        public bool _PreguntarAutomaticamente
        {
            get
            {
                switch (_TipoDocumento)
                {
                    case TipoDocumento.DocVentas:
                        return _ListaCampos.Where(loCampos => loCampos._Campo._PreguntarVentas).Count() > 0;
                    case TipoDocumento.DocCompras:
                        return _ListaCampos.Where(loCampos => loCampos._Campo._PreguntarCompras).Count() > 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Almacena el codigo de base de datos donde esta la tabla
        /// </summary>
        private string _cDB;

        /// <summary>
        /// Plain accessor over _eTipoDocumento. Set it before the first read of _Tabla or _DB,
        /// because those values are cached and are not reset here.
        /// </summary>
        public TipoDocumento _TipoDocumento
        {
            get { return _eTipoDocumento; }
            set { _eTipoDocumento = value; }
        }

        /// <summary>
        /// Almacena el codigo de la tabla
        /// </summary>
        private string _cTabla;


        /// <summary>
        /// Obtiene el nombre de la tabla segun el tipo de documento
        /// </summary>
        protected override string _Tabla
        {
            get
            {
                // Computed once and then cached. For example, DocVentas gives MULTICA2 and
                // DocCompras gives MULTICA3. Clients, suppliers, articles, lots and an unset type
                // all share MULTICAM.
                if (string.IsNullOrEmpty(_cTabla))
                {
                    switch (_TipoDocumento)
                    {
                        case TipoDocumento.DocVentas:
                            _cTabla = "MULTICA2";
                            break;
                        case TipoDocumento.DocCompras:
                            _cTabla = "MULTICA3";
                            break;
                        default:
                            _cTabla = "MULTICAM";
                            break;
                    }
                }
                return _cTabla;
            }
        }

        /// <summary>
        /// Obtiene el campo segun el tipo de documento
        /// </summary>
        protected override string _Campo
        {
            get
            {
                // Returns the MCAMPOS flag column that marks a field as enabled for this owner.
                // Sales documents reuse the client flag and purchase documents reuse the supplier
                // flag, so a document inherits the fields defined for its client or supplier.
                // Articulos and any unlisted value fall through to ARTICULO.
                switch (_TipoDocumento)
                {
                    case TipoDocumento.Clientes:
                    case TipoDocumento.DocVentas:
                        return "CLIENTE";
                    case TipoDocumento.Proveedores:
                    case TipoDocumento.DocCompras:
                        return "PROVEEDOR";
                    case TipoDocumento.Lotes:
                        return "LOTES";
                }
                return "ARTICULO";
            }
        }

        /// <summary>
        /// Obtiene o establece el codigo de la base de datos
        /// </summary>
        /// <remarks>
        /// Por defecto es GESTION
        /// </remarks>
        protected override string _DB
        {
            get
            {
                // Lazy default. Only Lotes goes to the LOTES database and everything else to
                // GESTION. The module-string constructor presets _cDB (for example SERVICES), and
                // in that case this check is skipped entirely.
                if (string.IsNullOrEmpty(_cDB))
                {
                    if (_TipoDocumento == TipoDocumento.Lotes)
                    {
                        _cDB = "LOTES";
                    }
                    else
                    {
                        _cDB = "GESTION";
                    }
                }

                return _cDB;
            }
        }

        /// <summary>
        /// Obtiene la lista de campos con los valores que hay
        /// </summary>
        /// <returns></returns>
        protected override bool _LoadValores()
        {
            // Fills values for sales or purchase documents from those stored against their client
            // or supplier. For other types nothing is queried and true is still returned.
            DataTable ldtDatos = new DataTable();

            if (_TipoDocumento == TipoDocumento.DocCompras || _TipoDocumento == TipoDocumento.DocVentas)
            {
                // The INNER JOIN returns only fields enabled for the client or supplier side that
                // have a stored MULTICAM row whose CODIGO equals _ClienteProveedor. Fields without
                // such a value stay as the base loaded them.
                DB.SQLExec(string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.TIPO FROM {2} C INNER JOIN {0} M ON M.CAMPO = C.CODIGO AND {1} WHERE C.{3} = 1 "
                                                , DB.SQLDatabase(_DB, "MULTICAM")
                                                , string.Format("M.CODIGO = {0}", DB.SQLString(_ClienteProveedor))
                                                , DB.SQLDatabase(_DB, "MCAMPOS")
                                                , _Campo
                                            ), ref ldtDatos);

                foreach (DataRow ldrRow in ldtDatos.Rows)
                {
                    // Only a field with no value yet is filled, so values already loaded for the
                    // document itself are not overwritten. Duplicate codes fill the first empty
                    // match.
                    CampoAdicional loValue = _ListaCampos.Where(loCampo => loCampo._Campo._Codigo == Convert.ToString(ldrRow["CODIGO_CAMPO"]) && !loCampo._HasValue).FirstOrDefault();
                    if (loValue != null)
                    {
                        loValue._Valor = Convert.ToString(ldrRow["VALOR"]).Trim();
                    }
                }
            }

            // Always reports success; a query that returns no rows simply leaves the values
            // untouched.
            return true;
        }

        protected override string _GetSql()
        {
            string lcSql;

            // Every variant uses a LEFT JOIN from MCAMPOS, so each enabled field appears even when
            // no value is stored; the M columns are then null. Sales filter on FICHERO = 1 and
            // purchases on FICHERO2 = 1. Other types use the _Campo column: for Proveedores this
            // gives MULTICAM with WHERE C.PROVEEDOR = 1. _Where("M") sits in the ON clause so it
            // limits the joined values, not the field list.
            switch (_TipoDocumento)
            {
                case TipoDocumento.DocVentas:
                    {
                        lcSql = string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO', C.TIPO FROM {2} C LEFT JOIN {0} M ON M.CAMPO = C.CODIGO AND {1} WHERE C.FICHERO = 1 "
                                                    , DB.SQLDatabase(_DB, _Tabla)
                                                    , _Where("M")
                                                    , DB.SQLDatabase(_DB, "MCAMPOS")
                        );
                        break;
                    }
                case TipoDocumento.DocCompras:
                    {
                        lcSql = string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO', C.TIPO FROM {2} C LEFT JOIN {0} M ON M.CAMPO = C.CODIGO AND {1} WHERE C.FICHERO2 = 1 "
                                                    , DB.SQLDatabase(_DB, _Tabla)
                                                    , _Where("M")
                                                    , DB.SQLDatabase(_DB, "MCAMPOS")
                        );
                        break;
                    }
                default:
                    {
                        lcSql = string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO', C.TIPO FROM {2} C LEFT JOIN {0} M ON M.CAMPO = C.CODIGO AND  {1} WHERE C.{3} = 1 "
                                                    , DB.SQLDatabase(_DB, _Tabla)
                                                    , _Where("M")
                                                    , DB.SQLDatabase(_DB, "MCAMPOS")
                                                    , _Campo
                        );
                        break;
                    }
            }

            return lcSql;

        }

        /// <summary>
        /// Obtiene el valor a devolver al hacer un ewfuncion con la funcion VALORADI
        /// </summary>
        /// <param name="tcTipo">Tipo de documento al cual pertenece el campo adicional, definido mediante el enumerado (TipoDocumento)</param>
        /// <param name="tcCodigoCampo">Codigo del campo adicional</param>
        /// <param name="tcCodigo">Codigo del documento</param>
        /// <param name="tlTitulo">Indica si se deve de devolver el valor del campo adicinal o la descripcion del campo adicional</param>
        /// <returns></returns>
        public static string _ValorAdi(string tcTipo, string tcCodigoCampo, string tcCodigo, bool tlTitulo)
        {
            // Returns an empty string when tcTipo does not parse or the field code is not found.
            // Enum.TryParse accepts a member name such as "Clientes" or a numeric string such as
            // "1", and is case-sensitive here.
            string lcRetorno = string.Empty;

            TipoDocumento tipo;

            // Se comprueba el tipo del documento buscado:
            if (Enum.TryParse<TipoDocumento>(tcTipo, out tipo))
            {
                // Se obtienen los campos adicionales del tipo indicado:
                var loCampos = new ListCamposAdicionales(tipo, tcCodigo);
                // Se obtiene el valor del campo adicional:
                CampoAdicional loCampo = loCampos._GetCampo(tcCodigoCampo);
                // tlTitulo selects the field's _Descripcion; otherwise its _Text is returned.
                lcRetorno = (loCampo != null ? (tlTitulo ? loCampo._Descripcion : loCampo._Text) : "");
            }

            return lcRetorno;

        }

        /// <summary>
        /// Document-level counterpart of _ValorAdi. Both tcTipo and tcTipoDoc must parse, otherwise
        /// an empty string is returned. DocCompras uses the purchase constructor and ignores
        /// tcLetra; any other parsed type goes through the sales constructor.
        /// </summary>
        public static string _ValorAdiDoc(string tcTipo, string tcTipoDoc, string tcCodigoCampo, string tcEmpresa, string tcNumero, string tcLetra, string tcClieProv, bool tlTitulo)
        {
            string lcRetorno = string.Empty;

            TipoDocumento loTipo;
            eTipoDocumento lnTipoDocumento;

            // Se comprueba el tipo del documento buscado:
            if (Enum.TryParse<TipoDocumento>(tcTipo, out loTipo) && Enum.TryParse<eTipoDocumento>(tcTipoDoc, out lnTipoDocumento))
            {
                // Se obtienen los campos adicionales del tipo indicado:
                ListCamposAdicionales loCampos;
                if (loTipo == TipoDocumento.DocCompras)
                {
                    loCampos = new ListCamposAdicionales(lnTipoDocumento, tcEmpresa, tcNumero, tcClieProv);
                }
                else
                {
                    loCampos = new ListCamposAdicionales(lnTipoDocumento, tcEmpresa, tcNumero, tcLetra, tcClieProv);
                }

                // Se obtiene el valor del campo adicional:
                CampoAdicional loCampo = loCampos._GetCampo(tcCodigoCampo);
                // Same choice as in _ValorAdi: the description when tlTitulo is set, otherwise the
                // displayed text, and an empty string when the field is missing.
                lcRetorno = (loCampo != null ? (tlTitulo ? loCampo._Descripcion : loCampo._Text) : "");
            }

            return lcRetorno;
        }

        /// <summary>
        /// Carga la tabla con la que se trabaja y la tabla con la que hay que comparar
        /// </summary>
        /// <param name="toCampoAdicional"></param>
        /// <param name="ldtMulticamOld"></param>
        /// <param name="ldtMulticamNew"></param>
        private void _Comprobaciones_Tablas(Clases.CamposAdicionales toCampoAdicional, ref DataTable ldtMulticamOld, ref DataTable ldtMulticamNew)
        {
            // Builds two tables for one field. ldtMulticamNew gets one blank row per record that
            // should carry the field. ldtMulticamOld gets every row currently stored for the
            // field. Both are refs because the caller needs them, and ldtMulticamNew is replaced
            // by the merged result.
            string lcDB = "GESTION";
            string lcWhere_Clientes = "";
            string lcWhere_Proveedores = "";
            string lcWhere_Articulos = "";

            switch (toCampoAdicional._Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    lcDB = "LOTES";
                    // For lots, the "new" rows come from LOTES MULTICAM itself, so only codes that
                    // already hold this field appear; FICHERO is forced to ARTLOTES and VALOR is
                    // blank.
                    DB.SQLExec("SELECT 'ARTLOTES' AS FICHERO, CODIGO, CAMPO, '' AS VALOR FROM " + DB.SQLDatabase("LOTES", "MULTICAM")
                            + " WHERE CAMPO = " + DB.SQLString(toCampoAdicional._Codigo), ref ldtMulticamNew);
                    break;
                default:
                    DataTable ldtMulticamProveedor = new DataTable();
                    DataTable ldtMulticamArticulo = new DataTable();
                    //Clientes
                    lcWhere_Clientes = (!toCampoAdicional._Clientes ? " WHERE 1=0" : "");
                    //Proveedores
                    lcWhere_Proveedores = (!toCampoAdicional._Proveedores ? " WHERE 1=0" : "");
                    //Articulos
                    lcWhere_Articulos = (!toCampoAdicional._Articulos ? " WHERE 1=0" : "");

                    DB.SQLExec("SELECT 'CLIENTES' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("CLIENTES") + lcWhere_Clientes, ref ldtMulticamNew);

                    DB.SQLExec("SELECT 'PROVEEDO' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("PROVEED") + lcWhere_Proveedores, ref ldtMulticamProveedor);

                    DB.SQLExec("SELECT 'ARTICULO' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("ARTICULO") + lcWhere_Articulos, ref ldtMulticamArticulo);

                    // Appends the supplier and article rows to the client rows, so ldtMulticamNew
                    // ends up holding all three maintenances.
                    DBfunctions.SQLUnionDatatable(ref ldtMulticamNew, ldtMulticamProveedor);
                    DBfunctions.SQLUnionDatatable(ref ldtMulticamNew, ldtMulticamArticulo);

                    break;
            }

            // Stored rows are read from the same database chosen above, GESTION or LOTES, and only
            // for this field code.
            DB.SQLExec("SELECT FICHERO, CODIGO, CAMPO, VALOR FROM " + DB.SQLDatabase(lcDB, "MULTICAM")
                                                           + " WHERE CAMPO = " + DB.SQLString(toCampoAdicional._Codigo) + " ", ref ldtMulticamOld);


            // Se hace un Left Join de las dos tablas para seleccionar los campos que no están presentes o no vienen ya informados
            if (ldtMulticamOld != null && ldtMulticamOld.Rows.Count > 0)
            {
                var join = from a in ldtMulticamNew.AsEnumerable()
                           join c in ldtMulticamOld.AsEnumerable()
                           on new { fichero = a.Field<string>("fichero").Trim(), codigo = a.Field<string>("codigo").Trim(), campo = a.Field<string>("campo").Trim() }
                           equals new { fichero = c.Field<string>("fichero").Trim(), codigo = c.Field<string>("codigo").Trim(), campo = c.Field<string>("campo").Trim() }
                           into leftJoin
                           from c in leftJoin.DefaultIfEmpty()
                           select new { fichero = a.Field<string>("fichero"), codigo = a.Field<string>("codigo").Trim(), campo = a.Field<string>("campo"), valor = (c != null ? c.Field<string>("valor") : "") };

                // convert to DataTable                
                ldtMulticamNew = join.__CopyToDataTable();
            }
        }

            /// <summary>
            /// Acción que se ejecuta al guardar.
            /// Elimina los valores informados en la Multicam de Gestión de aquellos campos adicionales que se hayan visto deshabilitado para un determinado
            /// mantenimiento y se ha confirmado el borrado de los mismos
            /// </summary>
            /// <param name="toCampoAdicional"></param>
            public override bool _AfterSaveCampoAdicional(Clases.CamposAdicionales toCampoAdicional, bool lbSave = true)
        {
            // With lbSave the field's MULTICAM rows are deleted, then reloaded in bulk from the
            // merged table, and the bulk result is returned. Without lbSave nothing is written:
            // lots return false, and other modules add a label to lstAfectados for each
            // maintenance that has stored values and return whether there were any.
            string lcDB = (toCampoAdicional._Modulo == "TRAZABILIDAD" || toCampoAdicional._Modulo == "LOTES") ? "LOTES" : "GESTION";
            DataTable ldtMulticamOld = new DataTable();
            DataTable ldtMulticamNew = new DataTable();

            // Must run before any delete, because the stored values read here are the only copy
            // that the reload restores.
            _Comprobaciones_Tablas(toCampoAdicional, ref ldtMulticamOld, ref ldtMulticamNew);
            if (lbSave)
            {
                // Deletion happens only when something is stored; otherwise the reload just
                // inserts blank rows.
                if (ldtMulticamOld != null && ldtMulticamOld.Rows.Count > 0)
                {
                    switch (toCampoAdicional._Modulo)
                    {
                        case "TRAZABILIDAD":
                        case "LOTES":
                            // Lots drop every row of the field at once. The reload then restores
                            // each existing code with the value preserved by the join.
                            DB.SQLExec("DELETE FROM " + DB.SQLDatabase(lcDB, "MULTICAM") + " WHERE campo = " + DB.SQLString(toCampoAdicional._Codigo) + " ");
                            break;
                        default:
                            _Eliminar_Multicam_Gestion(ldtMulticamOld, toCampoAdicional);
                            break;
                    }
                }
            }
            else
            {
                if (toCampoAdicional._Modulo == "TRAZABILIDAD" || toCampoAdicional._Modulo == "LOTES")
                {
                    return false;
                }
                List<string> lstCampos = new List<string>();
                // Lists every maintenance that holds values for the field, whether or not it is
                // still enabled.
                lstCampos = _Comprobar_Eliminar_Multicam_Gestion(ldtMulticamOld, toCampoAdicional);
                toCampoAdicional.lstAfectados.AddRange(lstCampos);
                return (lstCampos.Count > 0 ? true : false);
            }

            // Bulk-loads the merged rows into the MULTICAM of lcDB, so enabled records end up with
            // either their previous value or a blank one.
            return DB._SQLVolcadoMasivo(ldtMulticamNew, DB.SQLDatabase(lcDB, "MULTICAM"));
        }

        /// <summary>
        /// Realiza la eliminación de la multicam para los mantenimientos donde se
        /// hayan desmarcado los checkboxs y se haya confirmado el borrado del valor del 
        /// campo adicional.
        /// </summary>
        /// <param name="tdtMulticam"></param>
        /// <param name="toCampoAdicional"></param>
        private bool _Eliminar_Multicam_Gestion(DataTable tdtMulticam, Clases.CamposAdicionales toCampoAdicional)
        {
            // Deletes the field's rows from GESTION MULTICAM. The prompt lists only disabled
            // maintenances that still hold values. lnDialog starts as Yes, so with no form or
            // nothing to report, every row of the field is deleted.
            bool lbRetorno = false;
            bool lbPreguntar = false;
            DialogResult lnDialog = DialogResult.Yes;
            string lcMensaje = "Se ha detectado que existen valores informados para este campo adicional en los siguientes mantenimientos :" + Environment.NewLine;
            if (!toCampoAdicional._Clientes)
            {
                if (tdtMulticam.Select("FICHERO = 'CLIENTES' ").Length > 0)
                {
                    lcMensaje += Environment.NewLine + "- Clientes";
                    lbPreguntar = true;
                }
            }
            if (!toCampoAdicional._Proveedores)
            {
                if (tdtMulticam.Select("FICHERO = 'PROVEEDO' ").Length > 0)
                {
                    lcMensaje += Environment.NewLine + "- Proveedores";
                    lbPreguntar = true;
                }
            }
            if (!toCampoAdicional._Articulos)
            {
                if (tdtMulticam.Select("FICHERO = 'ARTICULO' ").Length > 0)
                {
                    lcMensaje += Environment.NewLine + "- Artículos";
                    lbPreguntar = true;
                }
            }

            lcMensaje += Environment.NewLine + Environment.NewLine + "¿ Desea eliminar los valores indicados en el campo adicional de los mantenimientos detallados ?";

            if (toCampoAdicional._FormMante != null && lbPreguntar)
            {
                // The question is asked only when a maintenance form is attached and at least one
                // disabled maintenance has values.
                lnDialog = toCampoAdicional._FormMante._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
            }

            // Yes deletes all rows of the field; the caller's reload then restores the enabled
            // maintenances with their values.
            if (lnDialog == DialogResult.Yes)
            {
                lbRetorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") + " WHERE campo = " + DB.SQLString(toCampoAdicional._Codigo) + " ");
            }
            else
            {
                // Answering No deletes only the enabled maintenances' rows, so disabled
                // maintenances keep their stored values. lbAnterior adds " OR " only after an
                // earlier term. With Proveedores and Articulos enabled, the filter is " fichero =
                // 'PROVEEDO'  OR  fichero = 'ARTICULO' ".
                bool lbAnterior = false;
                string lcWhere = "";
                if (toCampoAdicional._Clientes)
                {
                    lcWhere += " fichero = 'CLIENTES' ";
                    lbAnterior = true;
                }

                if (toCampoAdicional._Proveedores)
                {
                    lcWhere += (lbAnterior ? " OR " : "") + " fichero = 'PROVEEDO' ";
                    lbAnterior = true;
                }

                if (toCampoAdicional._Articulos)
                {
                    lcWhere += (lbAnterior ? " OR " : "") + " fichero = 'ARTICULO' ";
                }
                lbRetorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "MULTICAM") + " WHERE campo = " + DB.SQLString(toCampoAdicional._Codigo) + " AND ( " + lcWhere + ")");
            }
            return lbRetorno;
        }

        /// <summary>
        /// Returns display labels, in the fixed order Clientes, Proveedores, Artículos, for each
        /// FICHERO value present in the table. The field's enabling flags are not consulted.
        /// </summary>
        private List<string> _Comprobar_Eliminar_Multicam_Gestion(DataTable tdtMulticam, Clases.CamposAdicionales toCampoAdicional)
        {
            List<string> lstRetorno = new List<string>();
            if (tdtMulticam.Select("FICHERO = 'CLIENTES' ").Length > 0)
            {
                lstRetorno.Add("- Clientes");
            }
            if (tdtMulticam.Select("FICHERO = 'PROVEEDO' ").Length > 0)
            {
                lstRetorno.Add("- Proveedores");
            }
            if (tdtMulticam.Select("FICHERO = 'ARTICULO' ").Length > 0)
            {
                lstRetorno.Add("- Artículos");
            }

            return lstRetorno;
        }

        /// <summary>
        /// Produces the same blank target rows as _Comprobaciones_Tablas, without merging stored
        /// values, so every VALOR is empty. The branch follows this list's _Modulo rather than the
        /// field's module.
        /// </summary>
        public override DataTable _GetDataMultiCamToUpdate(Clases.CamposAdicionales toCampoAdicional)
        {
            string lcWhere_Clientes, lcWhere_Proveedores, lcWhere_Articulos;
            DataTable ldt = new DataTable();
            switch (this._Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    DB.SQLExec("SELECT 'ARTLOTES' AS FICHERO, CODIGO, CAMPO, '' AS VALOR FROM " + DB.SQLDatabase("LOTES", "MULTICAM")
                            + " WHERE CAMPO = " + DB.SQLString(toCampoAdicional._Codigo), ref ldt);
                    break;
                default:
                    DataTable ldtMulticamProveedor = new DataTable();
                    DataTable ldtMulticamArticulo = new DataTable();
                    //Clientes
                    lcWhere_Clientes = (!toCampoAdicional._Clientes ? " WHERE 1=0" : "");
                    //Proveedores
                    lcWhere_Proveedores = (!toCampoAdicional._Proveedores ? " WHERE 1=0" : "");
                    //Articulos
                    lcWhere_Articulos = (!toCampoAdicional._Articulos ? " WHERE 1=0" : "");

                    // Client rows go directly into ldt; supplier and article rows are queried
                    // separately and unioned below. A disabled maintenance returns no rows through
                    // " WHERE 1=0".
                    DB.SQLExec("SELECT 'CLIENTES' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("CLIENTES") + lcWhere_Clientes, ref ldt);

                    DB.SQLExec("SELECT 'PROVEEDO' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("PROVEED") + lcWhere_Proveedores, ref ldtMulticamProveedor);

                    DB.SQLExec("SELECT 'ARTICULO' AS FICHERO, CODIGO, " + DB.SQLString(toCampoAdicional._Codigo) + " AS CAMPO,'' AS VALOR FROM " + DB.SQLDatabase("ARTICULO") + lcWhere_Articulos, ref ldtMulticamArticulo);

                    DBfunctions.SQLUnionDatatable(ref ldt, ldtMulticamProveedor);
                    DBfunctions.SQLUnionDatatable(ref ldt, ldtMulticamArticulo);

                    break;
            }
            return ldt;
        }

        /// <summary>
        /// Lots delete every row of the field from this list's _DB. Other modules go through
        /// _Eliminar_Multicam_Gestion, which uses toDt to decide which disabled maintenances to
        /// mention and may prompt before deleting.
        /// </summary>
        public override void _DeleteDataMultiCam(DataTable toDt, Clases.CamposAdicionales toCampoAdicional)
        {
            switch (this._Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase(this._DB, "MULTICAM") + " WHERE campo = " + DB.SQLString(toCampoAdicional._Codigo) + " ");
                    break;
                default:
                    _Eliminar_Multicam_Gestion(toDt, toCampoAdicional);
                    break;
            }

        }

        /// <summary>
        /// Indica el tipo de documento que puede contener campos adicionales
        /// </summary>
        public enum TipoDocumento
        {
            /// <summary>
            /// Campos que se pueden informar en los clientes
            /// </summary>
            Clientes = 1,
            /// <summary>
            /// Campos que se pueden informar en los proveedores
            /// </summary>
            Proveedores = 2,
            /// <summary>
            /// Campos que se pueden informar en los articulos
            /// </summary>
            Articulos = 3,
            /// <summary>
            /// Campos que se pueden informar en los documentos de ventas
            /// </summary>
            DocVentas = 4,
            /// <summary>
            /// Campos que se pueden informar en los documentos de compras
            /// </summary>
            DocCompras = 5,
            /// <summary>
            /// Campos que se pueden informar en los Lotes
            /// </summary>
            Lotes = 6
        }

        /// <summary>
        /// constructor para cuando se llame desde un informe
        /// </summary>
        /// <param name="tcModulo"></param>
        public ListCamposAdicionales(string tcModulo)
        {
            // Only presets the database from the module: TRAZABILIDAD and LOTES give LOTES,
            // SERVICES gives SERVICES, and anything else gives GESTION. _TipoDocumento stays at
            // its default of 0, which is no named member, so _Tabla resolves to MULTICAM and
            // _Campo to ARTICULO.
            switch (tcModulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    _cDB = "LOTES";
                    break;

                case "SERVICES":
                    _cDB = "SERVICES";
                    break;
                default:
                    _cDB = "GESTION";
                    break;
            }
        }

        /// <summary>
        /// Constructor para campos de ewcontactos
        /// </summary>
        /// <param name="toTipoDocumento"></param>
        /// <param name="tcCodigo"></param>
        public ListCamposAdicionales(TipoDocumento toTipoDocumento, string tcCodigo)
            : base(tcCodigo)
        {
            // Adds the owner's FICHERO code to the key. For example, Proveedores gives PROVEEDO
            // and Lotes gives ARTLOTES. Sales and purchase document types match no case and add an
            // empty string.
            string lcTipo = "";

            _TipoDocumento = toTipoDocumento;

            switch (_TipoDocumento)
            {
                case TipoDocumento.Clientes:
                    lcTipo = "CLIENTES";
                    break;
                case TipoDocumento.Proveedores:
                    lcTipo = "PROVEEDO";
                    break;
                case TipoDocumento.Articulos:
                    lcTipo = "ARTICULO";
                    break;
                case TipoDocumento.Lotes:
                    lcTipo = "ARTLOTES";
                    break;
            }

            _Codigo.Add("FICHERO", lcTipo);
        }

        /// <summary>
        /// Constructor para campos de documentos de compra
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        public ListCamposAdicionales(eTipoDocumento tnTipo, string tcEmpresa, string tcNumero, string tcProv)
        {
            // The purchase key is EMPRESA, NUMERO, PROVEEDOR and a FICHERO from _GetTipo. The
            // supplier code is also kept in _cClienteProveedor for the supplier-level lookup in
            // _LoadValores.
            _TipoDocumento = TipoDocumento.DocCompras;
            _Codigo.Add("EMPRESA", tcEmpresa);
            _Codigo.Add("NUMERO", tcNumero);
            _Codigo.Add("PROVEEDOR", tcProv);
            _Codigo.Add("FICHERO", _GetTipo(tnTipo));
            _cClienteProveedor = tcProv;
        }

        /// <summary>
        /// Constructor para campos de documentos de venta
        /// </summary>
        /// <param name="tnTipo"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcLetra"></param>
        public ListCamposAdicionales(eTipoDocumento tnTipo, string tcEmpresa, string tcNumero, string tcLetra, string tcCliente)
        {
            // The sales key uses LETRA instead of a party column. The client code is kept only in
            // _cClienteProveedor for the client-level lookup in _LoadValores.
            _TipoDocumento = TipoDocumento.DocVentas;
            _Codigo.Add("EMPRESA", tcEmpresa);
            _Codigo.Add("NUMERO", tcNumero);
            _Codigo.Add("LETRA", tcLetra);
            _Codigo.Add("FICHERO", _GetTipo(tnTipo));
            _cClienteProveedor = tcCliente;
        }
    }
}
