/*
 * Lists person types by name and replaces the PessoasTipo table with a new set. A write counts as
 * failed when myExecute returns a string.
 */
using System;
using System.Collections.Generic;
using DTO.AcessoDados;
using Extensions;
using Entidades;
namespace DTO
{
    public class PessoaTipoDTO
    {
        public List<Entidades.PessoasTipo> Todos()
        {
            string sql = "SELECT * FROM PessoasTipo ORDER BY Nome";
            return new mySQLite().ListT<Entidades.PessoasTipo>(sql);
        }
        public Boolean apagarRegistros()
        {
            var ret = new mySQLite().myExecute("DELETE FROM PessoasTipo", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes every row, then sends the items in batches of 701, with any remainder sent after
        /// the loop; 10 items, for example, go as one final batch of 10. A failed batch or any
        /// exception returns false, and batches already sent stay in the table.
        /// </summary>
        public Boolean InsertList(List<Entidades.PessoasTipo> itens)
        {
            try
            {
                apagarRegistros();
                int cont = 0;
                List<Entidades.PessoasTipo> insList = new List<Entidades.PessoasTipo>();
                for (int i = 0; i < itens.Count; i++)
                {
                    cont++;
                    insList.Add(itens[i]);
                    if (cont > 700)
                    {
                        var SQLCommand = CommandSQL.InsertListString<Entidades.PessoasTipo>(insList);
                        var ret = new mySQLite().myExecute(SQLCommand, false);
                        if (ret.GetType() == typeof(string))
                        {
                            return false;
                        }
                        cont = 0;
                        insList.Clear();
                    }
                }

                // An empty input list sends nothing, so the call leaves the table empty and still
                // returns true.
                if (cont > 0)
                {
                    var SQLCommand = CommandSQL.InsertListString<Entidades.PessoasTipo>(insList);
                    var ret = new mySQLite().myExecute(SQLCommand, false);
                    if (ret.GetType() == typeof(string))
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

    }


}
