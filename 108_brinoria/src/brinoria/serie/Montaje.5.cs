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
        /// component of its Escandallo. toMontaje is one shared dictionary mutated in place, so
        /// every recursive call sees the values left by the previous line.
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
                foreach (DataRow loComponente in toArticulo.Escandallo.Rows) {
                    loArticuloComponente._Codigo = loComponente["componente"].ToString();
                    loArticuloComponente._Load();
                    
                    if (toArticulo.Escandallo.Columns.Contains("VENSERIE") && Convert.ToBoolean(loComponente["VENSERIE"]))
                    {
                        // Parent units times component units, e.g. 2 assemblies needing 3 each
                        // gives 6 single-unit lines.
                        tnUnidades = toMontaje["unidades"] * loComponente["UNIDADES"];
                        for (int lnMov = 0; lnMov < tnUnidades; lnMov++)
                        {
                            toMontaje["tipo"] = 1;
                            toMontaje["unidades"] = 1;
                            if (toMontaje["venserie"]) 
                            {
                                toMontaje["serie"] = "";
                            }
                            ActualizarCostemod(eOperacionesCostemod.Insertar, toMontaje);
                            // Restores the multiplied total before descending, since the insert
                            // above forced it to 1.
                            toMontaje["unidades"] = tnUnidades;
                            _Afegir_Articulos_Montaje(loArticuloComponente, toMontaje);
                        } 
                    }
                    else
                    {
                        // Multiplied into the shared dictionary, so later sibling components start
                        // from this product, not the parent's quantity.
                        toMontaje["unidades"] = toMontaje["unidades"] * Convert.ToDecimal(loComponente["UNIDADES"]);
                        ActualizarCostemod(eOperacionesCostemod.Insertar, toMontaje);
                        _Afegir_Articulos_Montaje(loArticuloComponente, toMontaje);
                    }
                }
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
