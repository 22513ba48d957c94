/*
 * Keeps a set of contact fields (name, address, postal code, town, province, country, tax id,
 * phone, email) tied to a sales document and supports copying them, looking rows up by name,
 * detecting changes and passing values to reports. The two clone methods copy these fields either
 * into this instance or into a new one bound to a document reference and type. DataRowLinea
 * snapshots the underscore-prefixed properties into a row, and EstadoDatosContado compares each
 * snapshot with the previous one kept in _drDatosCopia. Call order matters there, because the
 * first call only stores a baseline and returns false. SeleccionarAlbaranContado lets the user
 * pick a delivery note from the document and loads that note's data into a new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.docsven
{
	public partial class Docsven
	{


        //===================================================================================
        //                      **      NAMESPACES DOCSVEN.CS     **
        //===================================================================================
        #region ewDatosContado
        public partial class ewDatosContado : ISageReportsFilterProvider
        {
            //----------------------
            //      METODOS
            //----------------------

            public void _Clonar(ewDatosContado toDatosContado)
            {
                // Reads the nine contact properties of the source into this instance's backing
                // fields; _oDocVentaRef, _TipoDoc and _lHayDatosContado are left as they were.
                _cNombre = toDatosContado._Nombre;
                _cDireccion = toDatosContado._Direccion;
                _cCodPost = toDatosContado._CodPost;
                _cPoblacion = toDatosContado._Poblacion;
                _cProvincia = toDatosContado._Provincia;
                _cPais = toDatosContado._Pais;
                _cCif = toDatosContado._Cif;
                _cTelefono = toDatosContado._Telefono;
                _cEmail = toDatosContado._Email;
            }
            /// <summary>
            /// Builds a new instance, unlike the overload above, and also copies _lHayDatosContado.
            /// </summary>
            public virtual ewDatosContado _Clonar(object toDocVenta = null, int tnTipoDoc = 0)
            {
                ewDatosContado loRetorno = new ewDatosContado();

                // Both arguments must be given to rebind the copy; for example a document with
                // tnTipoDoc 0 is ignored and this instance's reference and type are kept.
                if (toDocVenta != null && tnTipoDoc != 0)
                {
                    loRetorno._oDocVentaRef = toDocVenta;
                    loRetorno._TipoDoc = tnTipoDoc;
                }
                else
                {
                    loRetorno._oDocVentaRef = _oDocVentaRef;
                    loRetorno._TipoDoc = _TipoDoc;
                }

                loRetorno._cNombre = _cNombre;
                loRetorno._cDireccion = _cDireccion;
                loRetorno._cCodPost = _cCodPost;
                loRetorno._cPoblacion = _cPoblacion;
                loRetorno._cProvincia = _cProvincia;
                loRetorno._cPais = _cPais;
                loRetorno._cCif = _cCif;
                loRetorno._cTelefono = _cTelefono;
                loRetorno._cEmail = _cEmail;
                loRetorno._lHayDatosContado = _lHayDatosContado;

                return loRetorno;
            }
            /* 
             * Consultar por nombre
             * Nota. No podemos hacerlo por el campo 'Número', porque no es un campo único. Por lo tanto, nos puede llevar a error
             */
            public DataTable _Consultar_Por_Nombre(string tcNombre)
            {
                // Returns every column of each row in CONTADO whose nombre equals tcNombre, so the
                // table may hold several rows or none; null means the query failed.
                DataTable loRetorno = new DataTable();
                StringBuilder lcSql = new StringBuilder();

                // Creamos sql
                lcSql.Append("SELECT "); lcSql.Append("*");
                // A blank _Ejercicio resolves the table name without an exercise, otherwise
                // _Ejercicio qualifies it.
                lcSql.Append(" FROM "); lcSql.Append(string.IsNullOrWhiteSpace(_Ejercicio) ? DB.SQLDatabase("CONTADO") : DB.SQLDatabase(_Ejercicio, "CONTADO"));
                lcSql.Append(" WHERE "); lcSql.Append("nombre = "); lcSql.Append(DB.SQLString(tcNombre));

                if (!DB.SQLExec(lcSql.ToString(), ref loRetorno))
                    return null;

                return loRetorno;
            }
            /// <summary>
            /// Goes through the property setters, not the backing fields, setting all nine contact
            /// values to empty strings.
            /// </summary>
            private void Inicializar_Propiedades()
            {
                _Nombre = "";
                _Direccion = "";
                _CodPost = "";
                _Poblacion = "";
                _Provincia = "";
                _Pais = "";
                _Cif = "";
                _Telefono = "";
                _Email = "";
            }
            /// <summary>
            /// Returns a detached row holding the current value of each underscore-prefixed
            /// property, used as a comparable snapshot.
            /// </summary>
            protected internal DataRow DataRowLinea()
            {
                PropertyDescriptorCollection loInfo = TypeDescriptor.GetProperties(typeof(ewDatosContado));
                // These three properties are excluded so that comparing snapshots reflects only
                // the contact data.
                List<String> lcCamposExcluidos = new List<String>() { "_Existe", "_TipoDoc", "_lHayDatosContado" };

                // The schema table is built once and kept in _dtDatosCopia, and every later
                // snapshot reuses its columns.
                if (_dtDatosCopia == null)
                {
                    _dtDatosCopia = new DataTable();
                    // cabechera
                    foreach (PropertyDescriptor loProp in loInfo)
                    {
                        if (!string.IsNullOrWhiteSpace(loProp.Name) && loProp.Name.Substring(0, 1) == "_" && !lcCamposExcluidos.Contains(loProp.Name))
                        {
                            // Nullable property types are unwrapped because DataColumn does not
                            // accept Nullable<T> as a column type.
                            _dtDatosCopia.Columns.Add(loProp.Name, Nullable.GetUnderlyingType(loProp.PropertyType) ?? loProp.PropertyType);
                        }
                    }
                }

                // NewRow is never followed by Rows.Add, so the table holds only the schema and
                // each snapshot stays detached.
                DataRow loClon = _dtDatosCopia.NewRow();
                // Cabecera 
                foreach (PropertyDescriptor loProp in loInfo)
                {
                    if (!string.IsNullOrWhiteSpace(loProp.Name) && loProp.Name.Substring(0, 1) == "_" && !lcCamposExcluidos.Contains(loProp.Name))
                    {
                        // A null value or a getter that throws both become DBNull, so one failing
                        // property does not stop the snapshot.
                        try { loClon[loProp.Name] = loProp.GetValue(this) ?? DBNull.Value; } catch (Exception) { loClon[loProp.Name] = DBNull.Value; };
                    }
                }

                return loClon;
            }
            /// <summary>
            /// Returns true when the current snapshot differs from the previous one, and otherwise
            /// returns the stored _lHayDatosContado flag.
            /// </summary>
            private bool EstadoDatosContado()
            {
                bool llDatosContado = false;
                DataRow drDatosClonados = null;

                drDatosClonados = DataRowLinea();
                // With no previous snapshot, as on the first call, the result stays false.
                if (_drDatosCopia != null)
                {
                    if (!DataRowComparer.Default.Equals(_drDatosCopia, drDatosClonados))
                    {
                        llDatosContado = true;
                    }
                    else
                    {
                        llDatosContado = _lHayDatosContado;
                    }
                }
                // The new snapshot becomes the baseline, so a second call with no edits in between
                // returns _lHayDatosContado.
                _drDatosCopia = null;
                _drDatosCopia = drDatosClonados;

                return llDatosContado;
            }
            /// <summary>
            /// Returns false only when the user cancels; in that case tcAlbaran is empty and
            /// toContado is untouched.
            /// </summary>
            private bool SeleccionarAlbaranContado(ref ewDatosContado toContado, ref string tcAlbaran)
            {
                string lcNumero = "";
                string lcSerie = "";

                tcAlbaran = "";

                // Procesos
                DataTable ldtAlbaranes = new DataTable();
                ldtAlbaranes.Columns.Add("Albarán", typeof(string));
                ldtAlbaranes.Columns.Add("Fecha", typeof(DateTime));
                ldtAlbaranes.Columns.Add("Importe", typeof(decimal));

                foreach (AlbaranVentaFactura oAlbaran in _oDocVentaRef._AlbaranesVentaFactura)
                {
                    DataRow ldrFila = ldtAlbaranes.NewRow();
                    // The key shown to the user is the letter followed by the number, and it is
                    // split back apart below.
                    ldrFila["Albarán"] = oAlbaran._Letra + oAlbaran._Numero;
                    ldrFila["Fecha"] = oAlbaran._Fecha;
                    ldrFila["Importe"] = oAlbaran._Importe;
                    ldtAlbaranes.Rows.Add(ldrFila);
                }

                using (Seleccionar tlSeleccionar = new Seleccionar())
                {
                    tlSeleccionar._Titulo = "Seleccionar albarán para ver datos al contado";
                    tlSeleccionar._DataTable = ldtAlbaranes;
                    tlSeleccionar._Solo_lectura = true;
                    tlSeleccionar._ShowDialog();
                    // The table is disposed on this path as well, because the early return skips
                    // the disposal after the using block.
                    if (tlSeleccionar.DialogResult == DialogResult.Cancel)
                    {
                        FUNCTIONS._DisposeDatatable(ldtAlbaranes);
                        return false;
                    }

                    tcAlbaran = Convert.ToString(tlSeleccionar._DataRowSelect["Albarán"]);
                    // Only when the global wl_Factser is true is the key split, with the first two
                    // characters as series, e.g. "AB123" gives "AB" and "123". Otherwise lcNumero
                    // stays empty, nothing is loaded, and the method still returns true.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")))
                    {
                        lcSerie = tcAlbaran.Substring(0, 2);
                        lcNumero = tcAlbaran.Substring(2);
                    }
                }
                FUNCTIONS._DisposeDatatable(ldtAlbaranes);

                // The note is loaded from the document's company by number and series, and
                // toContado is replaced by a new instance bound to that note and its type before
                // its own data is loaded.
                if (!string.IsNullOrWhiteSpace(lcNumero))
                {
                    obveVanTPV loAlbaran = new obveVanTPV();
                    loAlbaran._Load(_oDocVentaRef._Empresa, lcNumero, lcSerie);
                    if (loAlbaran != null)
                    {
                        toContado = new ewDatosContado(loAlbaran, loAlbaran._TipoDoc);
                        toContado._Load();
                    }
                }
                return true;
            }

            /***************** Método necesario para trabajar con Informes ************************/

            public virtual Dictionary<String, Object> _Obtener_Filtros_SageReports(Dictionary<String, Object> tdicParametros = null)
            {
                // Maps each contact property to the parameter name the report expects, with one
                // key per field.
                return new Dictionary<String, Object>()
                {
                    { "wc_CifClliente", _Cif },
                    { "wc_CodPostCliente", _CodPost },
                    { "wc_DomicilioCliente", _Direccion },
                    { "wc_NombreCli", _Nombre },
                    { "wc_Pais", _Pais },
                    { "wc_PoblacionCliente", _Poblacion },
                    { "wc_ProvinciaCliente", _Provincia },
                    { "wc_TelefonoCliente", _Telefono },
                    { "wc_EmailCliente", _Email }
                };
            }
            /***************** Fin. Método necesario para trabajar con Informes ********************/

        }
        #endregion  //	ewDatosContado
    }
}
