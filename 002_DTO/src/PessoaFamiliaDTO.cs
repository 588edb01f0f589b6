/*
 * Lists person families by name and replaces the PessoasFamilia table with a new set, treating a
 * string returned by myExecute as failure.
 */
using System;
using System.Collections.Generic;
using DTO.AcessoDados;
using Extensions;
using Entidades;
namespace DTO
{
    public class PessoaFamiliaDTO
    {
        /// <summary>
        /// Returns every family ordered by Nome, with no filter of any kind.
        /// </summary>
        public List<Entidades.PessoasFamilia> Todos()
        {
            string sql = "SELECT * FROM PessoasFamilia ORDER BY Nome";
            return new mySQLite().ListT<Entidades.PessoasFamilia>(sql);
        }
        public Boolean apagarRegistros()
        {
            var ret = new mySQLite().myExecute("DELETE FROM PessoasFamilia", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes all rows, then sends a batch each time 701 items have built up; 1500 items go as
        /// 701, 701 and 98. A failed batch or any exception returns false, and earlier batches are
        /// not undone.
        /// </summary>
        public Boolean InsertList(List<Entidades.PessoasFamilia> itens)
        {
            try
            {
                apagarRegistros();
                int cont = 0;
                List<Entidades.PessoasFamilia> insList = new List<Entidades.PessoasFamilia>();
                for (int i = 0; i < itens.Count; i++)
                {
                    cont++;
                    insList.Add(itens[i]);
                    if (cont > 700)
                    {
                        var SQLCommand = CommandSQL.InsertListString<Entidades.PessoasFamilia>(insList);
                        var ret = new mySQLite().myExecute(SQLCommand, false);
                        if (ret.GetType() == typeof(string))
                        {
                            return false;
                        }
                        cont = 0;
                        insList.Clear();
                    }
                }

                // Sends whatever is left after the last full batch. With an empty list nothing is
                // inserted, so the table ends up empty and the method returns true.
                if (cont > 0)
                {
                    var SQLCommand = CommandSQL.InsertListString<Entidades.PessoasFamilia>(insList);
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
