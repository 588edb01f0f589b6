/*
 * Reads and writes person addresses and address types in the local SQLite store through mySQLite.
 * Queries are built as SQL text, and every write treats a string returned by myExecute as failure
 * and any other result as success. SelectList joins the type, city and state names onto a person's
 * addresses that are not marked deleted. It can also put a "PRINCIPAL" entry built from the
 * person's own record, fetched through PessoaDTO, in front of them. Deleting only stamps Excluido,
 * which the list queries filter out. InsertList and InsertListEndTipo replace a whole table: they
 * delete every row first and then insert the new set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTO.AcessoDados;
using Extensions;
using ModelView;
using Entidades;

namespace DTO
{
    public class EnderecoDTO
    {
        public List<EnderecoMV> SelectList(int CodPessoa
            , tipoEndereco CodTipo = tipoEndereco.Todos
            , bool IncluirEndPadrao = false)
        {
            var sql = "SELECT E.Codigo, ET.Nome AS Tipo, "
                 + "IFNULL(E.Nome,'') AS Endereco, IFNULL(E.Numero, '') AS Numero, IFNULL(E.PontoRef, '') AS PontoRef,  "
                 + "IFNULL(E.Bairro, '') AS Bairro, IFNULL(E.CEP, '') AS CEP, IFNULL(C.Nome, '') AS Cidade, "
                 + "IFNULL(UF.UF, '') AS UF "
                 + "FROM Endereco AS E INNER JOIN "
                 + "EnderecoTipo AS ET ON E.CodTipo = ET.Codigo INNER JOIN "
                 + "cidades AS C ON E.CodigoIBGECidade = C.CodigoIBGE INNER JOIN "
                 + "UFs AS UF ON E.CodigoUF = UF.CodUF "
                 + "WHERE (E.Excluido IS NULL) AND "
                 + " E.CodPessoa=" + CodPessoa + (CodTipo == tipoEndereco.Todos ? "" : " AND E.CodTipo=" + (int)CodTipo) + " ORDER BY E.CodTipo";
            var ls = new mySQLite().ListT<EnderecoMV>(sql);
            // When requested, index 0 holds an entry with Codigo 0 built from the Pessoas row,
            // placed ahead of the stored addresses. dadosImpressaoCupom relies on this when it
            // takes element [0]. Null text fields become empty strings.
            if (IncluirEndPadrao)
            {
                var pessoa = new PessoaDTO().Select("", "", CodPessoa);
                var endPrincipal = new EnderecoMV
                {
                    Codigo = 0,
                    Tipo = "PRINCIPAL",
                    Endereco = pessoa.Endereco == null ? "" : pessoa.Endereco,
                    Bairro=pessoa.Bairro == null ? "" : pessoa.Bairro,
                    CEP=pessoa.CEP == null ? "" : pessoa.CEP,
                    Cidade= pessoa.nomeCidade == null ? "" : pessoa.nomeCidade,
                    UF=pessoa.UF,
                    Pessoa=pessoa.Nome,
                    Numero=pessoa.Numero == null ? "" : pessoa.Numero,
                    PontoRef=pessoa.PontoReferencia == null ? "" : pessoa.PontoReferencia
                };
                ls.Insert(0, endPrincipal);
            }
            return ls;
        }
        /// <summary>
        /// Looks up one address by primary key and returns null when no row matches. This query
        /// does not check Excluido.
        /// </summary>
        public Entidades.Endereco Select(int CodigoPK)
        {
            string sql = "SELECT * FROM Endereco WHERE Codigo=" + CodigoPK;
            var ls = new mySQLite().ListT<Entidades.Endereco>(sql);
            if (ls.Count > 0)
            {
                return ls[0];
            }
            return null;
        }
        public List<Entidades.EnderecoTipo> TodosTipo()
        {
            string sql = "SELECT * FROM EnderecoTipo WHERE (Excluido IS NULL) ORDER BY Codigo";
            var ls = new mySQLite().ListT<Entidades.EnderecoTipo>(sql);
            return ls;
        }
        public Boolean Delete(int CodigoPK, int CodigoUsuario)
        {
            string SQLCommand = string.Format("UPDATE Endereco SET Excluido=1, CodigoUsuario={0}, Agora=datetime('now','localtime') WHERE Codigo={1}"
                        , CodigoUsuario
                        , CodigoPK);
            var ret = new mySQLite().myExecute(SQLCommand, false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        public Boolean Update(Endereco endereco)
        {
            var SQLCommand = CommandSQL.UpdateString<Entidades.Endereco>(endereco);
            var ret = new mySQLite().myExecute(SQLCommand, false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }

            return true;

        }
        public Boolean Insert(Endereco endereco)
        { 
            string SQLCommand = CommandSQL.InsertString<Endereco>(endereco);
            var ret = new mySQLite().myExecute(SQLCommand,false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        public Boolean apagarRegistros()
        {
            var ret=new mySQLite().myExecute("DELETE FROM Endereco", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes every row, then sends the items in batches. cont is checked after each add, so a
        /// batch goes out once it holds 301 items. For 650 items that gives batches of 301, 301 and
        /// 48, with the last one sent after the loop. A failed batch or any exception returns
        /// false, and batches already sent stay in the table.
        /// </summary>
        public Boolean InsertList(List<Endereco> itens)
        {
            try
            {
                apagarRegistros();
                int cont = 0;
                List<Endereco> insList = new List<Endereco>();
                for (int i = 0; i < itens.Count; i++)
                {
                    cont++;
                    insList.Add(itens[i]);
                    if (cont > 300)
                    {
                        var SQLCommand = CommandSQL.InsertListString<Endereco>(insList);
                        var ret = new mySQLite().myExecute(SQLCommand, false);
                        if (ret.GetType() == typeof(string))
                        {
                            return false;
                        }
                        cont = 0;
                        insList.Clear();
                    }
                }

                if (cont > 0)
                {
                    var SQLCommand = CommandSQL.InsertListString<Endereco>(insList);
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
        /// <summary>
        /// Deletes all address types, then inserts the whole list as one command; only the insert's
        /// result decides the return value.
        /// </summary>
        public Boolean InsertListEndTipo(List<Entidades.EnderecoTipo> itens)
        {
            new mySQLite().myExecute("DELETE FROM EnderecoTipo", false);
            var SQLCommand = CommandSQL.InsertListString<Entidades.EnderecoTipo>(itens);
            var ret = new mySQLite().myExecute(SQLCommand, false);
            if (ret.GetType() == typeof(string))
            {

                return false;
            }


            return true;
        }
    }
}
