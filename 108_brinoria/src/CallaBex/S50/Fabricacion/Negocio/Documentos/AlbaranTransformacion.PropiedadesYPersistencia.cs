/*
 * Handles the header of a transformation delivery note. It maps column-bound properties to the
 * C_TRANS table through _Campo and derives values for the fabrication-line interfaces. _Load
 * copies the stored article, warehouse, date, size, colour, units and weight into tracked fields
 * with old and new values, and _Update_Stock passes those fields to the stock updater. _Save and
 * _Delete call _Update_Stock before handing over to the base class. Numbers come from a
 * per-company counter in table Contador, which is incremented inside a transaction and retried
 * while the number read back already exists. _Abandonar_Documento either discards a header that
 * has no article or validates it, then saves it, unlocks it and resets the document to wait for a
 * code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using brinoria.articulo;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.interficies;
using brinoria.serie;
using velnetor;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Visual.Forms;
using System.Windows.Forms;
using ewbase = brinoria.ewbase;
using interficies = brinoria.interficies;
using stocks = velnetor;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranTransformacion : ewbase.DocumentoBase, interficies.IDocLineaFabricacion, interficies.IDocumentLinea
    {
        [FieldName("Observa")]
        [DisplayName("OBSERVA")]
        [ReportProperty("Observa", "", "OBSERVA:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Observa
        {
            // The column is resolved by passing the property's own name to GetFieldName, so
            // renaming the property changes the lookup key used for both get and set.
            get { return Convert.ToString(_Campo(GetFieldName(nameof(_Observa)))); }
            set { _Campo(GetFieldName(nameof(_Observa)), value); }
        }

        [FieldName("Referencia")]
        [DisplayName("REFERENCIA")]
        [ReportProperty("Referencia", "", "REFERENCIA:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Referencia
        {
            get { return Convert.ToString(_Campo(GetFieldName(nameof(_Referencia)))); }
            set { _Campo(GetFieldName(nameof(_Referencia)), value); }
        }

        [FieldName("Traspasado")]
        [DisplayName("Traspasada")]
        [ReportProperty("Traspasado", "", "Traspasada:")]
        [DefaultValue(false)]
        public bool _Traspasado
        {
            get { return Convert.ToBoolean(_Campo(GetFieldName(nameof(_Traspasado)))); }
            set { _Campo(GetFieldName(nameof(_Traspasado)), value); }
        }

        [FieldName("Porc_estruc")]
        [DisplayName("% coste estructual")]
        [ReportProperty("Porc_estruc", "0.00", "% coste estructural:")]
        public decimal _Porcentaje_Coste_Estructural
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Porcentaje_Coste_Estructural)))); }
            // Every assignment also calls _CalcularTotales, so the derived totals follow the
            // percentage at once, including when _Save copies the default percentage into a new
            // document.
            set
            {
                _Campo(GetFieldName(nameof(_Porcentaje_Coste_Estructural)), value);
                _CalcularTotales();
            }
        }

        [FieldName("Costeunit")]
        [DisplayName("Coste unitario")]
        [ReportProperty("Costeunit", "wc_precioven", "Coste unitario:")]
        public decimal _Coste_Unitario
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Coste_Unitario)))); }
            // Like the structural percentage, changing the unit cost recalculates the totals
            // straight away. The total properties below only store what they are given.
            set
            {
                _Campo(GetFieldName(nameof(_Coste_Unitario)), value);
                _CalcularTotales();
            }
        }

        [FieldName("Totalcoste")]
        [DisplayName("Total coste")]
        [ReportProperty("Totalcoste", "wc_precioven", "Total coste:")]
        public decimal _Total_Coste
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Total_Coste)))); }
            set { _Campo(GetFieldName(nameof(_Total_Coste)), value); }
        }

        [FieldName("Totalartic")]
        [DisplayName("Total artículo")]
        [ReportProperty("Totalartic", "wc_precioven", "Total artículo:")]
        public decimal _Total_Articulo
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Total_Articulo)))); }
            set { _Campo(GetFieldName(nameof(_Total_Articulo)), value); }
        }

        [FieldName("Totalparte")]
        [DisplayName("Total coste partes de coste")]
        [ReportProperty("Totalparte", "wc_precioven", "Total coste partes de coste:")]
        public decimal _Total_Coste_Partes
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Total_Coste_Partes)))); }
            set { _Campo(GetFieldName(nameof(_Total_Coste_Partes)), value); }
        }

        [FieldName("Totalestruc")]
        [DisplayName("Total coste estructural")]
        [ReportProperty("Totalestruc", "wc_precioven", "Total coste estructural:")]
        public decimal _Total_Coste_Estructural
        {
            get { return Convert.ToDecimal(_Campo(GetFieldName(nameof(_Total_Coste_Estructural)))); }
            set { _Campo(GetFieldName(nameof(_Total_Coste_Estructural)), value); }
        }

        public bool _UsaLotes
        {
            // The article is loaded lazily from the current _Articulo code and then kept, so a
            // later change of _Articulo is not picked up here while _oArticulo is still set.
            // Whether lots apply depends on the header date.
            get
            {
                if (_oArticulo == null)
                    this._oArticulo = new Articulo(this._Articulo);

                return (_oArticulo != null && _oArticulo._Con_Lotes(this._Fecha));
            }
        }

        public bool _UsaSeries
        {
            get
            {
                if (_oArticulo == null)
                    this._oArticulo = new Articulo(this._Articulo);

                return (_oArticulo != null && _oArticulo._UsaSeries);
            }
            // Assignments are discarded; the value always comes from the cached article.
            set { }
        }

        public decimal _Previstas
        {
            // The lot record is looked up in LTCTRAN (LOTES database) by company and document
            // number. If no guid_id comes back, 0 is returned. Otherwise a second query reads the
            // previstas column, so each read costs two round trips.
            get
            {
                string[] lacOrdenLotes = { "EMPRESA", "NUMERO" };
                string[] lacValoresLotes = { this._Empresa, this._Numero };
                if (string.IsNullOrWhiteSpace(Convert.ToString(_transformacionDA.SQLValor("LTCTRAN", lacOrdenLotes, lacValoresLotes, "guid_id", "LOTES"))))
                    return 0;
                return Convert.ToDecimal(_transformacionDA.SQLValor("LTCTRAN", lacOrdenLotes, lacValoresLotes, "previstas", "LOTES"));
            }
        }

        public decimal _Rendimiento
        {
            // Gives the header weight as a percentage of the summed line weights. For example, a
            // header of 45 over lines of 30 and 20 gives 45 / 50 * 100 = 90. With no detail or a
            // zero line total the result is 0, and each line is cast to Linia, so any other
            // element type throws.
            get
            {
                decimal totalPeso = 0;
                decimal rendim = 0;

                if (detalleDocumento != null)
                {
                    foreach (var ITEM in detalleDocumento)
                    {
                        totalPeso += ((AlbaranTransformacionDetalle.Linia)ITEM)._Peso;
                    }

                    if (totalPeso != 0)
                    {
                        rendim = _Peso / totalPeso * 100;
                    }
                }
                return rendim;
            }
        }

        public bool _EsCabecera
        {
            // These constant answers make the header identify itself to the line interfaces as a
            // transformation fabrication header, not a production one. The line-only members
            // return fixed zeros or empty text and ignore writes.
            get { return true; }
        }

        public bool _EsFabricacion
        {
            get { return true; }
        }

        public bool _EsProduccion
        {
            get { return false; }
        }

        public bool _EsTransformacion
        {
            get { return true; }
        }

        public int _LineaReal
        {
            get { return 0; }
        }

        public int _Linea
        {
            get { return 0; }
            set { }
        }

        public string _Letra
        {
            get { return string.Empty; }
        }

        [DisplayName("Nombre artículo")]
        [ReportProperty("Nombre", "", "Nombre artículo:")]
        public string _NombreArticulo
        {
            // The name stays empty until something has loaded _oArticulo, for example _UsaLotes or
            // _UsaSeries.
            get { return _oArticulo != null ? _oArticulo._Nombre : string.Empty; }
        }

        public decimal _Cajas
        {
            get { return 0; }
        }

        public int _Doc
        {
            get { return 0; }
        }

        public decimal _Coste
        {
            // The cost is read from the cached article for the header warehouse. It is 0 when no
            // article is cached, and writes are ignored.
            get { return _oArticulo != null ? _oArticulo._Coste(this._Almacen) : 0; }
            set { }
        }

        public decimal _Precio
        {
            // Price is exposed as the unit cost so interface consumers see the costing value;
            // writes are ignored.
            get { return this._Coste_Unitario; }
            set { }
        }

        #region Datos IDocLineaFabricacion

        public decimal _Dto1
        {
            // The six discounts live only in private fields, not in columns via _Campo, so they
            // are not part of the row data handled by the other properties.
            get { return _privateDto1; }
            set { _privateDto1 = value; }
        }
        public decimal _Dto2
        {
            get { return _privateDto2; }
            set { _privateDto2 = value; }
        }
        public decimal _Dto3
        {
            get { return _privateDto3; }
            set { _privateDto3 = value; }
        }
        public decimal _Dto4
        {
            get { return _privateDto4; }
            set { _privateDto4 = value; }
        }
        public decimal _Dto5
        {
            get { return _privateDto5; }
            set { _privateDto5 = value; }
        }
        public decimal _Dto6
        {
            get { return _privateDto6; }
            set { _privateDto6 = value; }
        }

        #endregion

        [FieldName("Asi")]
        [DisplayName("Asi")]
        [ReportProperty("Asi", "", "Asi:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Asi
        {
            // The _New override clears this field for every new document.
            get { return Convert.ToString(_Campo(GetFieldName(nameof(_Asi)))); }
            set { _Campo(GetFieldName(nameof(_Asi)), value); }
        }

        protected override void Inicializar()
        {
            // The key list Empresa,Numero matches the filter used by _Comprobar_Existe_Documento.
            // The detail line type Linia set below is the type that _Rendimiento and _Es_Valido
            // cast each detail element to.
            _Clave = "Empresa,Numero";
            _DataBase = "GESTION";
            _Tabla = "C_TRANS";
            _TituloMantenimiento = "Albarán de transformación";
            _Pantalla = "TRANSFORM";
            _FormManteBaseType = typeof(frmAlbaranTransformacion);
            _DetalleDocumentoType = typeof(AlbaranTransformacionDetalle);
            _TypeLinea = typeof(AlbaranTransformacionDetalle.Linia);
            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "albtrans";
            _NombreAddon = "FABRICACION";
        }

        #region Eventos para llamar desde el frm (para cuando lanzan los mensajes)

        public event _DisplayMessageArticuloBaja PreguntarSiVolverDarDeAltaArticulo;
        public event _DisplayMessageAlmacenLinea PreguntarSiModificarAlmacenLinea;
        public event _DisplayMessageBorrarDocumentoEjercicioAnterior PreguntarSiBorrarDocumentoEjercicioAnterior;
        public event _DisplayMessageDuplicarPartes PreguntarSiDuplicarPartes;
        public event _DisplayMessageMantenerComponentes PreguntarSiMantenerComponentes;

        #endregion Eventos para llamar desde el frm (para cuando lanzan los mensajes)

        protected override void AsignarValoresClave()
        {

            // When no company is set, the global wc_empresa variable is used as the default.
            if (string.IsNullOrWhiteSpace(this._Empresa))
            {
                this._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }

            // The time part is removed so the header date holds only the day.
            this._Fecha = this._Fecha.Date;

            //AutoLoad
            if (_FormMante != null)
            {
                _FormMante._Cargar_Documento();
            }
        }

        protected internal void _Update_Stock()
        {
            // Without a cached article, or with an article whose code is empty, no stock movement
            // is posted.
            if (this._oArticulo == null)
                return;
            if (string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                return;
            this._oUpdateStock._Documento = Update_Stocks._TipoDocumento.TransformacionCabecera;
            // The updater receives the tracked fields, not plain values, so it can see both the
            // old and the new value of each. Both amounts take the same cost, and the coefficient
            // is fixed at 1.
            this._oUpdateStock._Almacen = this._cAlmacen;
            this._oUpdateStock._Fecha = this._dFecha;
            this._oUpdateStock._Articulo = this._cArticulo;
            this._oUpdateStock._oArticulo = this._oArticulo;
            this._oUpdateStock._Color = this._cColor;
            this._oUpdateStock._Talla = this._cTalla;
            this._oUpdateStock._Unidades = this._nUnidades;
            this._oUpdateStock._Importe1 = this._dCoste;
            this._oUpdateStock._Importe2 = this._dCoste;
            this._oUpdateStock._Coef = new ewCampo(1);

            // A null old article value is replaced with empty text so that the ToString call below
            // can run. The update is only posted when either the old or the new article code is
            // non-blank.
            if (_oUpdateStock._Articulo._OldVal == null)
                this._oUpdateStock._Articulo._OldVal = string.Empty;
            if (!string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._OldVal.ToString()) || !string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._NewVal.ToString()))
                this._oUpdateStock._Update();
        }

        private void _UpdateEwCampos()
        {
            // These are called together at the end of _Load, after each field's old and new values
            // have been set equal. The cost field _dCoste is not among them.
            this._cArticulo._Update();
            this._cAlmacen._Update();
            this._dFecha._Update();
            this._cTalla._Update();
            this._cColor._Update();
            this._nUnidades._Update();
            this._nPeso._Update();
        }

        /// <summary>
        /// Each attempt runs inside its own transaction: it increments the company's transform
        /// counter, reads the value back and commits. For example, a counter at 41 becomes 42, and
        /// if 42 already exists the next attempt reads 43. Because lnContador is tested after
        /// incrementing against 10, there are at most 11 attempts.
        /// </summary>
        public override bool _Suma_Numero()
        {
            string lcNumerosug = string.Empty;
            bool llRetorno = true;
            bool llCorrecto = false;
            bool llCorrecto2 = false;
            int lnContador = 0;
            // Bucle para encontrar un número disponible
            do
            {
                DataTable ldTable = new DataTable();
                this._transformacionDA.SQLBegin();
                bool isLockSuccessful = this._transformacionDA.SQLExec("Update " +
                    this._transformacionDA.SQLDatabase(this._DataBase, "Contador") +
                    " Set transform = transform + 1 Where empresa = " +
                    this._transformacionDA.SQLString(this._lcEmpresa));
                // Leer el valor incrementado dentro de la transacción
                llCorrecto2 = this._transformacionDA.SQLExec("Select transform From " +
                    this._transformacionDA.SQLDatabase(this._DataBase, "Contador") +
                    " Where empresa = " + this._transformacionDA.SQLString(this._lcEmpresa),
                    ref ldTable, 0, false);
                this._transformacionDA.SQLCommit();
                // A failed update or read, or a missing counter row, stops the loop with an empty
                // number, so the method returns false and leaves _Numero unchanged.
                if (!isLockSuccessful || !llCorrecto2 || ldTable.Rows.Count == 0)
                {
                    lcNumerosug = string.Empty;
                    llCorrecto = true;
                }
                else
                {
                    lcNumerosug = Convert.ToString(ldTable.Rows[0]["transform"]);
                    // Verificar si el número actual ya existe
                    llCorrecto = !_Comprobar_Existe_Documento(lcNumerosug);
                }
                ldTable = null;
                lnContador++;

            } while (!(llCorrecto) && lnContador <= 10);

            // Si encontramos un número, lo asignamos
            if (!string.IsNullOrWhiteSpace(lcNumerosug))
            {
                this._Numero = lcNumerosug;
            }
            else
            {
                llRetorno = false;
            }

            return llRetorno;
        }

        public override bool _Resta_Numero(string numeroactual)
        {
            // The counter is decremented only when it still equals the given number, compared
            // after trimming. For example, with the counter at 43, " 43" sets it back to 42, while
            // "42" leaves it alone. When no decrement happens, the result is the success of the
            // read; otherwise it is the success of the update.
            bool llRetorno = false;
            DataTable ldTable = new DataTable();
            this._transformacionDA.SQLBegin();
            llRetorno = this._transformacionDA.SQLExec("Select transform From " +
                    this._transformacionDA.SQLDatabase(this._DataBase, "Contador") +
                    " Where empresa = " + this._transformacionDA.SQLString(this._lcEmpresa), ref ldTable, 0, false);

            if (llRetorno && ldTable.Rows.Count > 0 && numeroactual.Trim() == Convert.ToString(ldTable.Rows[0]["transform"]).Trim())
                llRetorno = this._transformacionDA.SQLExec("Update " +
                       this._transformacionDA.SQLDatabase(this._DataBase, "Contador") +
                       " Set transform = transform - 1 Where empresa = " +
                       this._transformacionDA.SQLString(this._lcEmpresa) + " ");
            this._transformacionDA.SQLCommit();

            return llRetorno;
        }

        public override bool _Comprobar_Existe_Documento(string numero)
        {
            // The number is left-padded with spaces to 10 characters before comparing, so "42" is
            // searched as eight spaces followed by 42. A failed query is treated the same as a
            // number that does not exist.
            bool llRetorno = false;
            DataTable ldTable = new DataTable();
            if (this._transformacionDA.SQLExec("Select Numero  From " +
                this._transformacionDA.SQLDatabase(this._DataBase, this._Tabla) +
                " Where  empresa = " + this._transformacionDA.SQLString(this._lcEmpresa) +
                " And Numero = " + this._transformacionDA.SQLString(numero.PadLeft(10, ' ')),
                ref ldTable, 0, false) && ldTable.Rows.Count > 0)
            {
                llRetorno = true;
            }
            return llRetorno;
        }

        public bool _Comprobaciones_Antes_Delete_Documento(ref bool tlDesmarcarDocEjercicioAnterior, bool tlPreguntaBorrar = true)
        {
            // A read-only document returns false and sets the error message. Otherwise, when asked
            // to, EsDocumentoEjercicioAnterior may clear the result through the reference. The out
            // flag is copied from _lDesmarcarDocEjercicioAnterior in every case.
            bool llRetorno = true;
            if (!this._Validar_Solo_Lectura()) //si es sólo lectura salimos
            {
                if (tlPreguntaBorrar) //para cuando se aborta un doc nuevo no hay que preguntar si se borra
                {
                    this.EsDocumentoEjercicioAnterior(ref llRetorno);
                }
            }
            else
            {
                llRetorno = false;
                _Mensaje_Error = "El documento es de sólo lectura, no se puede borrar.";
            }

            tlDesmarcarDocEjercicioAnterior = _lDesmarcarDocEjercicioAnterior;

            return llRetorno;
        }

        public override bool _Delete()
        {
            // The number is captured first so base._Delete receives the key as it stands before
            // any of the steps below.
            string numero = _Numero;
            /* actualizo stocks */
            this._nUnidades._NewVal = null;
            this._nPeso._NewVal = 0;
            this._Update_Stock();
            this.__Delete_Extendido();

            this.ActualizarUltimoCoste(true);

            //No borramos los partes
            List<IManteTRel> loParteCostes = new List<IManteTRel>();
            foreach (IManteTRel oManteTRel in this._ListewManteTRel)
            {
                loParteCostes.Add(oManteTRel);
            }
            foreach (var oManteTRel in loParteCostes)
            {
                if (oManteTRel is CallaBex.S50.Fabricacion.Negocio.Clases.TransformacionPartes)
                {
                    this._ListewManteTRel.Remove(oManteTRel);
                }
            }

            this.DesmarcarDocEjercicioAnterior();

            base._Delete(numero);

            //Volvemos a meter los partes
            foreach (var oManteTRel in loParteCostes)
            {
                if (oManteTRel is CallaBex.S50.Fabricacion.Negocio.Clases.TransformacionPartes)
                {
                    this._ListewManteTRel.Add(oManteTRel);
                }
            }

            return true;
        }

        public override void _Load()
        {
            // Setting old and new to the same stored value means a later _Update_Stock only sees
            // differences from edits made after loading.
            base._Load();
            _cArticulo._NewVal = _cArticulo._OldVal = _Articulo;
            _dFecha._NewVal = _dFecha._OldVal = _Fecha;
            _cAlmacen._NewVal = _cAlmacen._OldVal = _Almacen;
            _nUnidades._NewVal = _nUnidades._OldVal = _Unidades;
            _nPeso._NewVal = _nPeso._OldVal = _Peso;
            _cTalla._NewVal = _cTalla._OldVal = _Talla;
            _cColor._NewVal = _cColor._OldVal = _Color;
            this._UpdateEwCampos();
            this._CalcularTotales();
        }

        protected override void _DescargarDatos()
        {
            // The cached print object is dropped, so the next _DocPrint access builds a fresh one
            // for whatever data is loaded next.
            base._DescargarDatos();
            this._oDocPrint = null;
        }

        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            this._Asi = string.Empty;
        }

        public override bool _Save()
        {
            // A new document that has a number but no warehouse gets the fabrication warehouse,
            // and it takes the default structural percentage, whose setter recalculates the totals
            // again. Stock is updated before base._Save, regardless of whether that save then
            // succeeds.
            this._CalcularTotales();
            if (this._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (!string.IsNullOrWhiteSpace(this._Numero) && string.IsNullOrWhiteSpace(this._Almacen))
                    this._Almacen = this._lcAlmacenFabricacion;

                this._Porcentaje_Coste_Estructural = this._nPorcentajeEstructural;
            }
            this._Update_Stock();
            return base._Save();
        }

        /// <summary>
        /// The document counts as read-only if either the base class or the local flag says so.
        /// </summary>
        public override bool _Solo_Lectura { get { return base._Solo_Lectura || this._ReadOnly; } }

        public override bool _Abandonar_Documento()
        {
            bool llRetorno = true;

            // In editing, new or showing states, a header without an article is deleted rather
            // than kept, and the result of that delete is not checked. Otherwise the header must
            // pass _Es_Valido before it can be left.
            if (this._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || this._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo || this._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                if (string.IsNullOrWhiteSpace(_Articulo))
                {
                    _Delete();
                }
                else
                {
                    llRetorno = this._Es_Valido();
                }
            }

            if (llRetorno)
            {
                // On success, the document is saved and unlocked only when _EnUso is false and it
                // has a key. It is then released from the in-use marker, its code is emptied, and
                // it returns to waiting for a code.
                if (!this._EnUso && !string.IsNullOrWhiteSpace(this._Obtener_Clave_Documento()))
                {
                    this._Save();
                    this._Bloquear_Documento(false);
                }

                this._loEnUso._DescargarDatos();
                this._loEnUso._RefreshSello();
                this._Codigo = Vaciar_Codigo();
                this._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
            }
            return llRetorno;
        }

        public override bool _Es_Valido()
        {
            // A document without a number has nothing to check yet and counts as valid.
            if (string.IsNullOrWhiteSpace(_Numero))
                return true;

            // Years before 1950 are treated as a missing date, which catches default values such
            // as DateTime.MinValue, whose year is 1.
            if (_Fecha.Year < 1950)
            {
                _Mensaje_Error = "Debe introducir una fecha en la cabecera.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Almacen))
            {
                _Mensaje_Error = "Debe introducir el almacén en la cabecera.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Articulo))
            {
                _Mensaje_Error = "Debe introducir el artículo en la cabecera.";
                return false;
            }

            // An operator is required only when _llOperario is set and the document is editable.
            if (this._llOperario && string.IsNullOrWhiteSpace(this._Operario) && !_Solo_Lectura)
            {
                this._Mensaje_Error = "No se ha entrado el operario.";
                return false;
            }

            // Lines without an article are skipped, so blank lines never block validation. Lines
            // with an article need both a warehouse and a name.
            foreach (AlbaranTransformacionDetalle.Linia loLinea in this.detalleDocumento)
            {
                if (string.IsNullOrWhiteSpace(loLinea._Almacen) && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                {
                    _Mensaje_Error = "No puede haber líneas del albarán sin almacén.";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(loLinea._Nombre) && !string.IsNullOrWhiteSpace(loLinea._Articulo))
                {
                    _Mensaje_Error = "No puede haber líneas del albarán sin definición.";
                    return false;
                }
            }
            return true;
        }

        public override string _Nombre
        {
            // The getter always builds the name from the trimmed number, for example AlbProd_42,
            // so a value stored through the setter is never returned here.
            get { return "AlbProd_" + _Numero.Trim(); }
            set { base._Nombre = value; }
        }
        public override interficies.IDocPrint _DocPrint
        {
            get
            {
                // The print object is created on first use and kept until _DescargarDatos clears
                // it; assignments are ignored.
                if (_oDocPrint == null) { _oDocPrint = new DocPrintFabricacion(this); }
                return _oDocPrint;
            }
            set { }
        }
    }
}
