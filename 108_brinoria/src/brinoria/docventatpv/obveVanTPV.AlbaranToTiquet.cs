using System;
using System.Data;

using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.serie;
using brinoria.functions;

namespace brinoria.docventatpv
{
  public partial class obveVanTPV : brinoria.docsven.Docsven.obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
  {
    public bool _Albaran_to_Tiquet(bool tlAlbaRegu = false)
    {
      string lc_Empresa;
      string lc_Numero;
      string lc_Letra;
      string lc_Cuenta;
      string lc_Con_Num_Doc;
      string lc_Con_Letra;
      string lc_TPV;
      string lc_Cliente;
      string lc_lc_Any;
      bool result;
      int ln_Asiento;

      result = true;
      ln_Asiento = 0;

      // Keys of the delivery note are captured here because _Delete below clears them, while the
      // later UPDATE statements still need them to find its rows.
      lc_Empresa = _Empresa;
      lc_Numero = _Numero;
      lc_Letra = _Letra;
      lc_lc_Any = _lc_Any;

      // The note's original customer is kept to match the journal lines that are moved to the
      // ticket's customer at the end.
      lc_Cuenta = _Cabecera._Cliente;

      obveVanTPV loDoc = new obveVanTPV(_oForm);
      loDoc._Cabecera._Tipo_Doc = 1; //Ticket
      //Obtencion de numero y serie.
      if (loDoc._New(_Empresa, _Letra) == false)
      {
        _MessageBox("No ha sido posible obtener número.");
        return false;
      }

      // The new ticket's keys are taken from loDoc's _Empresa, _Numero and _Letra, in that order,
      // and are reused for the copy, the UPDATEs and the final load.
      lc_Con_Num_Doc = loDoc._Empresa;
      lc_Con_Letra = loDoc._Numero;
      lc_TPV = loDoc._Letra;

      //Marcamos el albaran como liquidado por completo.
      if (tlAlbaRegu)
      {
        // This runs before the add-on check at the Before stage, so it has already happened if
        // that check cancels.
        CrearAlbaranRegulari(lc_Con_Letra);
      }

      //Trasvase de tienda (final de linea):
      lc_Cliente = EW_GLOBAL._GetVariable("wc_cajatpv").ToString();

      // The copy is taken from the note, with the new ticket's keys and tables, and the link fields
      // of its lines are then handled by the loop below.
      dynamic loDocCopia = new obveVanTPV();
      _Clonar(loDoc, ref loDocCopia);

      // Each line's link fields move to the copy and are cleared on the note, so deleting the note
      // does not act on the links the ticket keeps.
      for (int i = 0; i < this._Lineas.Count; i++)
      {
        //Al copiar los documentos de venta, el campo _Doc se copia con el mismo valor que el documento original,
        //por lo que tenemos que cambiar su valor manualmente antes de empezar a guardar el documento.
        ((obveVanTPV)loDocCopia)._Lineas[i]._Doc = _Lineas[i]._Doc;

        //Despues de hacer la copia, ponemos en cero el campo _Doc para evitar confusiones.
        _Lineas[i]._Doc = 0;

        //Al copiar los documentos de venta, el campo _Doc_Num se copia con el mismo valor que el documento original,
        //por lo que tenemos que cambiar su valor manualmente antes de empezar a guardar el documento.
        ((obveVanTPV)loDocCopia)._Lineas[i]._Doc_Num = _Lineas[i]._Doc_Num;

        //Despues de hacer la copia, ponemos en cero el campo _Doc_Num para evitar confusiones.
        _Lineas[i]._Doc_Num = string.Empty;

        //Al copiar los documentos de venta, el campo _Doc_Lin se copia con el mismo valor que el documento original,
        //por lo que tenemos que cambiar su valor manualmente antes de empezar a guardar el documento.
        ((obveVanTPV)loDocCopia)._Lineas[i]._Doc_Lin = _Lineas[i]._Doc_Lin;

        //Despues de hacer la copia, ponemos en cero el campo _Doc_Lin para evitar confusiones.
        _Lineas[i]._Doc_Lin = 0;

        //Al copiar los documentos de venta, el campo _Doc_Unid se copia con el mismo valor que el documento original,
        //por lo que tenemos que cambiar su valor manualmente antes de empezar a guardar el documento.
        ((obveVanTPV)loDocCopia)._Lineas[i]._Doc_Unid = _Lineas[i]._Doc_Unid;

        //Despues de hacer la copia, ponemos en cero el campo _Doc_Unid para evitar confusiones.
        _Lineas[i]._Doc_Unid = 0;

        //Al copiar los documentos de venta, el campo _Doc_Caja se copia con el mismo valor que el documento original,
        //por lo que tenemos que cambiar su valor manualmente antes de empezar a guardar el documento.
        ((obveVanTPV)loDocCopia)._Lineas[i]._Doc_Caja = _Lineas[i]._Doc_Caja;

        //Despues de hacer la copia, ponemos en cero el campo _Doc_Caja para evitar confusiones.
        _Lineas[i]._Doc_Caja = 0;
      }

      // Serial numbers are re-pointed to the new ticket keys before the note is deleted.
      if (this._Contiene_Series())
      {
        this.__Cambio_Series_Documento_Venta(lc_Con_Num_Doc, lc_Con_Letra, lc_TPV);
      }

      //Hacemos limpieza.
      loDoc = null;

      // Add-ons can cancel here, before the note is deleted.
      if (!_Addons_Albaran_To_Tiquet(TipoExecute.Before, this, loDocCopia))
      {
        return false;
      }

      //Eliminamos el albaran y sus lineas.
      _EnUso = false;
      // _Destroy is called with _EnUso cleared.
      _Destroy();

      // Deletion is allowed only for this call, and the flag is reset right after it.
      _lPermitirBorrarDocumento = true;
      _Delete();
      _lPermitirBorrarDocumento = false;

      //Copiamos la informacion del albaran en el ticket.
      loDocCopia._Empresa = lc_Con_Num_Doc;
      loDocCopia._Numero = lc_Con_Letra;
      loDocCopia._Letra = lc_TPV;
      loDocCopia._Cabecera._Factura = "";
      loDocCopia._Cabecera._Tipo_Doc = 1;
      loDocCopia._TipoDoc = 1;
      loDocCopia._Cabecera._Ejercicio = lc_lc_Any;

      // The date has its time removed, while _Hora keeps the full current time.
      loDocCopia._Cabecera._Fecha = System.DateTime.Now.Date;
      loDocCopia._Cabecera._Hora = System.DateTime.Now;

      loDocCopia._Cabecera._Tarifa = _Cabecera._Tarifa;

      //Nueva caja.    
      if (string.IsNullOrEmpty(loDocCopia._Cabecera._Caja))
        loDocCopia._Cabecera._Caja = lc_Cliente;

      //Cambio de cliente.
      string CodiCli = DB.SQLValor("CAJAS", "CODIGO", lc_Cliente, "CLIENTE", "TPV").ToString();

      // If the till has no customer, the general default customer is used.
      if (string.IsNullOrWhiteSpace(CodiCli))
      {
        //Valor por defecto.
        CodiCli = EW_GLOBAL._GetVariable("wc_clivarios").ToString();
      }

      if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")))
      {
        // Points value comes from the chosen customer and is read only when points are on.
        loDocCopia._Cabecera._Cot_punt = Convert.ToDecimal(DB.SQLValor("CLIENTES", "CODIGO", CodiCli, "VAL_PUNT", "GESTION"));
      }

      loDocCopia._Cabecera._Cliente = CodiCli;

      // The document stays locked only for the save.
      loDocCopia._Bloquear_Documento(true);
      result = loDocCopia._Save();
      loDocCopia._Bloquear_Documento(false);

      if (!result)
      {
        // The note has already been deleted at this point, so a failure here leaves neither the
        // note nor the ticket.
        _MessageBox("No ha sido posible crear el ticket.");
        return false;
      }

      //Actualizamos entregas a cuenta.
      if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("ENTREGAS") +
                          " SET albaran = " + DB.SQLString(lc_Con_Letra, 0, ' ') +
                          ", letra = " + DB.SQLString(lc_TPV, 0, ' ') +
                          ", MODIFIED = " + DB.SQLString(System.DateTime.Now, 0, ' ') +
                          " WHERE empresa = " + DB.SQLString(lc_Empresa, 0, ' ') +
                          " AND albaran = " + DB.SQLString(lc_Numero, 0, ' ') +
                          " AND letra = " + DB.SQLString(lc_Letra, 0, ' ')))        
      {
        _MessageBox("No se han podido actualizar las entregas a cuenta.");
        return false;
      }

      //Actualizamos cobro del ticket.
      if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") +
                          " SET numero = " + DB.SQLString(lc_Con_Letra, 0, ' ') +
                          ", letra = " + DB.SQLString(lc_TPV, 0, ' ') +
                          ", MODIFIED = " + DB.SQLString(System.DateTime.Now, 0, ' ') +
                          " WHERE ejercicio = " + DB.SQLString(lc_lc_Any, 15, ' ') +
                          " AND empresa = " + DB.SQLString(lc_Empresa, 0, ' ') +
                          " AND numero = " + DB.SQLString(lc_Numero, 0, ' ') +
                          " AND letra = " + DB.SQLString(lc_Letra, 0, ' ') +
                          " AND tipo = " + DB.SQLString(2, 0, ' ')))                   
      {
        _MessageBox("No se han podido actualizar los cobros.");
        return false;
      }

      DataTable lDatEntregas = new DataTable();

      //Pasamos las entregas a cuenta al nuevo cliente.
      if (!DB.SQLExec("SELECT asi FROM " + DB.SQLDatabase("ENTREGAS") +
                          " WHERE empresa = " + DB.SQLString(lc_Con_Num_Doc, 0, ' ') +
                          " AND albaran = " + DB.SQLString(lc_Con_Letra, 0, ' ') +
                          " AND letra = " + DB.SQLString(lc_TPV, 0, ' '), ref lDatEntregas))
      {
        _MessageBox("No se han podido actualizar los asientos de las entregas a cuenta.");
        FUNCTIONS._DisposeDatatable(ref lDatEntregas);
        return false;
      }

      foreach (DataRow loDatRow in lDatEntregas.Rows)
      {
        ln_Asiento = FUNCTIONS._Numero_Asiento(loDatRow["asi"].ToString());
        // Rows whose entry number does not parse above zero are skipped. Failures of each UPDATE
        // are not checked.
        if (ln_Asiento > 0)
          DB.SQLExec("UPDATE " + DB.SQLDatabase("ASIENTOS") +
                " SET cuenta = " + DB.SQLString(CodiCli, 0, ' ') +
                ", MODIFIED = " + DB.SQLString(System.DateTime.Now, 0, ' ') +
                " WHERE empresa = " + DB.SQLString(lc_Empresa, 0, ' ') +
                " AND numero = " + DB.SQLString(ln_Asiento, 0, ' ') +
                " AND cuenta = " + DB.SQLString(lc_Cuenta, 0, ' '));
      }

      //Limpiamos valores utilizados.
      FUNCTIONS._DisposeDatatable(ref lDatEntregas);

      // Add-ons at the After stage run once all moves are done, and their result is ignored.
      _Addons_Albaran_To_Tiquet(TipoExecute.After, this, loDocCopia);

      lDatEntregas = null;
      loDocCopia = null;

      //Cargamos el ticket creado.
      _Abandonar_Documento(true, true);
      // The ticket is reloaded in place of the deleted note.
      _Load(lc_Con_Num_Doc, lc_Con_Letra, lc_TPV, "GESTION");

      return true;
    }
  }
}
