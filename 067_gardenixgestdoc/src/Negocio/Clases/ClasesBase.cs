using System;
using System.Linq;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.db;
using brinoria.functions;
using System.Data;
using brinoria.usuario;
using IUsuario = gardenix.gestdoc.Negocio.Interfices.IUsuario;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Clase Tag.
    /// </summary>
    public class Tag : StateDataRow, ITag
    {
        ///<summary>Campo Cadena de la clase Tag.</summary>
        private string _cCadena = string.Empty;
        ///<summary>Campo Linea de la clase Tag.</summary>
        private int _nLinea = 0;
        /// <summary>Objeto GestDoc al que pertenece.</summary>
        protected internal IObjetoGestDoc _oObjetoGestDoc;

        /// <summary>
        /// Constructor por defecto de la clase Tag.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc de la Tag.</param>
        public Tag(IObjetoGestDoc toObjetoGestDoc)
        {
            Inicializar(toObjetoGestDoc);
        }

        /// <summary>
        /// Constructor sobrecargado de la clase Tag.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc al que pertenece el Tag.</param>
        /// <param name="tdrTag">Tag en formato DataRow.</param>
        public Tag(IObjetoGestDoc toObjetoGestDoc, DataRow tdrTag)
        {
            Inicializar(toObjetoGestDoc);
            this._cCadena = Convert.ToString(tdrTag["CADENA"]).Trim();
            this._nLinea = Convert.ToInt32(tdrTag["LINEA"]);
        }

        /// <summary>
        /// Rellena los campos del Tag con los parámetros pasados por argumento.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc al que pertene la Tag.</param>
        private void Inicializar(IObjetoGestDoc toObjetoGestDoc)
        {
            this._oObjetoGestDoc = toObjetoGestDoc;
            this._Tipo = typeof(Tag);
        }

        /// <summary>
        /// Cadena de un tag.
        /// </summary>
        public string _Cadena
        {
            get
            {
                return this._cCadena;
            }
            set
            {
                // A text already present among the owner's labels is rejected and the previous
                // value kept; the check shows its own message, so no further validation runs for
                // it.
                if (this.ExistCadena(value))
                {
                    value = this._cCadena;
                }
                else if (!this.ValidTag(value))
                {
                    value = this._cCadena;
                }
                this._cCadena = value;
            }
        }

        /// <summary>
        /// Línea donde se guardado la Tag.
        /// </summary>
        public int _Linea
        {
            get
            {
                return this._nLinea;
            }
            set
            {
                this._nLinea = value;
            }
        } //_Linea

        /// <summary>Método que permite actualizar, borrar o añadir el tag según corresponda.</summary>
        /// <returns>Correcto o incorrecto.</returns>
        public bool _Save()
        {
            bool lcRetVal = true;

            eTipoActualizacionObjeto lnTipoActualizacion = this._TipoActualizacion();
            // A new label with blank text is simply not stored.
            if (lnTipoActualizacion == eTipoActualizacionObjeto.Insert && String.IsNullOrWhiteSpace(this._Cadena))
            {
                lnTipoActualizacion = eTipoActualizacionObjeto.Nothing;
            }
            // Clearing the text of an existing label means removing it, so the update becomes a
            // delete of that line.
            if (lnTipoActualizacion == eTipoActualizacionObjeto.Update && String.IsNullOrWhiteSpace(this._Cadena))
            {
                lnTipoActualizacion = eTipoActualizacionObjeto.Delete;
            }
            switch (lnTipoActualizacion)
            {
                case eTipoActualizacionObjeto.Insert:
                    lcRetVal = this.Insert();
                    break;
                case eTipoActualizacionObjeto.Update:
                    lcRetVal = this.Update();
                    break;
                case eTipoActualizacionObjeto.Delete:
                    lcRetVal = this._Delete();
                    break;
                case eTipoActualizacionObjeto.Nothing:
                    break;
            }

            return lcRetVal;
        } //_Save

        /// <summary>Método que permite borrar un tag.</summary>
        /// <returns>Correcto o incorrecto.</returns>
        public bool _Delete()
        {
            // The row is located by the owner's id together with the line number, so a line number
            // identifies a label only within one document or form.
            bool lcRetVal = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", this.TaulaTags()) + " WHERE " + this.IdTaulaTags() + " = " + DB.SQLString(this._oObjetoGestDoc._Id) + " AND LINEA = " + DB.SQLString(this._Linea));
            if (!lcRetVal)
            {
                MensajeError("Se ha producido al borrar la etiqueta " + this._Cadena.Trim() + ".");
            }
            return lcRetVal;
        } //_Delete

        /// <summary>
        /// Método que permite clonar un tag.
        /// </summary>
        /// <param name="toTag">Tag que se clonará.</param>
        /// <returns>Tag clonado.</returns>
        public ITag _Clonar(ITag toTag)
        {
            // Copies the fields directly, bypassing the setter checks, so a clone never triggers
            // duplicate or length messages.
            this._cCadena = toTag._Cadena;
            this._nLinea = toTag._Linea;
            return this;
        } //_Clonar

        /// <summary>
        /// Mensaje de error
        /// </summary>
        /// <param name="tcMensaje">Mensaje de error.</param>
        private void MensajeError(string tcMensaje)
        {
            // Messages are shown only when the label has an owner; without one, errors pass
            // silently and only the return value reports them.
            if (this._oObjetoGestDoc != null)
            {
                ((ObjetoGestDoc)this._oObjetoGestDoc)._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Método que comprueba que la cadena pasada por parámetro esté permitida.
        /// </summary>
        /// <param name="tcCadenaTag">Cadena que identifica la Tag.</param>
        /// <returns>Correcto o incorrecto.</returns>
        private bool ValidTag(string tcCadenaTag)
        {
            bool lcRetVal = true;

            if (tcCadenaTag == null)
            {
                MensajeError("Es necesario introducir la definición de la etiqueta.");
                return false;
            }
            string lcCadenaTag = tcCadenaTag.Trim();
            // The limit applies to the trimmed text, so surrounding spaces do not count towards
            // the 100 characters.
            if (lcCadenaTag.Length > 100)
            {
                MensajeError("El ancho máximo de un etiqueta es de 100 caracteres.");
                return false;
            }
            else if (this._oObjetoGestDoc == null)
            {
                return lcRetVal;
            }
            if (!((ObjetoGestDoc)this._oObjetoGestDoc)._ValidTag(lcCadenaTag))
            {
                lcRetVal = false;
            }
            return lcRetVal;
        }

        /// <summary>
        /// Método que comprueba si existe una Tag.
        /// </summary>
        /// <param name="tcCadena">Cadena que identifica la Tag.</param>
        /// <returns>Id del tag.</returns>
        private string SearchIdTag(string tcCadena)
        {
            string lcRetVal = string.Empty;
            string lcCadena = tcCadena.Trim();
            Int32 lnVuelta = 0;
            DataTable ldtTable = new DataTable();
            // A label text that already exists in the shared TAGS table reuses its id, so the same
            // text is stored only once there, and documents or forms refer to it by id.
            lcRetVal = ExistCadenaTag(lcCadena);
            if (!string.IsNullOrWhiteSpace(lcRetVal))
            {
                return lcRetVal;
            }
            // Obtener el próximo id.
            if (DB.SQLExec("SELECT MAX(ID) as MAXIMO FROM " + DB.SQLDatabase("GESTDOC", "TAGS"), ref ldtTable) && ldtTable.Rows.Count > 0)
            {
                if (ldtTable.Rows[0]["MAXIMO"] != DBNull.Value)
                {
                    lcRetVal = Convert.ToString(ldtTable.Rows[0]["MAXIMO"]).Trim();
                }
                // An empty result here means the TAGS table has no rows yet, so numbering starts
                // at one.
                if (string.IsNullOrWhiteSpace(lcRetVal))
                {
                    lcRetVal = "1";
                    // Ids are stored right-aligned in a field of ten characters, so the first id
                    // becomes nine spaces followed by "1"; lookups by id must use the same
                    // padding.
                    lcRetVal = lcRetVal.PadLeft(10);
                    if (!InsertTag(lcRetVal, tcCadena))
                    {
                        lcRetVal = string.Empty;
                    }
                }
                else
                {
                    // Each pass takes the next candidate id from the last one and retries when
                    // that id is already stored or the insert fails; after ten passes with no
                    // success the id is left empty.
                    for (lnVuelta = 1; lnVuelta <= 10; ++lnVuelta)
                    {
                        lcRetVal = FUNCTIONS._SumarCarRecursivo(lcRetVal.Trim());
                        // The next id is worked out on the trimmed value and padded back to ten
                        // characters before it is checked and inserted, matching the stored form.
                        lcRetVal = lcRetVal.PadLeft(10);
                        if (!this.ExistTag(lcRetVal))
                        {
                            if (InsertTag(lcRetVal, tcCadena))
                            {
                                break;
                            }
                        }
                    }
                    // The loop variable ends at 11 only when no pass reached the break, so this
                    // test tells exhaustion apart from a successful insert.
                    if (lnVuelta > 10)
                    {
                        lcRetVal = string.Empty;
                    }
                }
            }
            return lcRetVal;
        }

        /// <summary>
        /// Función que comprueba si existe un tag a partir de su identificador.
        /// </summary>
        /// <param name="tcIdTag">Identificador del tag.</param>
        /// <returns>Existe o no existe el tag.</returns>
        private bool ExistTag(string tcIdTag)
        {
            bool lcRetVal = false;
            DataTable ldtTable = new DataTable();
            tcIdTag.PadLeft(10);
            if (DB.SQLExec("SELECT ID FROM " + DB.SQLDatabase("GESTDOC", "TAGS") + " WHERE ID = " + DB.SQLString(tcIdTag), ref ldtTable) && ldtTable != null)
            {
                if (ldtTable.Rows.Count > 0)
                {
                    lcRetVal = true;
                }
            }
            return lcRetVal;
        }

        /// <summary>
        /// Función que recoge una Tag a partir de la cadena que identifica a la misma.
        /// </summary>
        /// <param name="tcCadena">Cadena que identifica la Tag.</param>
        /// <returns>Tag.</returns>
        private string ExistCadenaTag(string tcCadena)
        {
            string lcRetVAl = string.Empty;
            DataTable ldtTable = new DataTable();
            if (DB.SQLExec("SELECT ID FROM " + DB.SQLDatabase("GESTDOC", "TAGS") + " WHERE CADENA = " + DB.SQLString(tcCadena), ref ldtTable) && ldtTable.Rows.Count > 0 && ldtTable.Rows[0]["ID"] != DBNull.Value)
            {
                lcRetVAl = Convert.ToString(ldtTable.Rows[0]["ID"]);
            }
            return lcRetVAl;
        }

        /// <summary>
        /// Método que añade una tag a la Base de Datos.
        /// </summary>
        /// <param name="tcId">Identificador de la Tag.</param>
        /// <param name="tcCadena">Cadena que identifica la Tag.</param>
        /// <returns>Correcto o inocorrecto.</returns>
        private bool InsertTag(string tcId, string tcCadena)
        {
            bool lcRetVal;
            DataTable ldtTable = new DataTable();
            Int32 lnLinea = 0;
            //Obtenir la maxima linea
            if (DB.SQLExec("SELECT MAX(ID) AS LINEA FROM " + DB.SQLDatabase("GESTDOC", "TAGS"), ref ldtTable) && ldtTable.Rows.Count > 0 && ldtTable.Rows[0]["LINEA"] != DBNull.Value)
            {
                lnLinea = Convert.ToInt32(ldtTable.Rows[0]["LINEA"]);
            }
            else
            {
                lnLinea = 1;
            }
            //Insertar en la base de datos
            lcRetVal = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "TAGS") + " (ID, CADENA, LINEA) Values(" + DB.SQLString(tcId) + ", " + DB.SQLString(tcCadena) + ", " + DB.SQLString(lnLinea) + ")");
            if (!lcRetVal)
            {
                MensajeError("Se ha producido un error al añadir la etiqueta " + this._Cadena.Trim() + ".");
            }
            return lcRetVal;
        }

        /// <summary>
        /// Método que añadir una Tag.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        private bool Insert()
        {
            string lcId;
            //Buscar el id del tag
            lcId = SearchIdTag(this._Cadena);
            ObjetoGestDoc loObjetoGestDoc = (ObjetoGestDoc)this._oObjetoGestDoc;
            Int32 lnIdObjeto = (this._oObjetoGestDoc as ObjetoGestDoc)._Id;
            // The owner writes the link row, so the owner must be an ObjetoGestDoc; any other
            // IObjetoGestDoc implementation fails at this cast.
            bool lcRetVal = loObjetoGestDoc._InsertTag(lnIdObjeto, this, lcId, this._Linea, true);
            if (!lcRetVal)
            {
                MensajeError("Se ha producido un error al añadir la etiqueta " + this._Cadena.Trim() + ".");
            }
            return lcRetVal;
        }

        /// <summary>
        /// Método que obtiene el nombre de la tabla en la que se almacenan las Tags.
        /// </summary>
        /// <returns>Nombre de la tabla.</returns>
        private string TaulaTags()
        {
            return ((ObjetoGestDoc)this._oObjetoGestDoc)._TaulaTags();
        } //TaulaTags

        /// <summary>
        /// Método que obtiene el nombre del campo que identifica el Objeto GestDoc al que hace referencia en la tabla DOCTAGS o FORMTAGS.
        /// </summary>
        /// <returns>Nombre del campo que identifica el Objeto GestDoc.</returns>
        private string IdTaulaTags()
        {
            return ((ObjetoGestDoc)this._oObjetoGestDoc)._IdTaula();
        } //IdTaulaTags

        /// <summary>
        /// Método que modifica una Tag.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        private bool Update()
        {
            string lcId;
            //Insertar el nuevo tag si no existe
            lcId = SearchIdTag(this._Cadena);
            bool lcRetVal = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", this.TaulaTags()) + " SET IDTAG = " + DB.SQLString(lcId) + " WHERE " + this.IdTaulaTags() + " = " + DB.SQLString(this._oObjetoGestDoc._Id) + "  AND LINEA = " + DB.SQLString(this._Linea));
            if (!lcRetVal)
            {
                MensajeError("Se ha producido un error al actualizar la etiqueta " + this._Cadena.Trim() + ".");
            }
            return lcRetVal;
        } //Update

        /// <summary>
        /// Método que comprueba si la cadena de una Tag existe en la lista de Tags del Objeto GestDoc.
        /// </summary>
        /// <param name="tcCadena">Cadena que identifica la Tag particular a evaluar.</param>
        /// <returns>Correcto o incorrecto.</returns>
        private bool ExistCadena(string tcCadena)
        {
            // Si la cadena esta vacia retornar false
            if (string.IsNullOrWhiteSpace(tcCadena))
            {
                return false;
            }
            bool lcRetVal = false;
            // Comparison is exact and case-sensitive against the texts already held by the owner.
            if (this._oObjetoGestDoc != null && this._oObjetoGestDoc._Tags.Where(tag => tag._Cadena == tcCadena).Count() > 0)
            {
                lcRetVal = true;
                this.MensajeError("Se ha entrado previamente la etiqueta " + tcCadena + ".");
            }
            return lcRetVal;
        }
    }
    /// <summary>
    /// Clase Usuario.
    /// </summary>
    public class Usuario : StateDataRow, IUsuario
    {
        /// <summary>Campo Usuario de la clase Usuario.</summary>
        private string _cUsuario = string.Empty;
        /// <summary>Campo Nivel de la clase Usuario.</summary>
        private int _nNivel = 2;
        /// <summary>Campo Linea de la clase Usuario.</summary>
        private int _nLinea = 0;
        /// <summary>Campo Codigo de la clase Usuario.</summary>
        private brinoria.usuario.Usuario _oUser = null;
        /// <summary>Objeto GestDoc al que pertenece.</summary>
        protected internal IObjetoGestDoc _oObjetoGestDoc;

        protected internal brinoria.usuario.Usuario _oUsuario
        {
            get
            {
                // The system user object is created lazily and given the current code, so _Nombre
                // can be read before any code has been assigned.
                if (this._oUser == null)
                {
                    this._oUser = new brinoria.usuario.Usuario();
                    if (this._oUser._Codigo != this._Usuario)
                    {
                        this._oUser._Codigo = this._Usuario;
                    }
                }
                return this._oUser;
            }
            set
            {
                if (this._oUser == null)
                {
                    this._oUser = new brinoria.usuario.Usuario();
                }
                // An assigned object replaces the cached one outright, even when one was created
                // just before.
                this._oUser = value;
            }
        }

        /// <summary>
        /// Constructor por defecto de la clase Usuario.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc al que pertenece el Usuario.</param>
        public Usuario(IObjetoGestDoc toObjetoGestDoc)
        {
            this.Inicializar(toObjetoGestDoc);
        }

        /// <summary>
        /// Constructor sobrecargado de la clase Usuario.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc al que pertenece el Usuario.</param>
        /// <param name="tdrUsuario">Usuario en formato DataRow.</param>
        public Usuario(IObjetoGestDoc toObjetoGestDoc, DataRow tdrUsuario)
        {
            this.Inicializar(toObjetoGestDoc);
            // The code goes through the validating setter, so a stored code no longer in the user
            // list is replaced by an empty one and shows a message.
            this._Usuario = Convert.ToString(tdrUsuario["usuario"]).Trim();
            // The level is assigned to the field directly, skipping the range check; the getter
            // still maps zero or below to 1.
            this._nNivel = Convert.ToInt32(tdrUsuario["nivel"]);
            this._nLinea = Convert.ToInt32(tdrUsuario["linea"]);
        }

        /// <summary>
        /// Rellena los campos del Usuario con los parámetros pasados por argumento.
        /// </summary>
        /// <param name="toObjetoGestDoc">Objeto GestDoc al que pertene el Usuario.</param>
        private void Inicializar(IObjetoGestDoc toObjetoGestDoc)
        {
            this._oObjetoGestDoc = toObjetoGestDoc;
            this._Tipo = typeof(Usuario);
        }

        /// <summary>
        /// Código de un Usuario.
        /// </summary>
        public string _Usuario
        {
            get
            {
                return this._cUsuario;
            }
            set
            {
                bool lcMsg = true;

                if (value == null)
                {
                    value = "";
                }

                string lcUsuario = value.Trim();

                // Setting the code on the system user object loads its details; an empty name
                // afterwards is taken to mean the code is not in the system's user list.
                this._oUsuario._Codigo = lcUsuario;

                if (!String.IsNullOrWhiteSpace(lcUsuario) && String.IsNullOrWhiteSpace(((brinoria.ewbase.ewMante)this._oUsuario)._Nombre))
                {
                    this.MensajeError("No existe el usuario " + lcUsuario + ".");
                    lcMsg = false;
                }
                else
                {
                    // The untrimmed value is passed on, so a code with surrounding spaces is not
                    // equal to "SUPERVISOR" in the check that follows.
                    lcMsg = this.ValidUsuario(value);
                }
                // On rejection both the stored code and the loaded system user are returned to the
                // previous code, keeping _Nombre consistent with _Usuario.
                if (!lcMsg)
                {
                    lcUsuario = this._cUsuario;
                    this._oUsuario._Codigo = lcUsuario;
                }
                this._cUsuario = lcUsuario;
            }
        }

        /// <summary>
        /// Nivel de acceso del usuario. Por defaul = 2.
        /// </summary>
        [System.ComponentModel.DefaultValue(2)]
        public int _Nivel
        {
            get
            {
                // Values of zero or below, for example from a stored row, are read as level 1 and
                // stored that way.
                if (this._nNivel <= 0)
                {
                    this._nNivel = 1;
                }
                return this._nNivel;
            }
            set
            {
                // Only levels 1 and 2 are accepted; any other value keeps the current level and
                // shows a message.
                if (value < 1 || value > 2)
                {
                    value = this._nNivel;
                    this.MensajeError("El nivel de acceso de un Usuario debe estar comprendido entre los valores 1 y 2.");
                }
                this._nNivel = value;
            }
        }

        /// <summary>
        /// Línea donde se encuentra almacenado el usuario.
        /// </summary>
        public int _Linea
        {
            get
            {
                return this._nLinea;
            }
            set
            {
                this._nLinea = value;
            }
        }

        /// <summary>
        /// Nombre del Usuario.
        /// </summary>
        public string _Nombre
        {
            get
            {
                string lcRetVal = string.Empty;

                if (this._oUsuario != null)
                {
                    lcRetVal = Convert.ToString(((brinoria.ewbase.ewMante)this._oUsuario)._Nombre).Trim();
                }
                return lcRetVal;
            }
        }

        /// <summary>
        /// Método que permite borrar, modificar o añadir el Usuario según corresponda.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        public bool _Save()
        {
            bool lcRetVal = true;

            eTipoActualizacionObjeto lnTipoActualizacion = this._TipoActualizacion();
            // As with labels, a blank code on a new entry skips the save, and on an existing entry
            // it deletes the row.
            if (String.IsNullOrWhiteSpace(this._Usuario))
            {
                if (lnTipoActualizacion == eTipoActualizacionObjeto.Insert)
                {
                    lnTipoActualizacion = eTipoActualizacionObjeto.Nothing;
                }
                if (lnTipoActualizacion == eTipoActualizacionObjeto.Update)
                {
                    lnTipoActualizacion = eTipoActualizacionObjeto.Delete;
                }
            }
            switch (lnTipoActualizacion)
            {
                case eTipoActualizacionObjeto.Insert:
                    lcRetVal = this.Insert();
                    break;
                case eTipoActualizacionObjeto.Update:
                    lcRetVal = this.Update();
                    break;
                case eTipoActualizacionObjeto.Delete:
                    lcRetVal = this._Delete();
                    break;
                case eTipoActualizacionObjeto.Nothing:
                    break;
            }

            return lcRetVal;
        }

        /// <summary>
        /// Método que permite borrar un Usuario.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        public bool _Delete()
        {
            // The row is found by owner id and line, so line numbers need to be unique only within
            // one document or form.
            bool lcRetVal = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", this.TaulaUsuario()) + " WHERE " + this.IdTaulaUsuario() + " = " + DB.SQLString(this._oObjetoGestDoc._Id) + "  AND LINEA = " + DB.SQLString(this._Linea));
            if (!lcRetVal)
            {
                this.MensajeError("Se ha producido un error borrar el usuario " + this._Nombre.Trim() + ".");
            }
            return lcRetVal;
        }

        /// <summary>
        /// Método que permite clonar un Usuario.
        /// </summary>
        /// <param name="toUsuario">Usuario a clonar.</param>
        /// <returns>Usuario clonado.</returns>
        public IUsuario _Clonar(IUsuario toUsuario)
        {
            // Assigns the field directly, so the cloned code is not checked against the user list
            // and the cached system user is not reloaded.
            this._cUsuario = toUsuario._Usuario;
            this._nNivel = toUsuario._Nivel;
            this._nLinea = toUsuario._Linea;
            return this;
        }

        /// <summary>
        /// Mensaje de error
        /// </summary>
        /// <param name="tcMensaje">Mensaje de error.</param>
        private void MensajeError(string tcMensaje)
        {
            if (this._oObjetoGestDoc != null)
            {
                ((ObjetoGestDoc)this._oObjetoGestDoc)._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Método que comprueba que el usuario exista.
        /// </summary>
        /// <param name="tcCodigoUsuario">Código del usuario.</param>
        /// <returns>Correcto o incorrecto.</returns>
        private bool ValidUsuario(string tcCodigoUsuario)
        {
            bool lcRetVal = true;

            if (String.IsNullOrWhiteSpace(tcCodigoUsuario))
            {
                return lcRetVal;
            }
            else if (tcCodigoUsuario == "SUPERVISOR")
            {
                MensajeError("El usuario SUPERVISOR tiene acceso total, no es necesario introducirlo.");
                return false;
            }
            else if (this._oObjetoGestDoc == null)
            {
                return lcRetVal;
            }
            if (!((ObjetoGestDoc)this._oObjetoGestDoc)._ValidUsuario(tcCodigoUsuario))
            {
                lcRetVal = false;
            }

            return lcRetVal;
        }

        /// <summary>
        /// Método que obtiene el nombre de la tabla en la que se almacenan los Usuarios.
        /// </summary>
        /// <returns>Nombre de la tabla.</returns>
        private string TaulaUsuario()
        {
            return ((ObjetoGestDoc)this._oObjetoGestDoc)._TaulaUsuarios();
        } //TaulaUsuario

        /// <summary>
        /// Método que obtiene el nombre del campo que identifica el Objeto GestDoc al que hace referencia en la tabla DOCUSER o FORMUSER.
        /// </summary>
        /// <returns>Nombre del campo que identifica el Objeto GestDoc al que hace referencia.</returns>
        private string IdTaulaUsuario()
        {
            return ((ObjetoGestDoc)this._oObjetoGestDoc)._IdTaula();
        } //IdTaulaUsuario

        /// <summary>
        /// Método que añadir un nuevo Usuario.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        private bool Insert()
        {
            ObjetoGestDoc loObjetoGestDoc = (ObjetoGestDoc)this._oObjetoGestDoc;
            Int32 lnIdObjeto = (this._oObjetoGestDoc as ObjetoGestDoc)._Id;
            // The owner writes the new row at the given line; the level is included through the
            // passed object.
            bool lcRetVal = loObjetoGestDoc._InsertUsuario(lnIdObjeto, this, this._Linea, true);
            if (!lcRetVal)
            {
                this.MensajeError("Se ha producido un error al añadir el usuario " + this._Nombre.Trim() + ".");
            }
            return lcRetVal;
        }

        /// <summary>
        /// Método que modifica el Usuario a partir de su Id.
        /// </summary>
        /// <returns>Correcto o incorrecto.</returns>
        private bool Update()
        {
            // Only the access level changes on update; a changed user code on an existing line is
            // not written here.
            bool lcRetVal = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", this.TaulaUsuario()) + " SET NIVEL = " + DB.SQLString(this._Nivel) + " WHERE " + this.IdTaulaUsuario() + " = " + DB.SQLString(this._oObjetoGestDoc._Id) + "  AND LINEA = " + DB.SQLString(this._Linea));
            if (!lcRetVal)
            {
                this.MensajeError("Se ha producido un error al actualziar el usuario " + this._Nombre.Trim() + ".");
            }
            return lcRetVal;
        }
    }


    /// <summary>
    /// Clase Version de GestDoc.
    /// </summary>
    public class Version : IVersion
    {
        private int _nId;
        private string _cObservacion = "";
        private int _nVersion;
        private string _cUltUserLectura = "";
        private string _cNombreUltUserLectura = "";
        private DateTime _dUltLecturaDate;
        private string _cUltUserWrite = "";
        private string _cNombreUltUserWrite = "";
        private DateTime _dUltWriteDate;
        private bool _lCompress;
        private string _cOrdenador = "";
        private string _cRutUserAct = "";
        private string _cUsuarioEdicion = "";
        private string _cNombreUsuarioEdicion = "";
        private bool _lOneDrive;
        private decimal _nBytes;
        private bool _lSel;

        public Int32 _Id
        {
            get
            {
                return this._nId;
            }
            set
            {
                this._nId = value;
            }
        }

        public string _Observacion
        {
            get
            {
                return this._cObservacion;
            }
            set
            {
                this._cObservacion = value;
            }
        }

        public Int32 _Version
        {
            get
            {
                return this._nVersion;
            }
            set
            {
                this._nVersion = value;
            }
        }

        public string _UltUserLectura
        {
            get
            {
                return this._cUltUserLectura;
            }
            set
            {
                this._cUltUserLectura = value;
            }
        }


        public string _NombreUltUserLectura
        {
            get
            {
                return this._cNombreUltUserLectura;
            }
            set
            {
                this._cNombreUltUserLectura = value;
            }
        }

        public DateTime _UltLecturaDate
        {
            get
            {
                return this._dUltLecturaDate;
            }
            set
            {
                this._dUltLecturaDate = value;
            }
        }

        public string _UltUserWrite
        {
            get
            {
                return this._cUltUserWrite;
            }
            set
            {
                this._cUltUserWrite = value;
            }
        }

        public string _NombreUltUserWrite
        {
            get
            {
                return this._cNombreUltUserWrite;
            }
            set
            {
                this._cNombreUltUserWrite = value;
            }
        }

        public DateTime _UltWriteDate
        {
            get
            {
                return this._dUltWriteDate;
            }
            set
            {
                this._dUltWriteDate = value;
            }
        }

        public bool _Compress
        {
            get
            {
                return this._lCompress;
            }
            set
            {
                this._lCompress = value;
            }
        }

        public string _Ordenador
        {
            get
            {
                return this._cOrdenador;
            }
            set
            {
                this._cOrdenador = value;
            }
        }

        public string _RutUserAct
        {
            get
            {
                return this._cRutUserAct;
            }
            set
            {
                this._cRutUserAct = value;
            }
        }

        public string _UsuarioEdicion
        {
            get
            {
                return this._cUsuarioEdicion;
            }
            set
            {
                this._cUsuarioEdicion = value;
            }
        }

        public string _NombreUsuarioEdicion
        {
            get
            {
                return this._cNombreUsuarioEdicion;
            }
            set
            {
                this._cNombreUsuarioEdicion = value;
            }
        }

        public bool _OneDrive
        {
            get
            {
                return this._lOneDrive;
            }
            set
            {
                this._lOneDrive = value;
            }
        }

        public decimal _Bytes
        {
            get
            {
                return this._nBytes;
            }
            set
            {
                this._nBytes = value;
            }
        }

        public bool _Sel
        {
            get
            {
                return this._lSel;
            }
            set
            {
                this._lSel = value;
            }
        }

        public Version() { }
        /// <summary>
        /// Reads one stored version row; null dates or numbers in these columns make the
        /// conversions throw.
        /// </summary>
        public Version(DataRow tdrVersion)
        {
            this._nId = Convert.ToInt32(tdrVersion["iddoc"]);
            this._cObservacion = Convert.ToString(tdrVersion["observa"]);
            this._nVersion = Convert.ToInt32(tdrVersion["version"]);
            this._cUltUserLectura = Convert.ToString(tdrVersion["ultuserlec"]);
            // Only the name fields are trimmed; user codes and the other texts keep any padding
            // they have in the row.
            this._cNombreUltUserLectura = Convert.ToString(tdrVersion["nombreultuserlec"]).Trim();
            this._dUltLecturaDate = Convert.ToDateTime(tdrVersion["ultlecdate"]);
            this._cUltUserWrite = Convert.ToString(tdrVersion["ultuserwri"]);
            this._cNombreUltUserWrite = Convert.ToString(tdrVersion["nombreultuserwri"]).Trim();
            this._dUltWriteDate = Convert.ToDateTime(tdrVersion["ultwridate"]);
            this._lCompress = Convert.ToBoolean(tdrVersion["compress"]);
            this._cOrdenador = Convert.ToString(tdrVersion["ordenador"]);
            this._cRutUserAct = Convert.ToString(tdrVersion["rutuseract"]);
            this._cUsuarioEdicion = Convert.ToString(tdrVersion["useract"]);
            this._cNombreUsuarioEdicion = Convert.ToString(tdrVersion["nombreuseract"]).Trim();
            // _OneDrive and _Sel are not read from the row and stay false.
            this._nBytes = Convert.ToDecimal(tdrVersion["bytes"]);
        } //Constructor
    }
}
