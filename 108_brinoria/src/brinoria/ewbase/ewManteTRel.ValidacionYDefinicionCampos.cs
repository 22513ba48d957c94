namespace brinoria.ewbase
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System.Reflection;
    using brinoria.botones;
    using brinoria.formul;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.formul.Forms;
    using brinoria.objetos.UserControls;
    using brinoria.functions;
    using System.ComponentModel;


    /// <summary>
    /// Esta clase implementa el mantenimiento de tablas relacionadas genericas.
    /// </summary>
    public partial class ewManteTRel<_LinTRel, _ClaveTRel>
        : IManteTRel where _LinTRel : ILinTRel
                     where _ClaveTRel : IClaves

    {
        /// <summary>
        /// Valida un valor dado de los campos del TRel.
        /// </summary>
        /// <param name="toCampo">Campo del TRel que se debe validar.</param>
        /// <param name="toValor">Valor que se quiere asignar al campo del TRel que se está validando.</param>
        /// <param name="toLinia">Fila de la rejilla.</param>
        /// <param name="toNewValor">Además de retornar si ha ocurrido error en la validación, puede cambiar el valor asignado.</param>
        /// <returns>Retorna si ha ocurrido error en la validación.</returns>
        [ExcludeFromCodeCoverage]
        public virtual bool CamposTRel_Validar_Valor(ewCampoTRel toCampo, object toValor, object toLinia, out object toNewValor)
        {
            bool llError = false;
            toNewValor = null;

            // A null value is never an error and is not validated further.
            if (toValor == null)
            {
                return llError;
            }

            // Padding, point expansion and the duplicate check apply only to values typed in,
            // never while lines are being loaded.
            if (!_bIsLoading)
            {

                // Point expansion and left padding are alternatives. A field that expands the
                // point is never padded.
                if (toCampo._ExpandirPunto)
                {
                    if (!string.IsNullOrWhiteSpace(toValor.ToString()))
                    {
                        toValor = FUNCTIONS._Punto_Por_Ceros(toValor.ToString());
                    }
                }
                else
                {
                    string lcValorAuxiliar = toValor.ToString();

                    // Si tiene un valor vamos a quitarle los espacios y la ponemos por la izquierda el relleno que tenga definido.
                    if (!string.IsNullOrWhiteSpace(lcValorAuxiliar))
                    {
                        if (!string.IsNullOrWhiteSpace(toCampo._Relleno.ToString()))
                        {
                            // The trimmed value is padded up to the column length of the field's
                            // table column. For example, with length 3 and fill '0', " 7" becomes
                            // "007". A value already at or over that length is left as it is.
                            lcValorAuxiliar = lcValorAuxiliar.Trim().PadLeft(this._LenCamp(toCampo._Tabla,toCampo._CampoTabla), toCampo._Relleno);
                            if (lcValorAuxiliar != toValor.ToString()) // Si el valor es diferente al que había, se lo asignamos.
                            {
                                toValor = lcValorAuxiliar;
                            }
                        }
                    }
                }
                
                if (!llError && !toCampo._PermiteDuplicados && !string.IsNullOrWhiteSpace(toValor.ToString()))
                {
                    foreach (_LinTRel liniaRevisar in this._Items)
                    {
                        // The line being edited is excluded, so revalidating its own current value
                        // is not reported as a duplicate.
                        if (!Object.Equals(liniaRevisar, toLinia))
                        {
                            // Trailing spaces are ignored on both sides. The trimmed value is also
                            // what is returned in toNewValor.
                            if (toValor is string && !string.IsNullOrWhiteSpace((string)toValor))
                                toValor = ((string)toValor).TrimEnd();

                            object valorCampoLineaARevisar = this.GetPropertyValue(liniaRevisar, toCampo._Nombre);
                            if (valorCampoLineaARevisar is string && !string.IsNullOrWhiteSpace((string)valorCampoLineaARevisar))
                                valorCampoLineaARevisar = ((string)valorCampoLineaARevisar).TrimEnd();

                            // object.Equals needs the same type as well as the same value, so an
                            // int 5 and a string "5" are not duplicates.
                            if (object.Equals(valorCampoLineaARevisar, toValor))
                            {
                                if (this._Error_Validar_Valor != null)
                                {
                                    this._Error_Validar_Valor(toCampo._Error_Duplicados);
                                }

                                if (this._ManteGrid != null)
                                {
                                    this._ManteGrid._Show_Error_Message(toCampo._Error_Duplicados);
                                }
                                else if (this._FormManteTRel != null)
                                {
                                    this._FormManteTRel._Show_Error_Message(toCampo._Error_Duplicados);
                                }
                                llError = true;
                                // Only the first duplicate is reported, so the message appears
                                // once.
                                break;
                            }
                        }
                    }
                }
            }

            // The lookup needs both a table and a key. It is skipped once a duplicate has already
            // been reported.
            if (!llError && !string.IsNullOrWhiteSpace(toCampo._Validar_Dato_Tabla) && !string.IsNullOrWhiteSpace(toCampo._Validar_Dato_Clave))
            {
                // While loading, the lookup runs only for fields marked _Validar_Asignar_Cargando.
                // This fills the description properties of loaded lines. Padding and duplicate
                // checks are still skipped.
                if (!this._bIsLoading || (this._bIsLoading && toCampo._Validar_Asignar_Cargando)) // Si está cargando y no es el tipo Validar_Asignar_Cargando, no debe hacer nada.
                {
                    string lcTablaValidar_Dato = "";
                    if (!string.IsNullOrWhiteSpace(toCampo._Validar_Dato_BaseDatos))
                    {
                        // With a database name, the table is qualified against that database.
                        // Otherwise the default database is used.
                        lcTablaValidar_Dato = this._dataAccess.SQLDatabase(toCampo._Validar_Dato_BaseDatos,
                                                                               toCampo._Validar_Dato_Tabla);
                    }
                    else
                    {
                        lcTablaValidar_Dato = this._dataAccess.SQLDatabase(toCampo._Validar_Dato_Tabla);
                    }
                    

                    // Tenemos el valor en memoria o hacemos la consulta.
                    if (_Validar_Dato_CampoTRel_Asignar_Ant == toCampo._Validar_Dato_CampoTRel_Asignar && _Validar_Dato_Tabla_Ant == this.tabla &&
                        _Validar_Dato_Clave_Ant == toCampo._Validar_Dato_Clave && _Validar_Dato_Campos_Ant == toCampo._Validar_Dato_Campos &&
                        _Valor_Ant.Equals(toValor))
                    {
                        // El valor coincide como el último validado, vamos a asignar los valores que retornaba la consulta sin tener que acceder a datos. y quitamos el foco
                        if (!string.IsNullOrWhiteSpace(_Validar_Dato_CampoTRel_Asignar_Ant))
                            {
                                // Names are split on commas without trimming. A name with a stray
                                // space, or one the line type does not have, finds no property and
                                // is skipped without an error.
                                string[] vliLlave = _Validar_Dato_CampoTRel_Asignar_Ant.Split(new Char[] { ',' });
                                for (int tnRecorre = 0; tnRecorre < vliLlave.Length; tnRecorre++)
                                {
                                    System.Reflection.PropertyInfo property = toLinia.GetType().GetProperty(vliLlave[tnRecorre]);
                                    if (property != null)
                                    {
                                        // Columns are mapped by position. Column i of the returned
                                        // row goes to the i-th name in the assign list, so
                                        // _Validar_Dato_Campos and _Validar_Dato_CampoTRel_Asignar
                                        // must list their fields in the same order. For example,
                                        // "Poblacion,Provincia" with "_Poblacion,_Provincia" puts
                                        // column 0 into _Poblacion and column 1 into _Provincia.
                                        property.SetValue(toLinia, ldtValor_Ant.Rows[0][tnRecorre], null);
                                    }
                                }
                            }
                    }
                    else
                    {
                        // An empty or blank value is accepted without a query and leaves the cache
                        // untouched, so a line can clear the field without an error.
                        if (!string.IsNullOrWhiteSpace(toValor.ToString()))
                        {
                            string pcSqlSelect = string.Format("Select {0} From {1} Where {2}={3}", toCampo._Validar_Dato_Campos, lcTablaValidar_Dato,
                                                            toCampo._Validar_Dato_Clave,
                                                            this._dataAccess.SQLString(toValor.ToString()));
                            DataTable ldt = new DataTable();
                            // A failed query and a query with no rows are treated alike: the
                            // field's lookup error message is raised and the value is rejected.
                            if (!this._dataAccess.ManteTRel_ValidarDato(this.GetType(), pcSqlSelect, ref ldt) || ldt.Rows.Count == 0)
                            {
                                // A failed or empty lookup clears every cached key, so the next
                                // validation of any value goes back to the database.
                                this._Validar_Dato_CampoTRel_Asignar_Ant = "";
                                this._Validar_Dato_Tabla_Ant = "";
                                this._Validar_Dato_Clave_Ant = "";
                                this._Validar_Dato_Campos_Ant = "";
                                this._Valor_Ant = null;
                                this.ldtValor_Ant = null;

                                if (this._Error_Validar_Valor != null)
                                {
                                    this._Error_Validar_Valor(toCampo._Error_Validar_Dato);
                                }
                                // The handler is raised first, then the message is shown in the
                                // grid or, when there is no grid, in the form.
                                this._MostrarMensajeErrorValidacion(toCampo._Error_Validar_Dato);

                                llError = true;
                            }
                            else
                            {
                                // Only a lookup that returns at least one row becomes the cached
                                // result. The cache key records this maintenance's table, not the
                                // lookup table.
                                this._Validar_Dato_CampoTRel_Asignar_Ant = toCampo._Validar_Dato_CampoTRel_Asignar;
                                this._Validar_Dato_Tabla_Ant = this.tabla;
                                this._Validar_Dato_Clave_Ant = toCampo._Validar_Dato_Clave;
                                this._Validar_Dato_Campos_Ant = toCampo._Validar_Dato_Campos;
                                this._Valor_Ant = toValor;
                                this.ldtValor_Ant = ldt;

                                if (!string.IsNullOrWhiteSpace(toCampo._Validar_Dato_CampoTRel_Asignar))
                                {
                                    string[] vliLlave = toCampo._Validar_Dato_CampoTRel_Asignar.Split(new Char[] { ',' });
                                    for (int tnRecorre = 0; tnRecorre < vliLlave.Length; tnRecorre++)
                                    {
                                        System.Reflection.PropertyInfo property = toLinia.GetType().GetProperty(vliLlave[tnRecorre]);
                                        if (property != null)
                                        {
                                            // Only the first returned row is used. Extra matches
                                            // for the key are ignored.
                                            property.SetValue(toLinia, ldt.Rows[0][tnRecorre], null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // toNewValor carries the padded, expanded or trimmed value. Callers must assign it for
            // the change to reach the line. On a null input it stays null.
            toNewValor = toValor;
            return llError;
        }

        /// <summary>
        /// Muestra mensaje de error en el correspondiente lugar.
        /// </summary>
        /// <param name="errorMessage">Mensaje a mostrar.</param>      
        public void _Show_Error_Message(string errorMessage)
        {
            // Unlike _MostrarMensajeErrorValidacion, this also raises _Error_Validar_Valor before
            // showing the message.
            if (this._Error_Validar_Valor != null)
            {
                this._Error_Validar_Valor(errorMessage);
            }

            if (this._ManteGrid != null)
            {
                this._ManteGrid._Show_Error_Message(errorMessage);
            }
            else if (this._FormManteTRel != null)
            {
                this._FormManteTRel._Show_Error_Message(errorMessage);
            }
        }

        /// <summary>
        /// Muestra el mensaje de error que se le indique, en el lugar que corresponda.
        /// </summary>
        /// <param name="tcMensaje">Mensaje de error a mostrar.</param>
        [ExcludeFromCodeCoverage]
        protected virtual void _MostrarMensajeErrorValidacion(string tcMensaje)
        {
            // Only shows the message. It does not raise _Error_Validar_Valor, because callers
            // raise it themselves beforehand.
            if (this._ManteGrid != null)
            {
                this._ManteGrid._Show_Error_Message(tcMensaje);
            }
            else if (this._FormManteTRel != null)
            {
                this._FormManteTRel._Show_Error_Message(tcMensaje);
            }
        }

        /// <summary>
        /// Valida un valor dado de los campos del TRel.
        /// </summary>
        /// <param name="toCampo">Campo del TRel que se debe validar.</param>
        /// <param name="toValor">Valor que se quiere asignar al campo del TRel que se está validando.</param>
        /// <param name="toLinia">Fila de la rejilla.</param>
        /// <returns>Retorna si ha ocurrido error en la validación.</returns>
        public bool CamposTRel_Validar_Valor(ewCampoTRel toCampo, object toValor, object toLinia)
        {
            object valorNuevo = null;
            return this.CamposTRel_Validar_Valor(toCampo, toValor, toLinia, out valorNuevo);
        }

        /// <summary>
        /// Valida un valor dado de los campos del TRel.
        /// </summary>
        /// <param name="tcCampo">Nombre del campo que se debe validar.</param>
        /// <param name="toValor">Valor que se quiere asignar al campo del TRel que se está validando.</param>
        /// <returns>Retorna si ha ocurrido error en la validación.</returns>
        public bool CamposTRel_Validar_Valor(string tcCampo, object toValor)
        {
            bool llError = false;
            object valorNuevo;
            ewCampoTRel loCampo;
            
            // An unknown field name returns false, meaning no error, without validating anything.
            if (this._ListDefCampos.TryGetValue(tcCampo, out loCampo))
            {
                // Validates against the current item, so this overload depends on a current line
                // being set.
                llError = this.CamposTRel_Validar_Valor(loCampo, toValor, this._CurrentItem, out valorNuevo);
            }

            return llError;
        }

        /// <summary>
        /// Valida un valor dado de los campos del TRel.
        /// </summary>
        /// <param name="tcCampo">Nombre del campo que se debe validar.</param>
        /// <param name="toValor">Valor que se quiere asignar al campo del TRel que se está validando.</param>
        /// <param name="toLinia">Fila de la rejilla.</param>
        /// <param name="toNewValor">Además de retornar si ha ocurrido error en la validación, puede cambiar el valor asignado.</param>
        /// <returns>Retorna si ha ocurrido error en la validación.</returns>
        public bool CamposTRel_Validar_Valor(string tcCampo, object toValor, object toLinia, out object toNewValor)
        {
            bool llError = false;
            toNewValor = null;
            ewCampoTRel loCampo;

            if (this._ListDefCampos.TryGetValue(tcCampo, out loCampo))
            {
                llError = this.CamposTRel_Validar_Valor(loCampo, toValor, toLinia, out toNewValor);
            }

            return llError;
        }

        /// <summary>
        /// Valida un valor dado de los campos del TRel.
        /// </summary>
        /// <param name="tcCampo">Nombre del campo que se debe validar.</param>
        /// <param name="toValor">Valor que se quiere asignar al campo del TRel que se está validando.</param>
        /// <param name="toLinia">Fila de la rejilla.</param>
        /// <returns>Retorna si ha ocurrido error en la validación.</returns>
        public bool CamposTRel_Validar_Valor(string tcCampo, object toValor, object toLinia)
        {
            bool llError = false;
            object valorNuevo = null;
            ewCampoTRel loCampo;

            if (this._ListDefCampos.TryGetValue(tcCampo, out loCampo))
            {
                llError = this.CamposTRel_Validar_Valor(loCampo, toValor, toLinia, out valorNuevo);
            }

            return llError;
        }

        #region Eventos del mantegrid



        /// <summary>
        /// Evento que captura el mantegrid cuando se inserta una nueva fila.
        /// </summary>
        /// <param name="tnInsertLinea">Posición donde se crea la línea.</param>
        protected void _ManteGrid__DataSource_Row_New_Event_protected(int tnInsertLinea)
        {
            this._NewItem(tnInsertLinea);
        }

        /// <summary>
        /// Evento que captura el mantegrid cuando se borra una fila.
        /// </summary>
        /// <param name="trRowDelete"></param>
        protected void _ManteGrid__DataSource_Row_Delete_Event_protected(DataGridViewRow trRowDelete)
        {
            // The bound item is expected to be of the line type. Any other item throws on this
            // cast.
            _LinTRel toLinea = (_LinTRel)trRowDelete.DataBoundItem;
            this._DeleteItem(toLinea);
        }

        /// <summary>
        /// Evento que captura el mantegrid cuando se verifica si la tabla está llena en sus columnas obligatorias.
        /// </summary>
        /// <param name="tdgvRowLastInsert">Última fila con datos insertada en la rejilla.</param>
        /// <param name="tlOk">Indica si la fila está llena.</param>
        protected void _ManteGrid__Row_Ok_protected(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // When there is no row or bound item, tlOk keeps the value the caller passed in.
            if(tdgvRowLastInsert == null) { return; }
            if(tdgvRowLastInsert.DataBoundItem == null) { return; }

            _LinTRel toLinea = (_LinTRel)(tdgvRowLastInsert.DataBoundItem);
            tlOk = this.Fila_Plena(toLinea);
        }

        #endregion Eventos del mantegrid

        /// <summary>
        /// Obtiene el booleano que indica si la lìnea está llena en los campos obligatorios.
        /// </summary>
        /// <param name="fila">Línea a consultar</param>
        private bool Fila_Plena(_LinTRel fila)
        {
            bool llError = true;
            llError = fila.Fila_Plena();

            // Addon lines are matched to this line by position in their own _Items. An addon with
            // fewer lines than this index is not checked.
            int item_index = _Items.IndexOf(fila);

            if (llError)
            {
                foreach (KeyValuePair<string, object> ls_slot in _Addons)
                {
                    dynamic loAddon = ls_slot.Value;
                    if (loAddon._Items.Count > item_index)
                    {
                        // Addons are accessed dynamically, so _Items and Fila_Plena are bound at
                        // run time, and a missing member only fails when this line runs.
                        llError = (bool)loAddon._Items[item_index].Fila_Plena();
                    }

                    // The first addon line that is not full stops the scan, and the whole row
                    // counts as incomplete.
                    if (!llError)
                    {
                        break;
                    }
                }
            }
            return llError;
        }

        /// <summary>
        /// Asigna al campo del TRel la definición que corresponde al tipo de columna.
        /// </summary>
        /// <param name="toTipoColumna">Tipo de columna.</param>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        private void DefinicionCampoTRel(ColumManteTRel toTipoColumna, ewCampoTRel toCampoTRel)
        {
            switch (toTipoColumna)
            {
                case ColumManteTRel.Articulo:
                    this._DefinicionCampoArticulo(toCampoTRel);
                    break;
                case ColumManteTRel.Cliente:
                    this._DefinicionCampoCliente(toCampoTRel);
                    break;
                case ColumManteTRel.CPostal:
                    this._DefinicionCampoCPostal(toCampoTRel);
                    break;
                case ColumManteTRel.Moneda:
                    this._DefinicionCampoMoneda(toCampoTRel);
                    break;
                case ColumManteTRel.Pais:
                    this._DefinicionCampoPais(toCampoTRel);
                    break;
                case ColumManteTRel.Actividad:
                    this._DefinicionCampoActividad(toCampoTRel);
                    break;
                // Other column types leave the field definition exactly as it was.
                default:
                    break;
            }
        }

        /// <summary>
        /// Definición del campo de tipo artículo.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoArticulo(ewCampoTRel toCampoTRel)
        {
            toCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            toCampoTRel._Validar_Dato_Tabla = "Articulo";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Nombre";
            toCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Definicion";
            // The description is also filled while loading, so loaded lines show the article name.
            toCampoTRel._Validar_Asignar_Cargando = true;
            toCampoTRel._Error_Validar_Dato = "El código de artículo indicado no existe.";

            toCampoTRel._Browser = new btBrowser();
            toCampoTRel._Browser._Campos = "Codigo,Nombre";
            toCampoTRel._Browser._Campo_Predet = "Nombre";
            toCampoTRel._Browser._Clave = "Codigo";
            toCampoTRel._Browser._DataBase = "Gestion";
            toCampoTRel._Browser._Tabla = "Articulo";
            toCampoTRel._Browser._Titulo = "Listado de artículos";
            toCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
            toCampoTRel._Browser.NombreMantenimiento = "ARTICULO";

            toCampoTRel._Mante = new btMante();
            toCampoTRel._Mante._NombreManteNet = "ARTICULO";
        }

        /// <summary>
        /// Definición del campo de tipo cliente.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoCliente(ewCampoTRel toCampoTRel)
        {
            toCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            toCampoTRel._Validar_Dato_Tabla = "Clientes";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Nombre";
            toCampoTRel._Validar_Asignar_Cargando = true;
            toCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
            toCampoTRel._Error_Duplicados = "Este cliente ya está asignado." + Environment.NewLine + "No se permiten valores duplicados en el cliente.";
            toCampoTRel._Error_Validar_Dato = "El código de cliente indicado no existe.";
            // Customers allow duplicates, so the duplicate message set above is not shown unless
            // this flag is changed. The point is expanded instead of padding.
            toCampoTRel._PermiteDuplicados = true;
            toCampoTRel._ExpandirPunto = true;

            toCampoTRel._Browser = new btBrowCliente();
            toCampoTRel._Mante = new btManteClientes();
        }

        /// <summary>
        /// Definición del campo de tipo código postal.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoCPostal(ewCampoTRel toCampoTRel)
        {
            toCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            toCampoTRel._Validar_Dato_Tabla = "CodPos";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Poblacion,Provincia";
            // Two columns go to two properties, in this order.
            toCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
            toCampoTRel._Error_Validar_Dato = "El código postal indicado no existe.";

            toCampoTRel._Browser = new btBrowser();
            toCampoTRel._Browser._Campos = "Codigo,Poblacion,Provincia";
            toCampoTRel._Browser._Campo_Predet = "Poblacion";
            toCampoTRel._Browser._Clave = "Codigo";
            toCampoTRel._Browser._DataBase = "Gestion";
            toCampoTRel._Browser._Tabla = "CodPos";
            toCampoTRel._Browser._Titulo = "Listado de códigos postales";
            toCampoTRel._Browser._Titulos_Campos = "Código,Población,Provincia";
            toCampoTRel._Browser.NombreMantenimiento = "CODPOS";

            toCampoTRel._Mante = new btMante();
            toCampoTRel._Mante._NombreManteNet = "CODPOS";
        }

        /// <summary>
        /// Definición del campo de tipo divisa.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoMoneda(ewCampoTRel toCampoTRel)
        {
            toCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            toCampoTRel._Validar_Dato_Tabla = "Moneda";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Nombre";
            toCampoTRel._Validar_Asignar_Cargando = true;
            toCampoTRel._Error_Validar_Dato = "El código de divisa indicado no existe.";

            toCampoTRel._Browser = new btBrowser();
            toCampoTRel._Browser._Campos = "Codigo,Nombre";
            toCampoTRel._Browser._Campo_Predet = "Nombre";
            toCampoTRel._Browser._Clave = "Codigo";
            toCampoTRel._Browser._DataBase = "Gestion";
            toCampoTRel._Browser._Tabla = "Moneda";
            toCampoTRel._Browser._Titulo = "Listado de divisas";
            toCampoTRel._Browser._Titulos_Campos = "Código,Nombre";

            toCampoTRel._Mante = new btMante();
            toCampoTRel._Mante._NombreManteNet = "MONMANTE";
        }

        /// <summary>
        /// Definición del campo de tipo país.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoPais(ewCampoTRel toCampoTRel)
        {
            toCampoTRel._Validar_Dato_BaseDatos = "Comunes";
            toCampoTRel._Validar_Dato_Tabla = "Paises";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Nombre";
            toCampoTRel._Validar_Dato_CampoTRel_Asignar = "_NombrePais";
            toCampoTRel._Validar_Asignar_Cargando = true;
            toCampoTRel._Error_Validar_Dato = "El código de país indicado no existe.";

            toCampoTRel._Browser = new btBrowser();
            toCampoTRel._Browser._Campos = "Codigo,Nombre";
            toCampoTRel._Browser._Campo_Predet = "Nombre";
            toCampoTRel._Browser._Clave = "Codigo";
            toCampoTRel._Browser._DataBase = "Comunes";
            toCampoTRel._Browser._Tabla = "Paises";
            toCampoTRel._Browser._Titulo = "Listado de países";
            toCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
            toCampoTRel._Browser.NombreMantenimiento = "PAISES";

            toCampoTRel._Mante = new btMante();
            toCampoTRel._Mante._NombreManteNet = "PAISES";
        }

        /// <summary>
        /// Definición del campo de tipo actividad.
        /// </summary>
        /// <param name="toCampoTRel">Campo del TRel a definir.</param>
        protected virtual void _DefinicionCampoActividad(ewCampoTRel toCampoTRel)
        {
            // Activities reject duplicates, and _Relleno below left-pads typed codes with '0' to
            // the column length.
            toCampoTRel._PermiteDuplicados = false;
            toCampoTRel._Validar_Dato_BaseDatos = "Gestion";
            toCampoTRel._Validar_Dato_Tabla = "Activi";
            toCampoTRel._Validar_Dato_Clave = "Codigo";
            toCampoTRel._Validar_Dato_Campos = "Nombre";
            toCampoTRel._Validar_Asignar_Cargando = true;
            toCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
            toCampoTRel._Error_Duplicados = "Esta actividad ya está asignada." + Environment.NewLine + "No se permiten valores duplicados en la actividad.";
            toCampoTRel._Error_Validar_Dato = "El código de actividad indicado no existe.";

            toCampoTRel._Browser = new btBrowser();
            toCampoTRel._Browser._Campos = "Codigo,Nombre";
            toCampoTRel._Browser._Campo_Predet = "Nombre";
            toCampoTRel._Browser._Clave = "Codigo";
            toCampoTRel._Browser._DataBase = "Gestion";
            toCampoTRel._Browser._Tabla = "Activi";
            toCampoTRel._Browser._Titulo = "Listado de actividades";
            toCampoTRel._Browser._Titulos_Campos = "Código,Nombre";
            toCampoTRel._Browser.NombreMantenimiento = "ACTIVIDAD";

            toCampoTRel._Mante = new btMante();
            toCampoTRel._Mante._NombreManteNet = "ACTIVIDAD";

            toCampoTRel._Relleno = '0';
        }

        /// <summary>
        /// Cargar el mantenimiento relacionado.
        /// </summary>
        public virtual void _Load()
        {
            // Same as calling _Load with false.
            _Load(false);
        }

        /// <summary>Retorna la cabecera y lineas de este mantenimiento multiple</summary>
        /// <returns>Retorna un datatable para utilizar en WCF</returns>
        public DataTable _ToDataTable()
        {
            var properties = TypeDescriptor.GetProperties(typeof(_LinTRel));
            DataTable data = new DataTable();
            foreach (PropertyDescriptor prop in properties)
            {
                // _Parent is left out of both the columns and the rows.
                if (prop.Name != "_Parent")
                {
                    // DataColumn does not accept Nullable types, so the underlying type is used,
                    // and null values are stored as DBNull.
                    data.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                }
            }

            foreach (_LinTRel item in _Items)
            {
                DataRow row = data.NewRow();
                foreach (PropertyDescriptor prop in properties)
                {
                    if (prop.Name != "_Parent")
                    {
                        // Each line becomes one row, in the order of _Items.
                        row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                    }
                }
                data.Rows.Add(row);
            }
            return data;
        }
    }
}
