using System;
using System.Collections.Generic;
using System.Linq;
using DTO.AcessoDados;
using Extensions;
namespace DTO
{
    public class ProdutoTBPrecoCabDTO
    {
        public List<Entidades.ProdutosTBPrecoCab> Todos()
        {
            var itens = new mySQLite().ListT<Entidades.ProdutosTBPrecoCab>("SELECT * FROM ProdutosTBPrecoCab WHERE (Excluido IS NULL) AND TabSistema = 0");
            itens.ForEach(item=> {
                // Callers get an empty string instead of null for Nome.
                item.Nome = item.Nome == null ? "" : item.Nome;
            });
            return itens;
        }
        public bool InsertList(List<Entidades.ProdutosTBPrecoCab> familias)
        {
            try
            {
                // Clearing comes first, so a failed insert leaves the table empty rather than
                // holding the old rows.
                apagarRegistros();
                var sql = CommandSQL.InsertListString<Entidades.ProdutosTBPrecoCab>(familias);
                var obj = new mySQLite().myExecute(sql,false);
                if (obj.GetType() == typeof(String))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool apagarRegistros()
        {
            var obj = new mySQLite().myExecute(string.Concat("DELETE FROM ProdutosTBPrecoCab"),false);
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
