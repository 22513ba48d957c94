/*
 * Works out the state of one sales order line (`_oLinia`, inside `_oDocumento`) against free stock
 * and linked purchase orders, and can create or extend purchase orders in the C_PEDICO/D_PEDICO
 * tables. `_Estado_Del_Pedido` is the entry point: the `_Documento` and `_Linia` properties must
 * be set before it is called. When stock is short, it splits the line into a reserved part and a
 * remainder. The remainder is then either marked PPROVEEDOR or, when `tbGeneraCompra` is true,
 * passed to `Generar_Pedido_Compra`. That method picks a supplier, tries to add the units to an
 * open purchase line, and otherwise finds or creates a header and writes a new line. The fields
 * `_cProveedor`, `_Error_Numero` and `_Error_Mensaje` carry state between these methods, and
 * `_HiHaError` turns a nonzero error code into a warning box.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.global;
using brinoria.netvfp;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls {
    /// <summary>
    /// Besides the designer buttons, the control holds the parameters read in the constructor, the
    /// current document and line, and the supplier and error state shared by the purchase-order
    /// methods.
    /// </summary>
    public class EstadosPV : UserControl {
        private obveVanPED _oDocumento;
        private obveVanLinPED _oLinia;
        private bool _wl_Cajas;
        private bool _wl_Peso;
        private bool _wl_GenUnic;
        private bool _wl_Divisa;
        private bool _wl_DtoCab;
        private int _Error_Numero;
        /// <summary>
        /// Article of the current line, taken from `_oLinia._oArticulo` in `_Estado_Del_Pedido` and
        /// read by `Generar_Pedido_Compra` for the supplier error message.
        /// </summary>
        private Articulo _oArticulo;
        private brinoria.objetos.ewbutton ewbuttonBorrarEstado;
        private brinoria.objetos.ewbutton ewbuttonCalcularEstado;

        /// <summary>
        /// Public and kept between calls: once it holds a code, `Buscar_Proveedor_Valid` returns
        /// without querying or asking again. `_Estado_Del_Pedido` also overwrites it from the
        /// line's `_Pro_Pe_Com` when the line is linked to a purchase order.
        /// </summary>
        public string _cProveedor = "";
        private bool _wl_Normal = true;
        private string _wc_Moneda = "000";
        private string _wc_Usuario = "";
        /// <summary>
        /// Paired with `_Error_Numero`: `Generar_C_Pedico` and `Generar_D_Pedico` set codes 1 to 7
        /// with a message, and `_HiHaError` shows the message when the code is nonzero.
        /// </summary>
        private string _Error_Mensaje = "";
        /// <summary>
        /// Company filter fragment on `c.empresa`, used in the WHERE clauses of
        /// `Aprofitar_Linia_PediCom` and the non-`_wl_GenUnic` search in `Buscar_Pedicom_Valid`.
        /// </summary>
        private string _cConsolida = "";

        public EstadosPV() {
            InitializeComponent();

            // Outside `_EsEjecutable` the parameters keep their field initialisers (`_wl_Normal`
            // true, `_wc_Moneda` "000", the other flags false), so the designer can build the
            // control without the global settings.
            if ( EW_GLOBAL._EsEjecutable ) {
                // Obtengo de nuevo los parámetros porque en los usuarios de ventas por defecto no
                // tienen los datos correctos en el constructor general de EW_GLOBAL
                _wl_Cajas = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_cajas" ) );
                _wl_Peso = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_peso" ) );
                _wl_Normal = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_normal" ) );
                _wl_GenUnic = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_genunic" ) );
                _wl_Divisa = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_divisa" ) );
                _wc_Moneda = Convert.ToString( EW_GLOBAL._GetVariable( "wc_moneda" ) );
                _wl_DtoCab = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_dtocab" ) );
                _wc_Usuario = Convert.ToString( EW_GLOBAL._GetVariable( "wc_usuario" ) );
            }

            // The filter is built once here, so a later change to `_wl_Normal` does not affect
            // `_cConsolida`.
            if ( _wl_Normal ) {
                _cConsolida = EW_GLOBAL._Consolida( "c.empresa", true, true, "" );
            } else {
                _cConsolida = EW_GLOBAL._Consolida( "c.empresa", false, true, "" );
            }
        }

        public obveVanPED _Documento {
            get { return _oDocumento; }
            set {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// `_Estado_Del_Pedido` replaces this line with the newly created one when it splits a
        /// line, so read it back after the call to get the line whose state was set last.
        /// </summary>
        public obveVanLinPED _Linia {
            get { return _oLinia; }
            set {
                _oLinia = value;
            }
        }

        /// <summary>
        /// Sets `_oLinia._Estado` and, when `tbGeneraCompra` is true, may also write purchase
        /// orders. Lines with no article or with a stock article are cleared and left alone. Lines
        /// with no state or in PPROVEEDOR are checked against free stock; lines linked to a
        /// purchase order are checked against that order.
        /// </summary>
        public void _Estado_Del_Pedido( bool tbGeneraCompra ) {
            if ( _oDocumento == null )
                return;

            if ( string.IsNullOrWhiteSpace( _oLinia._Articulo ) ) {
                _oLinia._Estado = "";
                return;
            }

            _oArticulo = _oLinia._oArticulo;
            // Si el artículo es de stock, no se trata
            if ( Convert.ToBoolean( _oArticulo._Campo( "stock" ) ) ) {
                _oLinia._Estado = "";
                return;
            }

            // The header delivery date without its time part; it becomes the limit date for
            // reusing purchase orders and the ENTREGA written to new ones.
            DateTime ldEntrega = Convert.ToDateTime( _oDocumento._Cabecera._Entrega ).Date;

            decimal lnClculUnidades = _oLinia._Unidades;
            decimal lnCalculCajas = _oLinia._Cajas;
            decimal lnCalculPeso = _oLinia._Peso;
            decimal lnCajasServidas = default( decimal );
            decimal lnPesosServidas = default( decimal );

            decimal lnTotalUnidades, lnDisponibleStock;
            // When generating purchases, free stock counts as zero, so the full line quantity goes
            // to the purchase. Otherwise free stock is existences minus units on sales orders: for
            // example, 7 existences and 3 on sales orders give 4.
            if ( tbGeneraCompra ) {
                lnTotalUnidades = 0;
                lnDisponibleStock = 0;
            } else {
                decimal lnTotalExist = _oArticulo._Stock._Total_Existencias;
                lnDisponibleStock = _oArticulo._Stock._Total_Pedidos_Venta;
                lnTotalUnidades = lnTotalExist - lnDisponibleStock;
            }

            if ( string.IsNullOrWhiteSpace( _oLinia._Estado ) || _oLinia._Estado.ToUpper().Trim() == _Estados.PPROVEEDOR.ToString() ) {   // El artículo no tienen estado o está en estado pdte. de pedido al proveedor

                // The branch is taken when free stock cannot cover the line, or when a negative
                // quantity is being turned into a purchase. For example, 4 free against a line of
                // 10 units enters it.
                if ( lnTotalUnidades < lnClculUnidades || ( lnClculUnidades < 0 && tbGeneraCompra ) ) {       // Si el Stock es el 0 o el 'sancho' de stock inferior, se debe reservar lo posible

                    // A split only happens when some stock is free; with 0 or less, the whole line
                    // quantity goes on to the purchase or to PPROVEEDOR.
                    if ( lnTotalUnidades > 0 ) {
                        // With 10 units and 4 free, the original line keeps 4 as RESERVADO and the
                        // new line gets the remaining 6.
                        lnClculUnidades = lnClculUnidades - lnTotalUnidades;
                        obveVanLinPED loLinNew = new obveVanLinPED();
                        _oLinia._Clonar( loLinNew );
                        _oLinia._Unidades = lnTotalUnidades;
                        _oLinia._Estado = _Estados.RESERVADO.ToString();
                        loLinNew._Unidades = lnClculUnidades;

                        // Si es salto de número de línea se debe guardar el valor de la cantidad unicamente
                        if ( _oLinia._Doc != 0 ) {
                            _oLinia._Doc_Unid = lnTotalUnidades;
                            loLinNew._Doc_Unid = lnClculUnidades;
                        }

                        // Boxes are split only when the box parameter is on, the line has boxes
                        // and the article gives units per box. With 4 reserved units and 3 per
                        // box, Math.Floor gives 1 box served; a line with 4 boxes leaves 3 on the
                        // new line.
                        if ( _wl_Cajas && lnCalculCajas != 0 ) {
                            decimal lnUnidCajas = Convert.ToDecimal( _oArticulo._Campo( "UNICAJA" ) );
                            if ( lnUnidCajas != 0 ) {
                                // Redondear por debajo
                                lnCajasServidas = Math.Floor( lnTotalUnidades / lnUnidCajas );

                                lnCalculCajas = lnCalculCajas - lnCajasServidas;
                                _oLinia._Cajas = lnCajasServidas;
                                loLinNew._Cajas = lnCalculCajas;
                            }
                        }
                        // The weight is split the same way, from the article weight per unit: 4
                        // reserved units at 0.5 give 2 served, and a line weight of 5 leaves 3 on
                        // the new line. A blank PESO field counts as 0 and skips the split.
                        if ( _wl_Peso && lnCalculPeso != 0 ) {
                            string lcPeso = _oArticulo._Campo( "PESO" ).ToString();
                            decimal lnPeso = string.IsNullOrWhiteSpace( lcPeso ) ? 0 : Convert.ToDecimal( lcPeso );
                            if ( lnPeso != 0 ) {
                                // Peso de las unidades reservadas
                                lnPesosServidas = lnTotalUnidades * lnPeso;

                                lnCalculPeso = lnCalculPeso - lnPesosServidas;
                                _oLinia._Peso = lnPesosServidas;
                                loLinNew._Peso = lnCalculPeso;
                            }
                        }

                        // The reserved part is saved before the new line is added. The new line
                        // then becomes `_oLinia`, so the purchase or PPROVEEDOR state set below
                        // applies only to the remainder.
                        _oLinia._Save();

                        _oDocumento._AddLinea( loLinNew, -1 );
                        _oLinia = loLinNew;
                    }

                    // `lnClculUnidades` is the remainder after a split, or the full line quantity
                    // when no stock was free.
                    if ( tbGeneraCompra ) {
                        Generar_Pedido_Compra( lnClculUnidades, ldEntrega );
                    } else {
                        _oLinia._Estado = _Estados.PPROVEEDOR.ToString();
                    }
                    return;

                } else if ( _oLinia._Unidades != 0 ) {    // Sino se queda a reservado
                    _oLinia._Estado = _Estados.RESERVADO.ToString();
                    return;
                } else {
                    _oLinia._Estado = "";
                    return;
                }
            }

            //////////////////////////////////////////////////////////////////
            // Si el pv esta pdte de compra
            // Recuperar los datos
            bool llImpreso = false;
            bool llTraspasado = false;
            String lcDivPC = _wc_Moneda;
            decimal lnUnidadesPC = default( decimal );
            decimal lnCostePC = default( decimal );
            decimal lnDtoCab = default( decimal );
            string lcNumeroPC = "";
            // Only PCOMPRA lines, and RESERVADO lines that still name a supplier, read their
            // purchase order. Otherwise the defaults remain: not printed, not transferred, 0 units
            // and 0 cost.
            if ( _oLinia._Estado == _Estados.PCOMPRA.ToString() || ( _oLinia._Estado == _Estados.RESERVADO.ToString() && !string.IsNullOrWhiteSpace( _oLinia._Pro_Pe_Com ) ) ) {
                _cProveedor = _oLinia._Pro_Pe_Com;
                lcNumeroPC = _oLinia._Ped_Compra;

                string lcAsiPed = "";
                DataTable ldtTable = new DataTable();
                // Reads the purchase order header for the line's order number in the document's
                // company.
                if ( DB.SQLExec( " Select *" +
                    " From " + DB.SQLDatabase( "C_PEDICO" ) +
                    " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                    " And NUMERO = " + DB.SQLString( lcNumeroPC ), ref ldtTable, 0 ) ) {
                    if ( ldtTable.Rows.Count > 0 ) {
                        lcDivPC = ldtTable.Rows[0].Field<string>( "divisa" );
                        string lcAlmacen = ldtTable.Rows[0].Field<string>( "almacen" );
                        llTraspasado = ldtTable.Rows[0].Field<bool>( "traspasado" );
                        llImpreso = ldtTable.Rows[0].Field<bool>( "impreso" );

                        DataTable ldtTable2 = new DataTable();
                        // `lcAsiPed` is empty at this point, so only purchase lines whose ASI_PED
                        // is empty match; the first one gives the units and cost.
                        if ( DB.SQLExec( " Select *" +
                                            " From " + DB.SQLDatabase( "D_PEDICO" ) +
                                            " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                                            " And NUMERO = " + DB.SQLString( lcNumeroPC ) +
                                            " And ASI_PED = " + DB.SQLString( lcAsiPed ), ref ldtTable2, 0 ) ) {
                            if ( ldtTable2.Rows.Count > 0 ) {
                                lnUnidadesPC = ldtTable2.Rows[0].Field<decimal>( "unidades" );
                                lnCostePC = ldtTable2.Rows[0].Field<decimal>( "coste" );
                            }
                        }
                    }
                }
            }

            // Unless the purchase order is both printed and transferred while a purchase is being
            // generated, the line is handled here and the method returns.
            if ( !llImpreso || !llTraspasado || !tbGeneraCompra ) {
                if ( _oLinia._Estado == _Estados.RESERVADO.ToString() ) {
                    // A RESERVADO line linked to a purchase with negative units is split. Its own
                    // units are reduced by those units, and a clone with negated units is added;
                    // for example, a clone with 5 units gets -5.
                    if ( lnUnidadesPC < 0 ) {
                        if ( !string.IsNullOrWhiteSpace( _oLinia._Pro_Pe_Com ) ) {
                            obveVanLinPED loLineaNew = new obveVanLinPED();
                            // El primer registro serán las unidades en negativo del pedido de compra en estado RESERVADO
                            _oLinia._Clonar( loLineaNew );
                            _oLinia._Unidades = _oLinia._Unidades + lnUnidadesPC;

                            // Si es salto de número de línea se debe guardar el valor de la cantidad unicamente
                            if ( _oLinia._Doc != 0 ) {
                                _oLinia._Doc_Unid = _oLinia._Unidades;
                            }

                            loLineaNew._Unidades = loLineaNew._Unidades * -1;

                            // Si es salto de número de línea se debe guardar el valor de la cantidad unicamente
                            if ( loLineaNew._Doc != 0 ) {
                                loLineaNew._Doc_Unid = loLineaNew._Unidades;
                            }

                            _oDocumento._AddLinea( loLineaNew, -1 );

                            // When generating, the negated clone becomes the current line and is
                            // sent to a new purchase; otherwise the clone is left as PPROVEEDOR.
                            if ( tbGeneraCompra ) {
                                _oLinia = loLineaNew;
                                Generar_Pedido_Compra( lnClculUnidades, ldEntrega );
                            } else {
                                loLineaNew._Estado = _Estados.PPROVEEDOR.ToString();
                            }
                            return;
                        } else {
                            _oLinia._Estado = _Estados.PPROVEEDOR.ToString();
                            return;
                        }
                    }
                } else if ( tbGeneraCompra ) {
                    // Cuando se trata desde el botón no se debe reexpresar el pedido de compra,
                    // solo se debe actualizar el pedido de compra existente.
                    if ( ( lnCostePC == lnDtoCab ) || lnUnidadesPC < 0 || !string.IsNullOrWhiteSpace( _oLinia._Pro_Pe_Com ) ) {
                        Generar_D_Pedico( lcNumeroPC, lnClculUnidades, ldEntrega );
                    } else {
                        Generar_Pedido_Compra( lnClculUnidades, ldEntrega );
                    }
                }

                return;

            } else if ( lnUnidadesPC < 0 ) {    // Un abono de pedido de compra que estuviese impreso o traspasado
                // Answering No leaves the line and the purchase orders untouched.
                if ( _oDocumento._MessageBox( "¿ Desea generar un abono del pedido de compra asociado en esta línea ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes ) == DialogResult.No )
                    return;
                string lcNumeroPedCI2 = Generar_C_Pedico( ldEntrega );
                if ( !string.IsNullOrWhiteSpace( lcNumeroPedCI2 ) ) {
                    Generar_D_Pedico( lcNumeroPedCI2, lnUnidadesPC, ldEntrega );
                }
            } else if ( _oLinia._Estado == _Estados.PCOMPRA.ToString() ) {
                //////////////////////////////////////////////////////////////////
                // Mirando si el pedido tiene spliteado de cliente o no
                string lcEstadoSQL = " Select *" +
                                        " From " + DB.SQLDatabase( "D_PEDICO" ) +
                                        " Where " + EW_GLOBAL._Consolida( "EMPRESA", false, false, "" ) +
                                        " And NUMERO = " + DB.SQLString( lcNumeroPC ) +
                                        " And UNIDADES >= " + DB.SQLString( lnUnidadesPC ) +
                                        " And CLIENTE = ''" +
                                        " And ARTICULO = " + DB.SQLString( _oLinia._Articulo );

                DataTable ldtTable = new DataTable();
                DB.SQLExec( lcEstadoSQL, ref ldtTable, 0 );
            }
        }

        /// <summary>
        /// Picks a supplier, then tries to add the units to an open purchase line. If that fails,
        /// it reuses or creates a purchase header and writes a new line. The returned value is set
        /// only when `Generar_D_Pedico` writes that new line.
        /// </summary>
        bool Generar_Pedido_Compra( decimal tnUnidadesPV, DateTime tdEntrega ) {
            bool llOk = false;
            string lcNumeroPedCI = "";
            Buscar_Proveedor_Valid();
            // An empty supplier covers both cases: the article has no supplier reference, or the
            // user cancelled the selection dialog.
            if ( string.IsNullOrWhiteSpace( _cProveedor ) ) {
                _oDocumento._MessageBox( "No hay ninguna referencia de proveedor para el artículo " + _oArticulo._Codigo.Trim() + "." +
                            Environment.NewLine + "No se puede realizar el pedido de compra.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult.OK );
                return false;
            }

            // `Aprofitar_Linia_PediCom` returns true after enlarging an existing line, and then no
            // header or new line is created.
            if ( Aprofitar_Linia_PediCom( ref tnUnidadesPV, tdEntrega ) == false ) {
                //Miro si en el proveedor hay algún pedido de compra valido para hacer split del pedido
                lcNumeroPedCI = Buscar_Pedicom_Valid( tdEntrega );      // Si hay número de pedido generará split en el pedido de compra

                if ( string.IsNullOrWhiteSpace( lcNumeroPedCI ) )
                    lcNumeroPedCI = Generar_C_Pedico( tdEntrega );          // Sino generamos un nuevo pedido de compra

                // A failure in `Generar_C_Pedico` leaves an empty number and an error code;
                // `_HiHaError` shows it and the method stops.
                if ( _HiHaError() ) return false;

                if ( !string.IsNullOrWhiteSpace( lcNumeroPedCI ) ) {
                    // Añadimos una línea al pedido de compra que ya existe o la creada
                    llOk = Generar_D_Pedico( lcNumeroPedCI, tnUnidadesPV, tdEntrega );
                }
                if ( _HiHaError() ) return false;
            }

            return llOk;
        }

        /// <summary>
        /// Fills `_cProveedor` from the article's supplier references in REFERPRO, with the default
        /// ones first. A single candidate is taken directly; several open a selection dialog; no
        /// rows leave the field empty.
        /// </summary>
        void Buscar_Proveedor_Valid() {
            if ( !string.IsNullOrWhiteSpace( _cProveedor ) )
                return;

            DataTable ldtTable = new DataTable();
            if ( DB.SQLExec( " Select Distinct R.PROVEEDOR,P.NOMBRE, R.PREDET" +
                                " From " + DB.SQLDatabase( "REFERPRO" ) + " R " +
                                " Inner Join " + DB.SQLDatabase( "PROVEED" ) + " P On R.PROVEEDOR=P.CODIGO " +
                                " Where R.ARTICULO = " + DB.SQLString( _oLinia._Articulo ) +
                                " Order By R.PREDET DESC,R.PROVEEDOR", ref ldtTable
                ) ) {
                if ( ldtTable.Rows.Count > 0 ) {
                    if ( ldtTable.Rows.Count == 1 ) {
                        _cProveedor = ldtTable.Rows[0].Field<string>( "proveedor" );
                    } else {
                        brinoria.formul.Forms.Seleccionar loForm = new brinoria.formul.Forms.Seleccionar {
                            Size = new System.Drawing.Size( 800, 600 ),
                            _Titulo = "Seleccione un proveedor para generar el pedido del artículo: " + _oLinia._Articulo,
                            _DataTable = ldtTable
                        };
                        // `_cProveedor` changes only when the dialog ends with OK; any other
                        // result leaves it empty.
                        loForm.ShowDialog();
                        if ( loForm.DialogResult == DialogResult.OK ) {
                            _cProveedor = loForm._DataRowSelect.Field<string>( "proveedor" );
                        }
                        loForm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Looks for an open purchase line of the same supplier that can absorb the units, and adds
        /// them to it. Matching lines have the same article, size and colour, no client, positive
        /// units, and a delivery on or before `tdEntrega`. On printed orders, the pending units
        /// must cover the request; on unprinted ones, any pending units are enough.
        /// </summary>
        bool Aprofitar_Linia_PediCom( ref decimal tnUnidades, DateTime tdEntrega ) {
            bool llOk = false;

            string lcEntrega = DB.SQLString( tdEntrega );
            DataTable ldtTable = new DataTable();
            if ( DB.SQLExec( " Select C.EMPRESA,C.NUMERO,C.FECHA,C.ENTREGA,C.DIVISA As MONEDA,C.ALMACEN,D.UNIDADES,D.SERVIDAS,D.COSTE,D.LINIA,D.ASI_PED,.F. AS SEL" +
                                " From " + DB.SQLDatabase( "C_PEDICO" ) + " C" +
                                " Left Join " + DB.SQLDatabase( "D_PEDICO" ) + " D On C.EMPRESA+C.NUMERO=D.EMPRESA+D.NUMERO" +
                                " Where " + _cConsolida + " And C.ENTREGA <= " + lcEntrega +
                                " And C.PROVEEDOR = " + DB.SQLString( _cProveedor ) +
                                " And C.CANCELADO = " + DB.SQLFalse() +
                                " And C.TRASPASADO = " + DB.SQLFalse() +
                                " And Iif(C.IMPRESO,IIF(D.UNIDADES-D.SERVIDAS >= " + DB.SQLString( tnUnidades ) + ",.T.,.F.),IIF(D.UNIDADES!=D.SERVIDAS,.T.,.F.))=.T." +
                                " And D.CLIENTE = ''" +
                                " And D.ARTICULO  = " + DB.SQLString( _oLinia._Articulo ) +
                                " And D.TALLA  = " + DB.SQLString( _oLinia._Talla ) +
                                " And D.COLOR  = " + DB.SQLString( _oLinia._Color ) +
                                " And UNIDADES > 0" +
                                " Order By C.IMPRESO,C.FECHA,C.ENTREGA", ref ldtTable
                ) ) {
                // The first row in IMPRESO, FECHA, ENTREGA order is chosen. Its UNIDADES grows by
                // the requested units: a line of 20 with a request of 6 becomes 26.
                if ( ldtTable.Rows.Count > 0 ) {

                    if ( DB.SQLExec( " Update " + DB.SQLDatabase( "D_PEDICO" ) + " Set UNIDADES = " + DB.SQLString( ldtTable.Rows[0].Field<decimal>( "unidades" ) + tnUnidades ) +
                                        " Where EMPRESA = " + DB.SQLString( ldtTable.Rows[0].Field<string>( "empresa" ) ) +
                                        " And NUMERO = " + DB.SQLString( ldtTable.Rows[0].Field<string>( "numero" ) ) +
                                        " And LINIA = " + DB.SQLString( ldtTable.Rows[0].Field<int>( "linia" ) ), ref ldtTable ) ) {
                        //El pedido de compra 
                        Recalcular_Pedicom( ldtTable.Rows[0].Field<string>( "numero" ), ldtTable.Rows[0].Field<int>( "linia" ) );

                        //Actualizamos la linea del PV con los datos del pedido de compra
                        _oLinia._Ped_Compra = ldtTable.Rows[0].Field<string>( "numero" );
                        _oLinia._Pro_Pe_Com = _cProveedor;
                        _oLinia._Estado = _Estados.PCOMPRA.ToString();
                        llOk = true;
                    }
                }
            }
            return llOk;
        }

        /// <summary>
        /// Returns the number of an open, unprinted, uncancelled, untransferred purchase order of
        /// `_cProveedor`, or an empty string when none is found.
        /// </summary>
        string Buscar_Pedicom_Valid( DateTime tdEntrega ) {
            string lcNumeroPedCI = "";
            string lcBuscar = "";

            string ldEntrega = DB.SQLString( tdEntrega );
            DataTable ldtTable = new DataTable();
            // With `_wl_GenUnic`, only purchase orders already linked from this same document's
            // PCOMPRA lines qualify, earliest first. Otherwise any such order of the supplier
            // within the company filter with delivery on or before `tdEntrega` qualifies, earliest
            // FECHA first.
            if ( _wl_GenUnic ) {
                lcBuscar = " Select C.DIVISA, DC.EMPRESA, DC.NUMERO" +
                            " From " + DB.SQLDatabase( "D_PEDIVE" ) + " D " +
                            " Left Join " + DB.SQLDatabase( "C_PEDIVE" ) + " C On d.empresa+d.numero+d.letra=c.empresa+c.numero+c.letra" +
                            " Left Join " + DB.SQLDatabase( "D_PEDICO" ) + " DC On dc.empresa+dc.numero=d.empresa+d.Ped_compra" +
                            " Left Join " + DB.SQLDatabase( "C_PEDICO" ) + " CC On cc.empresa+cc.numero=dc.empresa+dc.numero" +
                            " Where D.EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                            " And D.NUMERO = " + DB.SQLString( _oDocumento._Numero ) +
                            " And D.LETRA = " + DB.SQLString( _oDocumento._Letra ) +
                            " And DC.EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                            " And D.PED_VENTA = " + DB.SQLString( _oDocumento._Numero ) +
                            " And D.PED_LETRA = " + DB.SQLString( _oDocumento._Letra ) +
                            " And DC.PROVEEDOR = " + DB.SQLString( _cProveedor ) +
                            " And D.ESTADO = " + DB.SQLString( _Estados.PCOMPRA.ToString() ) +
                            " And CC.CANCELADO = " + DB.SQLFalse() +
                            " And CC.TRASPASADO = " + DB.SQLFalse() + "And CC.IMPRESO = " + DB.SQLFalse() +
                            " Order By CC.FECHA,CC.NUMERO ";
            } else {
                lcBuscar = " Select C.NUMERO, C.DIVISA, C.ALMACEN" +
                            " From " + DB.SQLDatabase( "C_PEDICO" ) + " C" +
                            " Where " + _cConsolida + " And C.ENTREGA <= " + ldEntrega +
                            " And C.PROVEEDOR = " + DB.SQLString( _cProveedor ) +
                            " And C.CANCELADO = " + DB.SQLFalse() +
                            " And C.TRASPASADO = " + DB.SQLFalse() +
                            " And C.IMPRESO = " + DB.SQLFalse() +
                            " Order By FECHA";
            }
            if ( DB.SQLExec( lcBuscar, ref ldtTable ) ) {
                if ( ldtTable.Rows.Count > 0 ) {
                    lcNumeroPedCI = ldtTable.Rows[0].Field<string>( "NUMERO" );
                }
            }
            return lcNumeroPedCI;
        }

        /// <summary>
        /// Creates a purchase order header for `_cProveedor` and returns its number, or an empty
        /// string after setting `_Error_Numero` and `_Error_Mensaje`. It reads the supplier record,
        /// checks the supplier's lead time, chooses the currency, reserves a number, and fills the
        /// header from the supplier and the sales document.
        /// </summary>
        string Generar_C_Pedico( DateTime tdEntrega ) {
            string lcNumeroPedCI = "";

            DataTable ldtTable = new DataTable();
            if ( !DB.SQLExec( " Select dias_ent, idioma, pronto, fpag, descu1, descu2" +
                                " From " + DB.SQLDatabase( "PROVEED" ) +
                                " Where CODIGO=" + DB.SQLString( _cProveedor ), ref ldtTable ) ) {
                _Error_Numero = 1;
                _Error_Mensaje = "Se ha producido un error en la ejecución de la consulta de datos de proveedor.";
                return "";
            }

            if ( ldtTable.Rows.Count == 0 ) {
                _Error_Numero = 2;
                _Error_Mensaje = "No se ha encontrado la ficha correspondiente al proveedor " + _cProveedor + ".";
                return "";
            }

            DataRow ldrRow = ldtTable.Rows[0];
            // The supplier's lead time in days sets the earliest possible delivery. With
            // `dias_ent` 5, `tdEntrega` must be at least today plus 5 days, or error 3 is raised.
            int lnDiferencia = ldrRow.Field<int>( "dias_ent" );
            DateTime ldFecha1;
            DateTime ldFecha2 = DateTime.Now.Date;
            ldFecha1 = ldFecha2.AddDays( lnDiferencia );
            if ( tdEntrega < ldFecha1 ) {
                _Error_Numero = 3;
                _Error_Mensaje = "La fecha de preparación (" + tdEntrega.ToString() + ") es inferior a la fecha de entrega prevista del proveedor (" + ldFecha1.ToString() + ")" +
                    Environment.NewLine + "Modifique la fecha de entrega del pedido de venta para verificar el plazo de entrega del proveedor.";
                return "";
            }

            //////////////////////////////////////////////////////////////////
            // Buscando la divisa del proveedor
            string lcDivisa = ldrRow.Field<string>( "idioma" );
            decimal lnFactor = 1;
            // With a blank supplier `idioma` or the currency parameter off, the header uses the
            // local currency and factor 1. A different currency takes its last quotation as the
            // factor.
            if ( string.IsNullOrWhiteSpace( lcDivisa ) || !_wl_Divisa ) {
                lcDivisa = _wc_Moneda;
            } else {
                if ( lcDivisa != _wc_Moneda ) {
                    lnFactor = Divisa._Ultima_Cotizacion( lcDivisa );
                }
            }

            // Continúa el proceso hasta a que se genere un pedido de compra
            bool llGenerado = false;
            int lnBucle = 0;
            string lcNumero = "";
            // Each attempt gets a new number from SUMANUMERO for the company and inserts a header
            // with just EMPRESA and NUMERO. A failed insert retries with a fresh number, up to 10
            // attempts, and then an empty string is returned without an error code.
            while ( !llGenerado ) {
                if ( lnBucle == 10 ) {
                    break;
                }

                object[] laDatos = new object[2] { _oDocumento._Empresa, "PEDICOM" };
                lcNumero = NETVFP._Ejecutar_Funcion_VFP( "SUMANUMERO", laDatos );

                // Se genera la cabecera del pedido de compra
                llGenerado = DB.SQLExec( " Insert Into " + DB.SQLDatabase( "C_PEDICO" ) +
                    " (EMPRESA,NUMERO)" +
                    " Values" +
                    " (" + DB.SQLString( _oDocumento._Empresa ) + "," + DB.SQLString( lcNumero, 10, ' ', true ) + ")" );
                lnBucle++;
            }
            if ( !llGenerado ) {
                return "";
            }

            // Se genera o modifica la cabecera del pedido de compra
            llGenerado = DB.SQLExec( " Update " + DB.SQLDatabase( "C_PEDICO" ) +
                " Set " +
                " FECHA = " + DB.SQLString( DateTime.Now.Date ) +
                ", PROVEEDOR = " + DB.SQLString( _cProveedor ) +
                ", ENTREGA = " + DB.SQLString( tdEntrega ) +
                ", NOTA = ''" +
                ", PRONTO = " + DB.SQLString( ldrRow.Field<decimal>( "pronto" ) ) +
                ", CODOPER = " + DB.SQLString( _oDocumento._Cabecera._Operario ) +
                ", FPAG = " + DB.SQLString( ldrRow.Field<string>( "fpag" ) ) +
                ", OPERARIO = " + DB.SQLString( _oDocumento._Cabecera._oOperario._Campo( "nombre" ) ) +
                ", ALMACEN = " + DB.SQLString( _oDocumento._Cabecera._Almacen ) +
                ", DIVISA = " + DB.SQLString( lcDivisa ) +
                ", CAMBIO = " + DB.SQLString( lnFactor ) +
                ", DTO1 = " + DB.SQLString( ldrRow.Field<decimal>( "descu1" ) ) +
                ", DTO2 = " + DB.SQLString( ldrRow.Field<decimal>( "descu2" ) ) +
                " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                " And NUMERO = " + DB.SQLString( lcNumero, 10, ' ', true ) );
            if ( !llGenerado ) {
                _Error_Numero = 4;
                _Error_Mensaje = "Se ha producido un error en la ejecución de la consulta de actualización de los datos de cabecera de pedido de compra.";
                return "";
            }

            lcNumeroPedCI = lcNumero;
            return lcNumeroPedCI;
        }

        /// <summary>
        /// Writes one purchase line on order `tcNumeroPedCom` for the current sales line. It reads
        /// the header currency, adds a new line number, prices and discounts the line, writes all
        /// its fields, and then calls `Recalcular_Pedicom`. With `tlBorrar` true and 0 units, the
        /// line keeps no link to the client or sales document.
        /// </summary>
        bool Generar_D_Pedico( string tcNumeroPedCom, decimal tnUnidadesPV, DateTime tdEntrega, bool tlBorrar = false ) {
            bool llOk = false;
            int lnLinia = 0;
            string lcAsiPed = "";

            // Se lee la cabecera del pedido de compra
            string lcSQL = " Select *" +
                            " From " + DB.SQLDatabase( "C_PEDICO" ) +
                            " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                            " And NUMERO = " + DB.SQLString( tcNumeroPedCom, 10, ' ', true );
            DataTable ldtTable = new DataTable();
            if ( !DB.SQLExec( lcSQL, ref ldtTable ) || ldtTable == null || ldtTable.Rows.Count == 0 ) {
                _Error_Numero = 5;
                _Error_Mensaje = "No se ha encontrado la cabecera del pedido de compra.";
                return false;
            }

            string lcDivisaPCOpAlb = ldtTable.Rows[0].Field<string>( "divisa" );
            // The price mask comes from the "preuventa" field of the header's currency; it rounds
            // the price or drives the currency conversion below.
            ewMascara loMascara = new ewMascara( new Divisa( lcDivisaPCOpAlb )._Campo( "preuventa" ).ToString() );

            //////////////////////////////////////////////////////////////////
            // Miramos de sumar a la linia ya existente
            string lcPedicoDASIPED = "";
            // `lcPedicoDASIPED` is empty here, so this lookup is skipped and `lnLinia` stays 0,
            // which leads to the insert of a new line.
            if ( !string.IsNullOrWhiteSpace( lcPedicoDASIPED ) ) {
                lnLinia = Convert.ToInt16( DB.SQLValor( "D_PEDICO", "ASI_PED", lcPedicoDASIPED, "LINIA", "GESTION" ) );
            }

            if ( lnLinia == 0 ) {

                lnLinia = Convert.ToInt16( DB.SQLValor( "D_PEDICO", "EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) + " And NUMERO", DB.SQLString( tcNumeroPedCom, 10, ' ', true ), "Max(LINIA)", "GESTION" ) );
                lnLinia++;

                llOk = DB.SQLExec( " Insert Into " + DB.SQLDatabase( "D_PEDICO" ) +
                    " (EMPRESA,NUMERO,LINIA)" +
                    " Values" +
                    " (" + DB.SQLString( _oDocumento._Empresa ) + "," + DB.SQLString( tcNumeroPedCom, 10, ' ', true ) +
                    "," + DB.SQLString( lnLinia ) + ")" );
                // The ASI_PED value for the new line comes from NUMEROASI applied to the trimmed
                // sales document number.
                object[] laDatos = new object[1] { _oDocumento._Numero.Trim() };
                lcAsiPed = NETVFP._Ejecutar_Funcion_VFP( "NUMEROASI", laDatos );
            } else {
                lcAsiPed = lcPedicoDASIPED;
            }

            if ( lnLinia == 0 ) {
                _Error_Numero = 6;
                _Error_Mensaje = "No se ha encontrado la cabecera del pedido de compra.";
                return false;
            }

            Pasar_Ampliacion_D_Pedico();
            decimal lnPrecio = default( decimal );
            decimal lnDto1 = default( decimal );
            decimal lnDto2 = default( decimal );
            decimal lnDto4 = default( decimal );
            decimal lnDto5 = default( decimal );
            decimal lnDto6 = default( decimal );
            decimal lnDto7 = default( decimal );
            NETVFP._Ejecutar_Funcion_VFP( "DONAPREU_COMPRA(cProveidor,cArticulo,Date(),cMoneda,@aResQuery,cTalla,cColor,nUnidades)", null );

            decimal lnPreuForDoc;
            // Vemos si la divisa del documento es diferente a la nuestra para convertir el precio
            if ( lcDivisaPCOpAlb != _wc_Moneda ) {
                lnPreuForDoc = Divisa._Conversion_En_Divisa( lnPrecio, lcDivisaPCOpAlb, _wc_Moneda, loMascara._Mascara_VFP, 0 );
            } else {
                lnPreuForDoc = loMascara.Redondeo( lnPrecio );
            }

            // Cost is the price with each discount applied in turn: a price of 100 with discounts
            // of 10 and 5 gives 100 × 0.9 × 0.95 = 85.5.
            decimal lnCosteCalcPC = lnPrecio * ( 1 - lnDto1 / 100 ) * ( 1 - lnDto2 / 100 ) * ( 1 - lnDto4 / 100 ) * ( 1 - lnDto5 / 100 ) * ( 1 - lnDto6 / 100 ) * ( 1 - lnDto7 / 100 );

            string lcCliente = _oDocumento._Cabecera._Cliente;
            string lcPedVentaNumero = _oDocumento._Numero;
            string lcPedVentaLetra = _oDocumento._Letra;

            // When a line is being removed, the client, sales number, letter and ASI_PED are
            // blanked, so the purchase line no longer points at this sales document.
            if ( tnUnidadesPV == 0 & tlBorrar == true ) {
                //Se esta borrando una línia
                lcCliente = "";
                lcPedVentaNumero = "";
                lcPedVentaLetra = "";
                lcAsiPed = "";
            }

            // Overwrites every line field, including the sales document links and the boxes and
            // weight taken from the sales line, on the row found by company, number and line.
            bool llActualizado = DB.SQLExec( " Update " + DB.SQLDatabase( "D_PEDICO" ) +
                                " Set " +
                                " USUARIO = " + DB.SQLString( _wc_Usuario ) +
                                ", ENTREGA = " + DB.SQLString( tdEntrega ) +
                                ", ARTICULO = " + DB.SQLString( _oLinia._Articulo ) +
                                ", TALLA = " + DB.SQLString( _oLinia._Talla ) +
                                ", COLOR = " + DB.SQLString( _oLinia._Color ) +
                                ", DEFINICION = " + DB.SQLString( _oLinia._oArticulo._Campo( "Nombre" ) ) +
                                ", UNIDADES = " + DB.SQLString( tnUnidadesPV ) +
                                ", DTO1 = " + DB.SQLString( lnDto1 ) +
                                ", DTO2 = " + DB.SQLString( lnDto2 ) +
                                ", DTO4 = " + DB.SQLString( lnDto4 ) +
                                ", DTO5 = " + DB.SQLString( lnDto5 ) +
                                ", DTO6 = " + DB.SQLString( lnDto6 ) +
                                ", DTO7 = " + DB.SQLString( lnDto7 ) +
                                ", TIPO_IVA = " + DB.SQLString( "TIPO_IVA_ALBARAN(cProveidor,cArticulo)" ) +
                                ", TRASPASO = " + DB.SQLString( 0d ) +
                                ", SERVIDAS = " + DB.SQLString( 0d ) +
                                ", CUENTA = " + DB.SQLString( "" ) +
                                ", PROVEEDOR = " + DB.SQLString( _cProveedor ) +
                                ", CAJAS = " + DB.SQLString( _oLinia._Cajas ) +
                                ", CAJASERV = " + DB.SQLString( 0d ) +
                                ", RESERVADAS = " + DB.SQLString( 0d ) +
                                ", PESO = " + DB.SQLString( _oLinia._Peso ) +
                                ", PRECIODIV = " + DB.SQLString( lnPrecio ) +
                                ", PRECIO = " + DB.SQLString( lnPreuForDoc ) +
                                ", COSTE = " + DB.SQLString( lnCosteCalcPC ) +
                                ", CLIENTE = " + DB.SQLString( lcCliente ) +
                                ", PED_VENTA = " + DB.SQLString( lcPedVentaNumero ) +
                                ", PED_LETRA = " + DB.SQLString( lcPedVentaLetra ) +
                                ", ASI_PED = " + DB.SQLString( lcAsiPed ) +
                                " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                                " And NUMERO = " + DB.SQLString( tcNumeroPedCom, 10, ' ', true ) +
                                " And LINIA = " + DB.SQLString( lnLinia )
            );
            if ( !llActualizado ) {
                _Error_Numero = 7;
                _Error_Mensaje = "Se ha producido un error en la consulta de actualización de los datos de la línea del pedido de compra.";
                return false;
            }

            // Y recalculamos el pedido de compra para actualizar la cabecera
            Recalcular_Pedicom( tcNumeroPedCom, lnLinia );
            // The result reflects the INSERT of the key row; a failed UPDATE returns false earlier
            // with error 7.
            return llOk;
        }

        /// <summary>
        /// Reads one purchase line and works out the quantity basis and the unit price from the
        /// article's `tipo_pvp`. It then assigns the `lnImporteHead` and `lnImporteHeadDiv` totals
        /// to the sales document header.
        /// </summary>
        void Recalcular_Pedicom( string tcNumeroPedCom, int tnLinia ) {
            decimal lnImporteHead;
            lnImporteHead = default( decimal );
            decimal lnImporteHeadDiv;
            lnImporteHeadDiv = default( decimal );
            decimal lnUnidadesPrecio;
            lnUnidadesPrecio = default( decimal );

            // These article fields go through Convert.ToInt16, which rounds to a whole number, so
            // a weight of 0.4 becomes 0 and the weight basis is skipped.
            int lnTipoPVP = Convert.ToInt16( _oLinia._oArticulo._Campo( "tipo_pvp" ) );
            int lnUniCaja = Convert.ToInt16( _oLinia._oArticulo._Campo( "unicaja" ) );
            int lnPeso = Convert.ToInt16( _oLinia._oArticulo._Campo( "peso" ) );

            DataTable ldtTable = new DataTable();
            if ( !DB.SQLExec( " Select *" +
                                " From " + DB.SQLDatabase( "D_PEDICO" ) +
                                " Where EMPRESA = " + DB.SQLString( _oDocumento._Empresa ) +
                                " And NUMERO = " + DB.SQLString( tcNumeroPedCom, 10, ' ', true ) +
                                " And LINIA = " + DB.SQLString( tnLinia ), ref ldtTable ) ) {
                return;
            }

            if ( ldtTable.Rows.Count == 0 )
                return;

            //Se debe pasar el precio en unidades y este con los distintos acumulados;
            decimal lnPrecio = ldtTable.Rows[0].Field<decimal>( "precio" );
            decimal lnPrecioDiv = ldtTable.Rows[0].Field<decimal>( "preciodiv" );
            decimal lnDto3ped = ldtTable.Rows[0].Field<decimal>( "dto3_imp" );           // Pedico
            decimal lnDto3pedd = ldtTable.Rows[0].Field<decimal>( "dto3_impdi" );         // PedicoD
            decimal lnCajas = ldtTable.Rows[0].Field<decimal>( "cajas" );
            decimal lnPesoLinea = ldtTable.Rows[0].Field<decimal>( "peso" );

            // `tipo_pvp` 2 prices by boxes. With the weight parameter on and a nonzero article
            // weight, the price is by line weight. If the chosen basis is 0, the line units are
            // used instead.
            if ( lnTipoPVP == 2 ) {
                lnUnidadesPrecio = lnCajas;
            } else if ( _wl_Peso && lnPeso != 0 ) {
                lnUnidadesPrecio = lnPesoLinea;
            }
            if ( lnUnidadesPrecio == 0 ) {
                lnUnidadesPrecio = ldtTable.Rows[0].Field<decimal>( "unidades" );
            }

            //Calculamos el precio si en el artículo esta definido como precio por caja o peso
            if ( lnTipoPVP == 2 && lnCajas == 0 ) {
                lnPrecio = lnPrecio / lnUniCaja;
            } else if ( lnTipoPVP == 4 ) {
                lnPrecio = lnPrecio / 1000;
            }

            _oDocumento._Cabecera._Importe = lnImporteHead;
            _oDocumento._Cabecera._ImpDivisa = lnImporteHeadDiv;
        }

        void Pasar_Ampliacion_D_Pedico() {
        }

        /// <summary>
        /// Shows `_Error_Mensaje` as a warning box and returns true whenever `_Error_Numero` is
        /// nonzero.
        /// </summary>
        bool _HiHaError() {
            bool llResult = _Error_Numero != 0;
            if ( llResult ) {
                _oDocumento._MessageBox( _Error_Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK );
            }
            return llResult;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Only managed resources are released, and only when called from Dispose rather than
            // from a finalizer.
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Places the "Borrar estado" and "Calcular estado" buttons one above the other inside a
        /// 118×58 control; no event handlers are attached here.
        /// </summary>
        private void InitializeComponent() {
            this.ewbuttonBorrarEstado = new brinoria.objetos.ewbutton();
            this.ewbuttonCalcularEstado = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewbuttonBorrarEstado
            // 
            this.ewbuttonBorrarEstado.Location = new System.Drawing.Point( 3, 3 );
            this.ewbuttonBorrarEstado.Name = "ewbuttonBorrarEstado";
            this.ewbuttonBorrarEstado.Size = new System.Drawing.Size( 112, 23 );
            this.ewbuttonBorrarEstado.TabIndex = 0;
            this.ewbuttonBorrarEstado.Text = "Borrar estado";
            this.ewbuttonBorrarEstado.UseVisualStyleBackColor = true;
            // 
            // ewbuttonCalcularEstado
            // 
            this.ewbuttonCalcularEstado.Location = new System.Drawing.Point( 3, 32 );
            this.ewbuttonCalcularEstado.Name = "ewbuttonCalcularEstado";
            this.ewbuttonCalcularEstado.Size = new System.Drawing.Size( 112, 23 );
            this.ewbuttonCalcularEstado.TabIndex = 1;
            this.ewbuttonCalcularEstado.Text = "Calcular estado";
            this.ewbuttonCalcularEstado.UseVisualStyleBackColor = true;
            // 
            // EstadosPV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add( this.ewbuttonCalcularEstado );
            this.Controls.Add( this.ewbuttonBorrarEstado );
            this.Name = "EstadosPV";
            this.Size = new System.Drawing.Size( 118, 58 );
            this.ResumeLayout( false );

        }
    }
}
