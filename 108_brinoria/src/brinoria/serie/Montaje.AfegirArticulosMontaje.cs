using brinoria.articulo;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.serie
{
    public partial class Montaje : Serie
    {
        /// <summary>
        /// Writes a cost line for toArticulo and, when it is broken down, recurses into each
        /// component of its Escandallo. toMontaje is one shared dictionary mutated in place; each
        /// component starts from this article's values, which the caller gets back at the end.
        /// </summary>
        private void _Afegir_Articulos_Montaje(Articulo toArticulo, Dictionary<string, dynamic> toMontaje)
        {
            decimal tnUnidades;
            tnUnidades = 0;

            // Reused for every component row; each pass overwrites _Codigo and reloads.
            Articulo loArticuloComponente = new Articulo();
            toMontaje["tipo"] = 0;
            toMontaje["articulo"] = toArticulo._Codigo;
            toMontaje["serie"] ="C-" + toArticulo._Codigo;
            if (toArticulo._Desglose && toArticulo.Escandallo.Rows.Count>0 )
            {
                decimal lnUnidadesPadre = Convert.ToDecimal(toMontaje["unidades"]);
                foreach (DataRow loComponente in toArticulo.Escandallo.Rows) {
                    toMontaje["tipo"] = 0;
                    toMontaje["articulo"] = toArticulo._Codigo;
                    toMontaje["serie"] ="C-" + toArticulo._Codigo;
                    loArticuloComponente._Codigo = loComponente["componente"].ToString();
                    loArticuloComponente._Load();
                    
                    if (toArticulo.Escandallo.Columns.Contains("VENSERIE") && Convert.ToBoolean(loComponente["VENSERIE"]))
                    {
                        // Parent units times component units, e.g. 2 assemblies needing 3 each
                        // gives 6 single-unit lines.
                        tnUnidades = lnUnidadesPadre * Convert.ToDecimal(loComponente["UNIDADES"]);
                        for (int lnMov = 0; lnMov < tnUnidades; lnMov++)
                        {
                            toMontaje["tipo"] = 1;
                            toMontaje["unidades"] = 1;
                            toMontaje["articulo"] = toArticulo._Codigo;
                            toMontaje["serie"] ="C-" + toArticulo._Codigo;
                            if (toMontaje["venserie"]) 
                            {
                                toMontaje["serie"] = "";
                            }
                            ActualizarCostemod(eOperacionesCostemod.Insertar, toMontaje);
                            // Descends with the single unit of the line inserted above.
                            toMontaje["unidades"] = 1m;
                            _Afegir_Articulos_Montaje(loArticuloComponente, toMontaje);
                        } 
                    }
                    else
                    {
                        // Multiplied from the parent's quantity, so every sibling component starts
                        // from the same base.
                        toMontaje["unidades"] = lnUnidadesPadre * Convert.ToDecimal(loComponente["UNIDADES"]);
                        ActualizarCostemod(eOperacionesCostemod.Insertar, toMontaje);
                        _Afegir_Articulos_Montaje(loArticuloComponente, toMontaje);
                    }
                }
                // The caller reuses the dictionary for its next assembly, so it gets back this
                // article and its units.
                toMontaje["articulo"] = toArticulo._Codigo;
                toMontaje["unidades"] = lnUnidadesPadre;
            }
            else
            {
                if (toMontaje["venserie"])
                {
                    toMontaje["tipo"] = 1;
                    toMontaje["unidades"] = 1;
                    toMontaje["serie"] = "";
                }
                ActualizarCostemod(eOperacionesCostemod.Insertar, toMontaje); 
            }

        }
    }
}
