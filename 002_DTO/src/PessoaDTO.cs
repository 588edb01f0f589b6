/*
 * Queries and maintains the Pessoas table. Most queries are built by joining caller-supplied field
 * names, operators and values into SQL text, so callers pass values already in SQL form, with
 * quotes around text. Select by code is the lookup other DTOs use to read a person together with
 * city and state names. Insert assigns the next code from the current maximum and reads the new
 * row back through that lookup. Writes treat a string returned by myExecute as failure, and
 * InsertList replaces the whole table in batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DTO.AcessoDados;
using Extensions;
using Entidades;

namespace DTO
{
    public class PessoaDTO
    {
        /// <summary>
        /// When codigo is above 0, the other arguments are ignored and a LEFT JOIN adds nomeCidade
        /// and UF, each an empty string when unmatched. Otherwise the row is found by
        /// CampoC=ValorC, exactly as given. Returns the first match or null.
        /// </summary>
        public Entidades.Pessoas Select(string CampoC, string ValorC, int codigo=0)
        {
            string sql = "";
            List<Entidades.Pessoas> ls = new List<Entidades.Pessoas>();
            if (codigo > 0)
            {
                var consulta = new StringBuilder()
                .Append("SELECT Pes.*, ")
                .Append("IFNULL(C.Nome, '') AS nomeCidade, IFNULL(U.UF,'') AS UF ")
                .Append("FROM Pessoas AS Pes LEFT JOIN ")
                .Append("cidades AS C ON Pes.CodigoIBGECidade = C.CodigoIBGE LEFT JOIN ")
                .Append("UFs AS U ON Pes.CodigoUF = U.CodUF ")
                .Append("WHERE Pes.Codigo=")
                .Append(codigo);

                ls = new mySQLite().ListT<Entidades.Pessoas>(consulta.ToString());
            }
            else
            {
                sql = string.Format("SELECT * FROM Pessoas WHERE {0}={1}", CampoC, ValorC);
                ls = new mySQLite().ListT<Entidades.Pessoas>(sql);
                if (ls.Count == 0)
                    return null;
            }
            if (ls != null && ls.Count > 0)
            {
                return ls[0];
            }

            return null;
        }
        /// <summary>
        /// Builds the WHERE clause from three raw pieces; for example, ("Nome", "LIKE", "'A%'")
        /// gives WHERE Nome LIKE 'A%'.
        /// </summary>
        public List<Entidades.Pessoas> SelectList(string CampoC, string Operador, string ValorC)
        {
            
            string sql = string.Format("SELECT * FROM Pessoas WHERE {0} {1} {2}", CampoC, Operador, ValorC);
            return new mySQLite().ListT<Entidades.Pessoas>(sql);
        }
        /// <summary>
        /// Returns only rows with CodTipo=1, and the INNER JOINs drop people whose type, city or
        /// family has no match. NomePessoa matches anywhere in the name. outrosCriterios is
        /// appended as is, so it must start with its own " AND".
        /// </summary>
        public List<Entidades.Pessoas> SelectListFull(string NomePessoa = ""
            , int CodigoPK = 0
            , string outrosCriterios ="")
        {
            string SQLManutencao = new StringBuilder()
                .Append("SELECT PT.Nome AS tipoPessoa, C.Nome AS nomeCidade, C.UF, PF.Nome AS nomeFamilia, P.* ")
                .Append("FROM Pessoas AS P INNER JOIN ")
                .Append("PessoasTipo AS PT ON P.CodTipo = PT.Codigo INNER JOIN ")
                .Append("cidades AS C ON P.CodigoIBGECidade = C.CodigoIBGE INNER JOIN ")
                .Append("PessoasFamilia AS PF ON P.CodFamilia = PF.Codigo ")
                .Append("WHERE P.CodTipo=1 ")
                .Append(NomePessoa.Length == 0 ? "" : " AND P.Nome LIKE '%" + NomePessoa.Replace("'", "''") + "%'")
                .Append(CodigoPK == 0 ? "" : string.Format(" AND P.Codigo={0}",CodigoPK))
                .Append(outrosCriterios)
                .ToString();
            return new mySQLite().ListT<Entidades.Pessoas>(SQLManutencao);

        }

        /// <summary>
        /// The new code is the current maximum Codigo plus one; a maximum of 41 gives 42. On
        /// success the stored row is returned with its joined city data. On failure an empty
        /// Pessoas object is returned rather than null.
        /// </summary>
        public Entidades.Pessoas Insert(Entidades.Pessoas pessoa)
        {
            pessoa.Codigo = obterNovoID();
            string SQLCommand = CommandSQL.InsertString<Entidades.Pessoas>(pessoa);
            if (new mySQLite().myExecute(SQLCommand, false).GetType() != typeof(string))
            {
                return Select("", "", pessoa.Codigo);
            }

            return new Entidades.Pessoas();
        }
        /// <summary>
        /// Deletes every person, then inserts in batches sent each time 701 items have built up,
        /// plus a final partial batch. A failed batch or any exception returns false.
        /// </summary>
        public Boolean InsertList(List<Entidades.Pessoas> itens)
        {
            try
            {
                apagarRegistros();
                int cont = 0;
                List<Entidades.Pessoas> insList = new List<Entidades.Pessoas>();
                for (int i = 0; i < itens.Count; i++)
                {
                    cont++;
                    insList.Add(itens[i]);
                    if (cont > 700)
                    {
                        var SQLCommand = CommandSQL.InsertListString<Entidades.Pessoas>(insList);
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
                    var SQLCommand = CommandSQL.InsertListString<Entidades.Pessoas>(insList);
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
        public Boolean apagarRegistros()
        {
            var ret = new mySQLite().myExecute("DELETE FROM Pessoas", false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        public List<Pessoas> Todos()
        {
            string sql = "SELECT * FROM Pessoas ORDER BY Nome";
            return new mySQLite().ListT<Pessoas>(sql);
        }
        public string obterCNPJ(int CodCliente)
        {
            return "";
        }
        public decimal obterLimiteCredito(int CodCliente)
        {
            // CodCliente is passed as parameter @p0, and the result is converted with
            // ToDecimalAndroid.
            return new mySQLite().myExecute("SELECT LimiteCredito FROM Pessoas WHERE Codigo=@p0", true, CodCliente).ToDecimalAndroid();
        }

        /// <summary>
        /// Selects only campoSelecao and reads the value back by reflection from the Pessoas
        /// property of the same name, so the name must match a property exactly. Returns null when
        /// no row matches.
        /// </summary>
        public object obterCampodAvulso(string campoSelecao, string campoCriterio
            ,string operador, string valueCriterio)
        {
            object obj = null;
            string strSQL = string.Format("SELECT {0} FROM Pessoas WHERE {1}{2}{3}"
                 , campoSelecao, campoCriterio, operador, valueCriterio);

            List<Pessoas> ent = new mySQLite().ListT<Pessoas>(strSQL);
            if (ent != null && ent.Count > 0)
            {
                return ent[0].GetType().GetProperty(campoSelecao).GetValue(ent[0], null);
            }
            
            return obj;

        }
        /// <summary>
        /// Every update through this method also sets CaminhoFoto to NULL. Value goes into the SQL
        /// as written, so text values need their own quotes.
        /// </summary>
        public bool updateField(string Field, string Value, int CodigoPK)
        {
            string SQLCommand = string.Format("UPDATE Pessoas SET {0}={1}, CaminhoFoto=NULL WHERE Codigo={2}"
                        , Field
                        , Value
                        , CodigoPK);
            var ret = new mySQLite().myExecute(SQLCommand, false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
        public int obterNovoID()
        {
            return new mySQLite().ConsultaMax("Pessoas", "Codigo") + 1;
        }
        public Boolean Update(Entidades.Pessoas obj)
        {
            var SQLCommand = CommandSQL.UpdateString<Entidades.Pessoas>(obj);

            var ret = new mySQLite().myExecute(SQLCommand, false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }

            return true;


        }
        /// <summary>
        /// Removes the row outright, unlike the Excluido flag used for addresses.
        /// </summary>
        public bool Delete(int codigo)
        {
            var ret = new mySQLite().myExecute("DELETE FROM Pessoas WHERE Codigo=" + codigo, false);
            if (ret.GetType() == typeof(string))
            {
                return false;
            }
            return true;
        }
    }
}
