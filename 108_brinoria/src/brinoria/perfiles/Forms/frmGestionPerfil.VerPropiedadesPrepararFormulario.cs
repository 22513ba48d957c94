/*
 * Copies this profile form's current settings into the dynamic properties object and into the
 * shared PROFILES holder. The resolution list, the users table and the current resolution are then
 * handed over through Pasar_Datos. Profiles with document type 1 also get a display flag and a
 * document-type list, which is rebuilt from a pipe-separated string. Valores_Por_Defecto_Perfil
 * runs last, after all values are assigned.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using CallaBex.ERP.SEPA;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        private void Ver_Propiedades_Preparar_Formulario(string tcTipo, dynamic toPropiedades)
        {
            string lcTexto = string.Empty;
            string cTexto = string.Empty;
            string lcValor = string.Empty;
            int lnLen = 0;

            toPropiedades._Tipodoc = _Tipodoc;
            toPropiedades._Codigo = _Codigo;
            PROFILES._Codigo = _Codigo;

            toPropiedades._Definicion = _cNombre;

            lcTexto = _TipoFormulario.ToString();
            // The enum text has no accent, so only "Tactil" is swapped for the accented display
            // text; other types pass through unchanged.
            if (lcTexto == "Tactil")
            {
                lcTexto = "Táctil";
            }

            toPropiedades._Tipo_Formulario = lcTexto;
            // Reads the colour from the first row of _dtPerfil_C, so that table must hold at least
            // one row.
            toPropiedades._BackColor = Html_To_Color(Convert.ToString(_dtPerfil_C.Rows[0]["BackColor"]));
            toPropiedades._Escalable = _lEscalable ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
            toPropiedades._Fuente_Escalable = _lFuente_Escalable ? _Tipos_Si_No.Si : _Tipos_Si_No.No;

            toPropiedades._Nombre = "Gestión de perfil";

            toPropiedades.Pasar_Datos("Ver_Propiedades_Preparar_Formulario", _listaResoluciones_Propiedades, _dtUsuarios, _cResolucion);

            if (_Tipodoc == 1)
            {
                if (_Display)
                {
                    toPropiedades._Display = _Tipos_Si_No.Si; // Si
                }
                else
                {
                    toPropiedades._Display = _Tipos_Si_No.No; // No
                }

                lcTexto = _cTipo_Documento;
                string[] palabras = Cadena_A_Array(lcTexto, Convert.ToChar("|"));

                // Clearing first keeps entries from an earlier call from piling up; in the loop,
                // blank or whitespace-only pieces are skipped.
                PROFILES.listTipo_Documentos.Clear();
                lnLen = palabras.Length;

                for (int i = 0; i < lnLen; i++)
                {
                    cTexto = Convert.ToString(palabras[i]);
                    if (!string.IsNullOrWhiteSpace(cTexto))
                    {
                        PROFILES.listTipo_Documentos.Add(cTexto);
                    }
                }

                PROFILES._Documento_Habitual = _cDocumento_Habitual;

                toPropiedades._Tipo_Documentos = "Refrescar_Propiedad";
            }

            toPropiedades._Usuarios = "Refrescar_Propiedad";

            Valores_Por_Defecto_Perfil("Ver_Propiedades_Formulario");
        }
    }
}
