/*
 * Manages sale rows in VendasCab and the VendasCab_Operacoes list. VendasCab rows are not deleted
 * here: Delete and apagarRegistros set Excluido=1, and the reads skip such rows. CodigoOperacao
 * carries the sale's state. Rows with state 5 are listed by CarregaPedidos and counted by
 * obterQtdPedidosAndamento, UpdateRet sets state 1, and UpdatePK rewrites both the state and the
 * code. Insert assigns the current maximum code plus one, then reads the row back through Select.
 */
using System;
using System.Collections.Generic;
using DTO.AcessoDados;
using Extensions;

namespace DTO
{
    public class VendasCabDTO
    {
        public bool InsertList(List<Entidades.VendasCab> itens)
        {
            // Unlike the other InsertList methods, nothing is deleted first. The rows are added to
            // those already present, all in one statement.
            var sql = CommandSQL.InsertListString<Entidades.VendasCab>(itens);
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
        public Entidades.VendasCab Select(int CodigoCab, int CodOperacao = (int)Entidades.CodOPVenda.VendaAndamento)
        {
            // A row is found only when both its code and its CodigoOperacao match. A sale whose
            // state has changed is therefore not returned with the default VendaAndamento.
            string sql2 = string.Format("SELECT * FROM VendasCab WHERE (Excluido IS NULL) AND CodigoOperacao={0} AND Codigo={1}", CodOperacao, CodigoCab);
            var obj =new mySQLite().ListT<Entidades.VendasCab>(sql2);
            if (obj != null && obj.Count > 0)
            {
                return obj[0];
            }
            return null;
        }
        public bool Delete(int CodigoPk)
        {
            // The row stays in the table, but the reads in this class filter it out through
            // Excluido IS NULL.
            string _u = string.Format("UPDATE VendasCab SET Excluido=1 WHERE Codigo={0}", CodigoPk);
            var obj = new mySQLite().myExecute(_u,false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;

            }
        }
        public List<Entidades.Mesas> CarregaPedidos()
        {
            List<Entidades.Mesas> _m = new List<Entidades.Mesas>();
            var sql = "SELECT DISTINCT Pes.Nome, Pes.Endereco, Pes.Numero, IFNULL(Pes.TelResid, '') " +
                     "AS TelResid, IFNULL(Pes.TelComercial, '') AS TelComercial, IFNULL(Pes.Celular1,'') " +
                     "AS Celular1, IFNULL(Pes.Celular2,'') AS Celular2, VC.DataVenda,VC.Codigo AS CodigoCab " +
                     "FROM VendasCab AS VC INNER JOIN Pessoas AS Pes ON VC.CodPessoaDestina = Pes.Codigo " +
                     "WHERE (VC.Excluido IS NULL) AND VC.CodigoOperacao=5";
            // ConsultaLista returns a table. Each row becomes a Mesas holding a Pessoas with name,
            // address and phone fields, and IFNULL turns missing phones into empty strings.
            var obj = new mySQLite().ConsultaLista(sql);

            for (int i = 0; i < obj.Rows.Count; i++)
            {
                Entidades.Pessoas _p = new Entidades.Pessoas()
                {
                    Nome = obj.Rows[i]["Nome"].ToString(),
                    Endereco = obj.Rows[i]["Endereco"].ToString(),
                    TelResid = obj.Rows[i]["TelResid"].ToString(),
                    Celular1 = obj.Rows[i]["Celular1"].ToString(),
                    Celular2 = obj.Rows[i]["Celular2"].ToString(),
                    TelComercial = obj.Rows[i]["TelComercial"].ToString()
                };
                // DISTINCT covers every selected column, including CodigoCab, so each sale yields
                // its own entry.
                _m.Add(new Entidades.Mesas() {
                    CodigoCab=obj.Rows[i]["CodigoCab"].ToObjectInt32(),
                    Agora = obj.Rows[i]["DataVenda"].ToDateTime(),
                    pessoa = _p
                });
            }
            return _m;
        }
        public int obterQtdPedidosAndamento(DateTime? data = null)
        {
            // Consulta returns the count, or a string when the query fails, in which case the
            // method returns -1.
            var m = new mySQLite().Consulta("SELECT Count(*) FROM VendasCab WHERE CodigoOperacao=5 AND (Excluido IS NULL) ");
            if (m.GetType() != typeof(string))
            {
                return m.ToObjectInt32();
            }
            return -1;
        }
        public bool UpdateRet(int CodigoPKAndroid)
        {
            // Moves the row to CodigoOperacao 1 without checking its current state or Excluido.
            string _u = string.Format("UPDATE VendasCab SET CodigoOperacao=1 WHERE Codigo = {0}", CodigoPKAndroid);
            var obj = new mySQLite().myExecute(_u,false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool UpdatePK(int CodigoAntigoAndroid, int CodigoNovo, int CodPessoa, int CodOperacao = (int)Entidades.CodOPVenda.VendaFinalizada, DateTime? DataHora = null)
        {
            // When DataHora is given, the row must also have DataVenda equal to it as dd/MM/yyyy
            // HH:mm:ss text, bound as @p0. Only the row with the old code and that sale time is
            // changed.
            var _extra = (DataHora == null)? "" : " AND DataVenda=@p0";
            // Codigo is rewritten from CodigoAntigoAndroid to CodigoNovo in the same statement
            // that sets the new state.
            string _u = string.Format("UPDATE VendasCab SET CodigoOperacao={0}, Codigo={1} WHERE Codigo={2}{3}",
                CodOperacao, CodigoNovo, CodigoAntigoAndroid,_extra);
            var obj = new mySQLite().myExecute(_u,false, DataHora?.ToString("dd/MM/yyyy HH:mm:ss"));
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public Entidades.VendasCab Insert(Entidades.VendasCab cab)
        {
            try
            {
                // The next code is the current maximum plus one, so a maximum of 41 gives 42.
                // Reading the maximum and inserting are separate calls.
                cab.Codigo = SelectMAXCodigo() + 1;
                string Query = CommandSQL.InsertString<Entidades.VendasCab>(cab);
                var obj = new mySQLite().myExecute(Query,false);
                // Here success is detected by an int result. The new row is read back with Select
                // by code and CodigoOperacao, which gives null if the row does not pass Select's
                // filters.
                if (obj.GetType() == typeof(int))
                {
                    return Select(cab.Codigo, cab.CodigoOperacao);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public bool updateField(string Field, string Value, int CodigoPK)
        {
            // Field and Value go into the SET clause as raw SQL text, so a text Value must include
            // its quotes.
            string _u = string.Format("UPDATE VendasCab SET {0}={1} WHERE Codigo={2}", Field, Value, CodigoPK);
            var obj = new mySQLite().myExecute(_u,false);
            if (obj.GetType() == typeof(string))
            {
                return false;
            }
            else
            {
                return true;
            }
        }       
        public int SelectMAXCodigo()
        {
            return new mySQLite().ConsultaMax("VendasCab", "Codigo");
        }
        public bool apagarRegistros_VC_OP()
        {
            var obj = new mySQLite().myExecute(string.Format("DELETE FROM VendasCab_Operacoes"),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool apagarRegistros(int CodigoCab =0)
        {
            // Despite the name, this marks one sale with Excluido=1 rather than deleting rows. The
            // default CodigoCab of 0 targets the row with code 0.
            var obj = new mySQLite().myExecute(string.Format("UPDATE VendasCab SET Excluido=1 WHERE Codigo= " + CodigoCab),false);
            if (obj.GetType() == typeof(String))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public List<Entidades.VendasCab_Operacoes> Todos_VC_OP()
        {
            return new mySQLite().ListT<Entidades.VendasCab_Operacoes>("SELECT * FROM VendasCab_Operacoes");
        }
        public bool InsertList_VC_OP(List<Entidades.VendasCab_Operacoes> obj)
        {
            try
            {
                // VendasCab_Operacoes is emptied first, so on success it holds only the given
                // list.
                apagarRegistros_VC_OP();
                var sql = CommandSQL.InsertListString<Entidades.VendasCab_Operacoes>(obj);
                var objc = new mySQLite().myExecute(sql,false);
                if (objc.GetType() == typeof(String))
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
        public bool AtualizaDesconto(int CodigoCab,decimal valorDesconto)
        {
            try
            {
                // valorDesconto goes through TrocaVirgula before being placed into the SQL text.
                string str = string.Format("UPDATE VendasCab SET ValorDesconto={0} WHERE Codigo={1}", valorDesconto.TrocaVirgula(),CodigoCab);
                var obj = new mySQLite().myExecute(str,false);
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
        public bool atualizaPlanoParcelamento(int CodigoCab,int CodigoParcelamento)
        {
            try
            {
                // A string result or an exception gives false.
                string str = string.Format("UPDATE VendasCab SET CodigoParcelamento={0} WHERE Codigo={1}", CodigoParcelamento, CodigoCab);
                var obj = new mySQLite().myExecute(str,false);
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
    }
}
