/*
 * Replaces and reads the cidades table through mySQLite. InsertList empties the table with
 * apagarRegistros, then writes the given rows as multi-row INSERT statements built by
 * CommandSQL.InsertListString. Select and SelectList build SELECT text and map the rows to cidades
 * objects. A myExecute result of type string is treated as a failed command.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Entidades;
using Extensions;
using DTO.AcessoDados;

namespace DTO
{
    public class CidadeDTO
    {
        /// <summary>
        /// Batches hold 301 rows, because the flush happens once the counter passes 300: 700 items
        /// go out as 301, 301 and 98. A failed batch or an exception returns false after the delete
        /// and any earlier batches have already run.
        /// </summary>
        public bool InsertList(List<cidades> itens)
        {
            try
            {
                if (!this.apagarRegistros())
                {
                    return false;
                }

                int contTotal = 0;
                List<cidades> listaItem = new List<cidades>();
                for (int i = 0; i < itens.Count; i++)
                {
                    contTotal++;
                    listaItem.Add(itens[i]);
                    if (contTotal > 300)
                    {
                        string strComando = CommandSQL.InsertListString<cidades>(listaItem);
                        var result = new mySQLite().myExecute(strComando, false);
                        if (result.GetType() == typeof(string))
                        {
                            return false;
                        }
                        contTotal = 0;
                        listaItem.Clear();
                    }
                }

                // Sends the remainder. An empty input list reaches here with a zero count and
                // returns true, leaving the table empty.
                if (contTotal > 0)
                {
                    string strComando = CommandSQL.InsertListString<cidades>(listaItem);
                    var result = new mySQLite().myExecute(strComando, false);
                    if (result.GetType() == typeof(string))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool apagarRegistros()
        {
            var x = new mySQLite().myExecute("DELETE FROM cidades", false);
            if (x.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }

        public cidades Select(string CampoC, string ValorC)
        {
            // The column name is matched against public properties ignoring case, and the
            // property's own spelling goes into the SQL. An empty or unknown name returns null
            // without running a query.
            PropertyInfo coluna = string.IsNullOrEmpty(CampoC) ? null : typeof(cidades).GetProperty(CampoC, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (coluna == null)
            {
                return null;
            }
            // Single quotes in the value are doubled and a null value becomes an empty string.
            // Only the first matching row is returned.
            string strComando = string.Format("SELECT * FROM cidades WHERE {0}='{1}'", coluna.Name, (ValorC ?? "").Replace("'", "''"));
            List<cidades> listaItem = new mySQLite().ListT<cidades>(strComando);
            if (listaItem != null && listaItem.Count > 0)
            {
                return listaItem[0];
            }
            return null;
        }


        public List<cidades> SelectList(string UF = "BA")
        {
            // A null UF formats as an empty string, so the query then looks for UF=''.
            string strComando = string.Format("SELECT * FROM cidades WHERE UF='{0}'", UF?.Replace("'", "''"));
            return new mySQLite().ListT<cidades>(strComando);
        }
    }
}
