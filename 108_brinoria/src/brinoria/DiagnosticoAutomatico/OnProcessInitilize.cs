/*
 * Progress setup callback: maximum count, text, and a start count that defaults to 0.
 */
namespace brinoria.DiagnosticoAutomatico;

public delegate void OnProcessInitilize(int tnMaxCont, string tcText, int tnCont = 0);
