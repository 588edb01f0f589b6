/*
 * Replaces the whole Produtos_MatPrimaComposicao table. InsertList deletes every row and then
 * inserts the list in batches through CommandSQL and mySQLite. It returns false at the first batch
 * whose result is a string, or on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTO.AcessoDados;
using Extensions;
namespace DTO
{
    public class Produtos_MatPrimaComposicaoDTO
    {
     
        public bool InsertList(List<Entidades.Produtos_MatPrimaComposicao> itens)
        {
            try
            {
                apagarRegistros();
                var idx = 0;
                var itensGerar = new List<Entidades.Produtos_MatPrimaComposicao>();
                for (int i = 0; i < itens.Count; i++)
                {
                    idx += 1;
                    itensGerar.Add(itens[i]);
                    // The limit here is 700, so a batch is sent after its 701st item. For example,
                    // 1,500 items go out as 701, 701 and 98.
                    if (idx > 700)
                    {
                        var sql2 = CommandSQL.InsertListString<Entidades.Produtos_MatPrimaComposicao>(itensGerar);
                        var obj2 = new mySQLite().myExecute(sql2,false);
                        if (obj2.GetType() == typeof(String))
                        {
                            return false;
                        }
                        idx = 0;
                        itensGerar.Clear();
                    }
                }

                // Sends the leftover items. An empty list skips this and still returns true,
                // leaving the table empty.
                if (idx > 0)
                {
                    var sql = CommandSQL.InsertListString<Entidades.Produtos_MatPrimaComposicao>(itensGerar);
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
        /// <summary>
        /// A string result from myExecute is how a failed DELETE shows up here.
        /// </summary>
        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM Produtos_MatPrimaComposicao"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;

            }
        }
    }
}
