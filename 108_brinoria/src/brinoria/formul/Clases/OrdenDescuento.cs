/*
 * Loads the discount escalation order for the current company, shows it as LineasOrdenDescuento
 * lines and writes a changed order back. _Load reads the rows, adjusts them in _ValidaDatos and
 * builds the lines, each pointing back to this object. A line move renumbers _lisLineas, sets
 * _HayCambios and calls _RefescarLineasOrdenDescuento, so _mantegrid must be set first. _Save then
 * updates or inserts each line, places a hidden CLI_ARRF row after the last line and, in offline
 * mode, marks rows as modified.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.db.DB;



namespace brinoria.formul.Clases
{
    public class OrdenDescuento
    {
        protected internal int _nLinea;
        public Mantegrid _mantegrid;
        public bool _HayCambios;
        public Object _Documento;
        public BindingList<LineasOrdenDescuento> _lisLineas;
        /// <summary>
        /// Rows as read and adjusted at load; line moves do not change it, so _Save compares new
        /// orden values against it.
        /// </summary>
        DataTable _dtEscalado = new DataTable();
        /// <summary>
        /// Read once when the object is created; every query filters on this company.
        /// </summary>
        string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        /// <summary>
        /// lb_ldmarc and lb_climarc mark codes missing from the database and added in memory, so
        /// _Save inserts them; lb_cliarrf marks a CLI_ARRF row removed from view.
        /// </summary>
        private bool lb_ldmarc;
        private bool lb_climarc;
        private bool lb_cliarrf;
        #region Metodos

        public OrdenDescuento()
        {

        }



        public void _Load()
        {
            _dtEscalado = _CargarDatos();
            _dtEscalado = _ValidaDatos(_dtEscalado);
            _lisLineas = _ConvertirListaLineas();
        }

        public DataTable _CargarDatos()
        {
            DataTable ldt_Datos = new DataTable();
            // Returns an empty table when the company has no rows.
            DB.SQLExec(string.Format("SELECT codigo, nombre, orden FROM {0} " +
                                     "WHERE empresa = {1}  ORDER BY orden ",
                                     DB.SQLDatabase("COMUNES", "ESCALADO"),
                                     DB.SQLString(_cEmpresa)), ref ldt_Datos);
            return ldt_Datos;
        }


        private DataTable _ValidaDatos(DataTable toDtEscalado)
        {
            // Nothing is added to an empty or null table, so a company with no rows gets no lines.
            if (toDtEscalado != null && toDtEscalado.Rows.Count > 0)
            {
                int nNumReg = toDtEscalado.Rows.Count;
                List<DataRow> llsDataRow = toDtEscalado.AsEnumerable().Where(loEle => loEle.Field<string>("codigo").ToUpper().ToString().Trim() == "L_D_MARC").ToList();
                if (llsDataRow.Count == 0)
                {
                    DataRow ldrNewRow = toDtEscalado.NewRow();
                    ldrNewRow["CODIGO"] = "L_D_MARC";
                    ldrNewRow["NOMBRE"] = "Linea descuento - Marca";
                    // New rows go after the last one: with 5 loaded rows and neither code present,
                    // L_D_MARC gets 6 and CLI_MARC gets 7, because nNumReg is raised after the
                    // first add.
                    ldrNewRow["ORDEN"] = nNumReg + 1;
                    toDtEscalado.Rows.Add(ldrNewRow);
                    lb_ldmarc = true;
                    nNumReg += 1;

                }
                llsDataRow = toDtEscalado.AsEnumerable().Where(loEle => loEle.Field<string>("codigo").ToUpper().ToString().Trim() == "CLI_MARC").ToList();
                if (llsDataRow.Count == 0)
                {
                    DataRow ldrNewRow = toDtEscalado.NewRow();
                    ldrNewRow["CODIGO"] = "CLI_MARC";
                    ldrNewRow["NOMBRE"] = "Descuento por Cliente - Marca/Subfamilia";
                    ldrNewRow["ORDEN"] = nNumReg + 1;
                    toDtEscalado.Rows.Add(ldrNewRow);
                    lb_climarc = true;
                }

                // When the wl_arrelfam setting is false, CLI_ARRF is removed from the table, so it
                // is neither listed nor reordered; Insertar_Registros puts it back after the last
                // line on save.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_arrelfam")))
                {
                    llsDataRow = toDtEscalado.AsEnumerable().Where(loEle => loEle.Field<string>("codigo").ToUpper().ToString().Trim() == "CLI_ARRF").ToList();
                    if(llsDataRow.Count > 0)
                    {
                        toDtEscalado.Rows.Remove(toDtEscalado.AsEnumerable().Where(loEle => loEle.Field<string>("codigo").ToUpper().ToString().Trim() == "CLI_ARRF").FirstOrDefault());
                        lb_cliarrf = true;
                    }                    
                }
   

                string cdesobra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"));
                cdesobra = cdesobra.TrimEnd();
                foreach (DataRow ldr in toDtEscalado.Rows)
                {
                    // Only the first name containing Obra is changed to the wc_desobra text,
                    // because of the break.
                    if (ldr["nombre"].ToString().Contains("Obra"))
                    {
                        ldr["nombre"] = ldr["nombre"].ToString().Replace("Obra", cdesobra);
                        break;
                    }
                }
            }

            if (toDtEscalado != null && toDtEscalado.Rows.Count > 0)
            {
                foreach (DataRow ldr in toDtEscalado.Rows)
                {
                    // Names shown in the grid end with the code in brackets; the saves never write
                    // these names back.
                    ldr["nombre"] = ldr["nombre"].ToString().TrimEnd() + " (" + ldr["codigo"].ToString().TrimEnd() + ")";
                }
            }
            return toDtEscalado;


        }

        private BindingList<LineasOrdenDescuento> _ConvertirListaLineas()
        {
            _lisLineas = new BindingList<LineasOrdenDescuento>();

            if (_dtEscalado != null && _dtEscalado.Rows.Count > 0)
            {
                int i = 1;
                foreach (DataRow u in _dtEscalado.Rows)
                {
                    var LinOrdenDescuento = new LineasOrdenDescuento();

                    // Each line keeps a reference to this object, which it uses for moves.
                    LinOrdenDescuento._Load(u, i, this);

                    _lisLineas.Add(LinOrdenDescuento);

                    i += 1;
                }

            }

            return _lisLineas;
        }



        public void _RefescarLineasOrdenDescuento()
        {
            //Refrescamos la grid
            _mantegrid._Grid.DataSource = _lisLineas;
        }




        public void _Save()
        {


            // Without any move, nothing is written.
            if (_HayCambios)
            {


                Actualizar_Registros();

                Insertar_Registros();

                OfflineCom_Estado();
            }
        }

        private void Actualizar_Registros()
        {


            int maxOrden = _lisLineas[_lisLineas.Count - 1]._nOrden;

            foreach (LineasOrdenDescuento OrdenDesc in _lisLineas)
            {

                //if it is a resume row we need to insert instead of update
                if ((lb_ldmarc && (OrdenDesc._cCodigo.ToString().Trim() == "L_D_MARC")) ||
                    (lb_climarc && (OrdenDesc._cCodigo.ToString().Trim() == "CLI_MARC")))
                {
                    // The fixed name is stored rather than the display name, which carries the
                    // appended code.
                    string cnombre = (OrdenDesc._cCodigo.ToString().Trim()  == "L_D_MARC") 
                                     ? "Linea descuento - Marca":
                                     "Descuento por Cliente - Marca/Subfamilia";

                    DB.SQLExec(" INSERT INTO " + SQLDatabase("COMUNES", "ESCALADO") +
                                   " (empresa, codigo, nombre, orden) " +
                                   " Values (" + DB.SQLString(_cEmpresa) + "," +
                                        DB.SQLString(OrdenDesc._cCodigo) + ", "+
                                        DB.SQLString(cnombre) + ", " +
                                        DB.SQLString(OrdenDesc._nOrden) + ")");
                }
                else
                {
                    //Mirar si hay algun cambio en el valor "orden" para anotar la fecha modif en el campo
                    string cmodif = "";
                    // cmodif holds a modified clause when the new orden differs from the loaded
                    // one, and is empty otherwise; it is appended to the SET list.
                    ordenCambiado(OrdenDesc._cCodigo, OrdenDesc._nOrden, out cmodif);

                DB.SQLExec(" UPDATE " + SQLDatabase("COMUNES", "ESCALADO") +
                               " SET orden = " + DB.SQLString(OrdenDesc._nOrden) + " "
                                + cmodif +
                               " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                                " AND codigo = " + DB.SQLString(OrdenDesc._cCodigo));
                }

            }
        }

        private void Insertar_Registros()
        {
            if (lb_cliarrf)
            {
                // Takes the orden of the last line of the sorted list.
                int maxOrden = _lisLineas[_lisLineas.Count - 1]._nOrden;

                List<DataRow> llDataRow = _dtEscalado.AsEnumerable().Where(loEle => loEle.Field<string>("codigo").ToUpper().ToString().Trim() == "CLI_ARRF").ToList();
                if (llDataRow.Count == 0)
                {
                    // The row is absent after the removal at load, so it is added back to
                    // _dtEscalado. The database row, loaded earlier, is updated rather than
                    // inserted.
                    DataRow ldrNewRow = _dtEscalado.NewRow();
                    ldrNewRow["CODIGO"] = "CLI_ARRF";
                    ldrNewRow["NOMBRE"] = "Descuento Cliente - Raíz de Familia";
                    ldrNewRow["ORDEN"] = maxOrden + 1;
                    _dtEscalado.Rows.Add(ldrNewRow);

                    //Mirar si hay algun cambio en el valor "orden" para anotar la fecha modif en el campo
                    string cmodif = "";
                    ordenCambiado("CLI_ARRF", maxOrden + 1, out cmodif);


                    DB.SQLExec(" UPDATE " + SQLDatabase("COMUNES", "ESCALADO") +
                                    " SET orden = " + (maxOrden + 1).ToString() + " "
                                     + cmodif +
                                    " WHERE empresa = " + DB.SQLString(_cEmpresa) +
                                     " AND codigo = 'CLI_ARRF'");

                }
            }
        }



        /// <summary>
        /// Looks up the row loaded for the code and compares its orden. Loaded 3 and new 1 gives
        /// true plus the modified clause; an unknown code or an equal orden gives false and an
        /// empty clause.
        /// </summary>
        bool ordenCambiado(string tcCodigo, int tnOrden, out string tcModified)
        {
            tcModified = "";
            bool bcambioOrden = false;
            DataRow[] drow = _dtEscalado.Select("codigo=" + DB.SQLString(tcCodigo));
            if (drow.Count() >= 1)
            {
                int norden = Convert.ToInt32(drow[0]["orden"]);
                if (norden != tnOrden)
                {
                    bcambioOrden = true;
                    tcModified = ", modified = " + DB.SQLString(DateTime.Now);
                }
            }
            return bcambioOrden;
        }


        private void OfflineCom_Estado()
        {
            // Runs only when the OFFLINE module is active and the table has the COM_ESTADO column;
            // rows in any other state are left alone by the WHERE.
            if (EW_GLOBAL._ModuloActivo("OFFLINE") && SQLExisteCampo("COMUNES", "ESCALADO", "COM_ESTADO"))
            {
                foreach (LineasOrdenDescuento OrdenDesc in _lisLineas)
                {

                    DB.SQLExec(
                    "UPDATE " + SQLDatabase("COMUNES", "ESCALADO") +
                    " SET com_estado = 2 " + //(2.Modificada)
                                ",  com_fecha = " + DB.SQLString(DateTime.Now) +
                                ",  modified = " + DB.SQLString(DateTime.Now) +
                    " WHERE com_estado = 1 " // 1.Nueva
                    + " AND empresa = " + DB.SQLString(_cEmpresa) +
                     " AND codigo = " + DB.SQLString(OrdenDesc._cCodigo));

                }

            }
        }


        #endregion


    }


}
