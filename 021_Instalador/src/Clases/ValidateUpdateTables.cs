/*
 * Makes sure the bookkeeping tables exist in the ZALLAVIASYS database and creates any that are
 * missing. _ValidateTables walks a fixed table list, skips tables already present and calls
 * _CreateTable on each missing one, reporting every step through the progress event. A missing
 * database or a failed creation is thrown and caught in one place, which reports it and returns
 * false.
 */
using System;

namespace Instalador.Clases
{
    public class ValidateUpdateTables : VerificarBase
    {
        System.Collections.Generic.List<Instalador.Interfaces.IUpdateTable> _oList;

        System.Collections.Generic.List<Instalador.Interfaces.IUpdateTable> _TablesList
        {
            get
            {
                // The list is built on first use and then reused. Tables are checked in this
                // order, actfiles first and actexes last.
                if (_oList == null)
                {
                    _oList = new System.Collections.Generic.List<Instalador.Interfaces.IUpdateTable>();
                    _oList.Add(new UpdateTableBaseActFiles());
                    _oList.Add(new UpdateTableBaseActProcesos());
                    _oList.Add(new UpdateTableBaseActTables());
                    _oList.Add(new UpdateTableBaseActExes());
                }
                return _oList;
            }
        }

        public bool _ValidateTables()
        {
            try
            {
                if (DB._SQLDatabaseExist("ZALLAVIASYS"))
                {
                    System.Collections.Generic.IEnumerator<Instalador.Interfaces.IUpdateTable> oTableEnum = _TablesList.GetEnumerator();
                    while (oTableEnum.MoveNext())
                    {
                        Instalador.Interfaces.IUpdateTable oTable = oTableEnum.Current;
                        if (DB._SQLExisteTabla(oTable._TableName,"ZALLAVIASYS"))
                        {
                            NotificarProgreso(string.Format("La tabla {0} ya existe en la base de datos ZALLAVIASYS.", oTable._TableName));
                            continue;
                        }
                        NotificarProgreso(string.Format("La tabla {0} no existe", oTable._TableName));
                        if (!oTable._CreateTable())
                        {
                            // Throwing ends the loop, so later tables are not attempted, while
                            // tables created earlier stay in place.
                            throw new Exception(string.Format("No se ha podido crear la tabla {0} se ha producido un error: {1}", oTable._TableName, oTable._ErrorMessage));
                        }
                        NotificarProgreso(string.Format("Se ha creado la tabla {0} en base de datos ZALLAVIASYS.", oTable._TableName));
                    }
                    if(oTableEnum != null){
                        oTableEnum.Dispose();
                    } 
                }
                else
                {
                    // This message reaches the catch below just as a creation failure does. The
                    // catch records it as an incidence, sends it as an error progress message and
                    // returns false.
                    throw new Exception("La base de datos ZALLAVIASYS no existe.");
                }
            }
            catch (Exception ex) { NotificarError(ex.Message); NotificarProgreso(ex.Message,true); return false; }
            return true;
        }

    }
}
