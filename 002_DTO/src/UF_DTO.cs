/*
 * Replaces and queries the UFs table. InsertList empties the table and inserts the list in batches
 * of up to 701 rows. Select and SelectList build their WHERE clause from the caller's field,
 * operator and value text without quoting, so text values must arrive already quoted.
 */
using DTO.AcessoDados;
using Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DTO
{
    public class UF_DTO
    {
        public bool InsertList(List<Entidades.UFs> itens)
        {
            try
            {
                apagarRegistros();
                var idx = 0;
                var itensGerar = new List<Entidades.UFs>();
                for (int i = 0; i < itens.Count; i++)
                {
                    idx += 1;
                    itensGerar.Add(itens[i]);
                    // For example, 1,000 items go out as one batch of 701 and a final batch of
                    // 299.
                    if (idx > 700)
                    {
                        var sql2 = CommandSQL.InsertListString<Entidades.UFs>(itensGerar);
                        var obj2 = new mySQLite().myExecute(sql2,false);
                        if (obj2.GetType() == typeof(String))
                        {
                            return false;
                        }
                        idx = 0;
                        itensGerar.Clear();
                    }
                }

                if (idx > 0)
                {
                    var sql = CommandSQL.InsertListString<Entidades.UFs>(itensGerar);
                    var obj = new mySQLite().myExecute(sql,false);
                    if (obj.GetType() == typeof(String))
                    {
                        return false;
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM UFs"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public Entidades.UFs Select(string CampoC, string ValorC)
        {
            // Only the first match is returned; a null list or no rows gives null.
            string sql2 = string.Format("SELECT * FROM UFs WHERE {0}={1}", CampoC, ValorC);
            var obj = new mySQLite().ListT<Entidades.UFs>(sql2);
            if (obj != null && obj.Count > 0)
            {
                return obj[0];
            }
            return null;
        }
        public List<Entidades.UFs> SelectList(string CampoC, string Operador, string ValorC)
        {
            // The three strings are joined with nothing between them, so Operador carries any
            // spacing it needs, such as "=", "<>" or " LIKE ".
            string sql = string.Format("SELECT * FROM UFs WHERE {0}{1}{2}", CampoC, Operador, ValorC);
           return new mySQLite().ListT<Entidades.UFs>(sql);
        }
    }
}
