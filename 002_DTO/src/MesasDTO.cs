using System;
using System.Collections.Generic;
using Entidades;
using DTO.AcessoDados;

namespace DTO
{
   public class MesasDTO
    {
        /// <summary>
        /// Deletes all rows, then sends a batch each time 301 items have built up, with the
        /// remainder sent after the loop. A failed batch or any exception returns false.
        /// </summary>
        public bool InsertList(List<Mesas> mesas)
        {
            try
            {
                apagarRegistros();
                int cont = 0;
                var ListaInsert = new List<Mesas>();
                
                for (int i =0; i< mesas.Count; i++)
                {
                    cont++;
                    ListaInsert.Add(mesas[i]);

                    if (cont > 300)
                    {
                        var SQLCommand = CommandSQL.InsertListString<Mesas>(ListaInsert);
                        var ret = new mySQLite().myExecute(SQLCommand, false);
                        if (ret.GetType() == typeof(string))
                        {
                            return false;
                        }
                        ListaInsert.Clear();
                        cont = 0;
                    }
                }
                if (cont > 0)
                {
                    var SQLCommand = CommandSQL.InsertListString<Mesas>(ListaInsert);
                    var ret = new mySQLite().myExecute(SQLCommand, false);
                    if (ret.GetType() == typeof(string))
                    {
                        return false;
                    }
                    ListaInsert.Clear();
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            
        }
        public List<Mesas> Todos(string Grupo= "MESA")
        {
            // Matches by prefix: SUBSTR takes as many leading characters of the column as Grupo
            // has, so "MESA" matches both "MESA" and "MESA 2". An empty Grupo compares against an
            // empty string. Single quotes are doubled so the value stays a literal.
            string sql = string.Format("SELECT * FROM Mesas WHERE SUBSTR(Grupo, 1, {0})='{1}' ORDER BY NumeroMesa",Grupo.Length, Grupo.Replace("'", "''")); 
            return new mySQLite().ListT<Mesas>(sql);
        }

        public Boolean apagarRegistros()
        {
            var ret = new mySQLite().myExecute("DELETE FROM Mesas", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
    }
}
