/*
 * Six methods update a serial's position by asking the matching ObtenerQuery builder for its
 * Actualizar statement and running it through DB.SQLExec. They share the instance fields _oDocLin
 * and _Serie. A line passed in replaces _oDocLin for this and later calls. The statement runs only
 * when a document line is set and _Serie is not blank, and each method returns false when those
 * checks fail or the execution reports failure.
 */
namespace brinoria.serie {
public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos {

#region Metodos

#region Actualizar posición

internal bool _ActualizarPosicionTabla_Venser(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    // Passing toLinea overwrites the shared _oDocLin, so later calls without a line reuse it; with
    // null the previously stored line is used.
    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    // A missing line or blank serial only clears the flag; the method does not return early.
    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
	    lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryVenser(eOperacionesVenser.Actualizar, tcNumero);
    // The && short-circuits, so SQLExec is skipped once a check has failed; otherwise the result
    // is whatever SQLExec returns.
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

/// <summary>
/// Same flow as the Venser method, with the Traspser query builder and enum.
/// </summary>
internal bool _ActualizarPosicionTabla_Traspser(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
        lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryTraspser(eOperacionesTraspser.Actualizar, tcNumero);
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

/// <summary>
/// Same flow, with the Comser query builder.
/// </summary>
internal bool _ActualizarPosicionTabla_Comser(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
        lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryComser(eOperacionesComser.Actualizar, tcNumero);
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

/// <summary>
/// Same flow, with the Reguser query builder.
/// </summary>
internal bool _ActualizarPosicionTabla_Reguser(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
        lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryReguser(eOperacionesReguser.Actualizar, tcNumero);
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

/// <summary>
/// Same flow, with the Produser query builder.
/// </summary>
internal bool _ActualizarPosicionTabla_Produser(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
        lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryProduser(eOperacionesProduser.Actualizar, tcNumero);
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

/// <summary>
/// Same flow, with the Produserc query builder and its own enum.
/// </summary>
internal bool _ActualizarPosicionTabla_Produserc(string tcNumero, brinoria.interficies.IDocumentLinea toLinea = null) {
    string tcSentenciaSql = "";
    bool lbResultado = true;

    if (toLinea != null) {
        this._oDocLin = toLinea;
    }

    if (this._oDocLin == null || string.IsNullOrWhiteSpace(this._Serie))
        lbResultado = false;

    tcSentenciaSql += this.ObtenerQueryProduserc(eOperacionesProduserc.Actualizar, tcNumero);
    lbResultado = lbResultado && brinoria.db.DB.SQLExec(tcSentenciaSql);

    return lbResultado;
}

#endregion
#endregion

}
}
