/*
 * Lists payment methods ordered by Ordem and replaces the FormasPgto table wholesale, treating a
 * string from myExecute as failure.
 */
using System;
using System.Collections.Generic;
using DTO.AcessoDados;
using Entidades;
namespace DTO
{
   public class FormasPgtoDTO
    {
        public List<FormasPgto> Todos(bool Avista)
        {
            try
            {
                // When Avista is true, only rows with Avista=1 are returned; when it is false,
                // every row is returned. Any exception yields null rather than an empty list.
                string sql = string.Format("SELECT * FROM FormasPgto {0} ORDER BY Ordem",Avista ? "WHERE Avista=1":"");
                return new mySQLite().ListT<FormasPgto>(sql);
            }
            catch (Exception ex) {
                return null;
            }
        }
        public Boolean InsertList(List<FormasPgto> obj)
        {
            try
            {
                // Clears the table first, then inserts the whole list as one command with no
                // batching.
                apagarRegistros();
                var SQLCommand = CommandSQL.InsertListString<FormasPgto>(obj);
                return new mySQLite().myExecute(SQLCommand, false).GetType() == typeof(string) ? false : true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        public Boolean apagarRegistros()
        {
            var ret = new mySQLite().myExecute("DELETE FROM FormasPgto", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
    }
    
}
