/*
 * Represents one property line of a document-management object, made of a code, a value and a line
 * number, and stores it in that owner's property table. Setting _Propiedad looks the code up
 * through a MantePropiedad. It rejects codes that have no name or that the owner refuses, and it
 * clears the value when a valid code replaces a different earlier one. _Save asks the StateDataRow
 * base what changed since the last snapshot and calls Insert, Update or _Delete. A blank code
 * turns an insert into nothing and an update into a delete. Table and key names come from the
 * owner, which is cast to ObjetoGestDoc.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.db;

using gardenix.gestdoc.Negocio.Interfices;
using gardenix.gestdoc.Negocio.Mantes;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class Propiedad : StateDataRow, IPropiedad
    {
        #region Variables

        private int _nLinea;
        /// <summary>
        /// Holds the code. Writes through _Propiedad are validated, while the DataRow constructor
        /// and _Clonar assign it directly.
        /// </summary>
        private string _cPropiedad = String.Empty;
        private string _cValor = String.Empty;
        private MantePropiedad _oPropi;
        /// <summary>
        /// The owner that supplies the id, table names, validation and message display. It is cast
        /// to ObjetoGestDoc wherever it is used.
        /// </summary>
        protected internal IObjetoGestDoc _oObjetoGestDoc;
        /// <summary>
        /// The getter creates the lookup object on first read and seeds its _Codigo with the
        /// current code when that code is not blank.
        /// </summary>
        protected internal MantePropiedad _oPropiedad
        {
            get
            {
                if (_oPropi == null)
                {
                    _oPropi = new MantePropiedad();
                    if (!string.IsNullOrWhiteSpace(_Propiedad))
                    {
                        _oPropi._Codigo = _Propiedad;
                    }
                }
                return _oPropi;
            }
            set
            {
                if (_oPropi == null)
                {
                    _oPropi = new MantePropiedad();
                }
                _oPropi = value;
            }
        }

        #endregion Variables

        #region "Constructores"

        public Propiedad(IObjetoGestDoc toObjetoGestDoc)
        {
            Inicializar(toObjetoGestDoc);
        }
        /// <summary>
        /// Builds the line from a row with the columns propiedad, valor and linea, without going
        /// through the _Propiedad setter's validation.
        /// </summary>
        public Propiedad(IObjetoGestDoc toObjetoGestDoc, DataRow tdrPropiedad)
        {
            Inicializar(toObjetoGestDoc);
            _cPropiedad = Convert.ToString(tdrPropiedad["propiedad"]);
            _cValor = Convert.ToString(tdrPropiedad["valor"]);
            _nLinea = Convert.ToInt32(tdrPropiedad["linea"]);
        }

        private void Inicializar(IObjetoGestDoc toObjetoGestDoc)
        {
            _oObjetoGestDoc = toObjetoGestDoc;
            // StateDataRow needs _Tipo to build snapshots. With it null, every snapshot is null
            // and _Save would always see an Insert.
            _Tipo = typeof(Propiedad);
        }
        #endregion

        #region "Properties"
        public string _Propiedad
        {
            get
            {
                return _cPropiedad;
            }
            set
            {
                bool lValidPropiedad = true;
                // Worked out before the code changes. It is true only when an existing non-blank
                // code is replaced by a different one: "COLOR" to "TALLA" clears the value, while
                // a first assignment from blank keeps it.
                bool lBorrarValor = (!String.IsNullOrWhiteSpace(_cPropiedad) && _cPropiedad != value);
                _oPropiedad._Codigo = value;
                // A non-blank code whose lookup yields a blank name is treated as nonexistent.
                if (!String.IsNullOrWhiteSpace(value) && String.IsNullOrWhiteSpace(_oPropiedad._Nombre))
                {
                    MensajeError("No existe la propiedad " + value.Trim() + ".");
                    lValidPropiedad = false;
                }
                else
                {
                    // Reached for blank codes too, so the owner also decides whether a blank code
                    // is acceptable.
                    lValidPropiedad = ValidPropiedad(value);
                }
                if (lValidPropiedad)
                {
                    if (lBorrarValor)
                    {
                        _cValor = String.Empty;
                    }
                }
                else
                {
                    // On rejection, both the field and the lookup object go back to the previous
                    // code so the two stay in step, and the value is left untouched.
                    value = _cPropiedad;
                    _oPropiedad._Codigo = _cPropiedad;
                }
                _cPropiedad = value;
            }
        }
        public string _Nombre
        {
            get
            {
                string lcRet = String.Empty;
                if (_oPropiedad != null)
                {
                    lcRet = _oPropiedad._Nombre;
                }
                return lcRet;
            }
        }
        public string _Valor
        {
            get
            {
                return _cValor;
            }

            set
            {
                _cValor = value;
            }
        }
        public int _Linea
        {
            get
            {
                return _nLinea;
            }

            set
            {
                _nLinea = value;
            }
        }

        #endregion

        #region "Métodos"

        /// <summary>
        /// Returns true when nothing needed doing. Because _TipoActualizacion also refreshes the
        /// snapshot, a second _Save with no changes in between does nothing.
        /// </summary>
        public bool _Save()
        {
            bool lok = true;
            eTipoActualizacionObjeto lTipoActualizacion = _TipoActualizacion();
            // A new line with a blank code is never written.
            if (lTipoActualizacion == eTipoActualizacionObjeto.Insert && String.IsNullOrWhiteSpace(_Propiedad))
            {
                lTipoActualizacion = eTipoActualizacionObjeto.Nothing;
            }
            // Clearing the code of an existing line removes its row instead of saving it empty.
            if (lTipoActualizacion == eTipoActualizacionObjeto.Update && String.IsNullOrWhiteSpace(_Propiedad))
            {
                lTipoActualizacion = eTipoActualizacionObjeto.Delete;
            }
            switch (lTipoActualizacion)
            {
                case eTipoActualizacionObjeto.Insert:
                    lok = Insert();
                    break;
                case eTipoActualizacionObjeto.Update:
                    lok = Update();
                    break;
                case eTipoActualizacionObjeto.Delete:
                    lok = _Delete();
                    break;
                case eTipoActualizacionObjeto.Nothing:
                    break;
                default:
                    break;
            }
            return lok;
        }
        public bool _Delete()
        {
            // Rows are keyed by the owner's id and LINEA, not by the property code.
            bool lok = DB.SQLExec("DELETE FROM  " + DB.SQLDatabase("GESTDOC", TaulaPropiedad()) + " WHERE " + IdTaulaPropiedad() + " = " + DB.SQLString(_oObjetoGestDoc._Id, 0) + " AND LINEA = " + DB.SQLString(_Linea, 0));
            if (!lok)
            {
                MensajeError("Se ha producido al borrar la propiedad de código " + _Propiedad + ".");
            }
            return lok;
        }

        /// <summary>
        /// Copies the three raw fields with no validation and no clearing of the value, then
        /// returns this.
        /// </summary>
        public IPropiedad _Clonar(IPropiedad toPropiedad)
        {
            _cPropiedad = toPropiedad._Propiedad;
            _cValor = toPropiedad._Valor;
            _nLinea = toPropiedad._Linea;
            return this;
        }

        #endregion "Métodos"

        #region "Métodos Privados"

        private string TaulaPropiedad()
        {
            return ((ObjetoGestDoc)_oObjetoGestDoc)._TaulaPropiedad();
        }
        private string IdTaulaPropiedad()
        {
            return ((ObjetoGestDoc)_oObjetoGestDoc)._IdTaula();
        }
        /// <summary>
        /// With no owner, every code is accepted.
        /// </summary>
        private bool ValidPropiedad(string tcValuePropiedad)
        {
            bool lValidPropiedad = true;
            if (_oObjetoGestDoc != null)
            {
                if (!((ObjetoGestDoc)_oObjetoGestDoc)._ValidPropiedad(tcValuePropiedad))
                {
                    lValidPropiedad = false;
                }
            }
            return lValidPropiedad;
        }
        /// <summary>
        /// With no owner, errors are not shown at all.
        /// </summary>
        private void MensajeError(string tcMensaje)
        {
            if (_oObjetoGestDoc != null)
            {
                ((ObjetoGestDoc)_oObjetoGestDoc)._MessageBox(tcMensaje, icon: MessageBoxIcon.Exclamation);
            }
        }
        private bool Insert()
        {
            ObjetoGestDoc o = ((ObjetoGestDoc)_oObjetoGestDoc);
            int lnId = ((ObjetoGestDoc)_oObjetoGestDoc)._Id;
            // Insertion is handed to the owner together with its id and this line's number.
            bool lok = o._InsertPropiedad(lnId, this, _Linea);
            if (!lok)
            {
                MensajeError("Se ha producido un error al añadir la propiedad de código " + _Propiedad + ".");
            }
            return lok;
        }
        /// <summary>
        /// PROPIEDAD and VALOR are written, so a code change on an existing line is persisted by Update.
        /// </summary>
        private bool Update()
        {
            // Uses the same owner-id and LINEA key as _Delete. The code goes in as a VarChar
            // parameter and the value through DB.SQLString.
            bool lok = DB.SQLExecParams("UPDATE " + DB.SQLDatabase("GESTDOC", TaulaPropiedad()) + " SET PROPIEDAD = @propiedad, VALOR = " + DB.SQLString(_Valor, 0) + " WHERE " + IdTaulaPropiedad() + " = " + DB.SQLString(_oObjetoGestDoc._Id, 0) + "  AND LINEA = " + DB.SQLString(_Linea, 0),
                new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@propiedad", _Propiedad, SqlDbType.VarChar) });
            if (!lok)
            {
                MensajeError("Se ha producido al actualizar la propiedad de código " + _Propiedad + ".");
            }
            return lok;
        }

        #endregion "Métodos Privados"
    }


}
