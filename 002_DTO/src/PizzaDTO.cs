/*
 * Reads flavour and size products from Produtos into Pizza objects. Flavours are matched by a name
 * prefix and priced from ProdutosTBPrecoDet. Sizes are matched by family name and given slice
 * counts by their position in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DTO.AcessoDados;
using Extensions;
using ModelView;
using Entidades;

namespace DTO
{
    public class PizzaDTO
    {
        /// <summary>
        /// tamanho is used as a name prefix with its quotes doubled; null counts as empty, which
        /// matches every qualifying product.
        /// </summary>
        public List<Pizza> listaSabores(string tamanho)
        {
            var Sql = new StringBuilder()
            .Append("SELECT P.Codigo AS CodigoPizzaSabor, P.Nome AS Sabor, P.Custo AS CustoSabor, TBD.Valor AS ValorSabor ")
            .Append("FROM Produtos AS P INNER JOIN ")
            .Append("ProdutosTBPrecoDet AS TBD ON P.Codigo = TBD.CodigoProduto ")
            .Append("WHERE (P.Excluido IS NULL) AND (TBD.CodigoCab = 2) AND P.ItemCriadoPorSistema=1 AND P.CodCategoria>1 AND " )
            .AppendFormat("P.Nome LIKE '{0}%'",(tamanho ?? "").Replace("'", "''"))
            .Append(" ORDER BY P.Nome");

            return new mySQLite().ListT<Pizza>(Sql.ToString());
        }
        public List<Pizza> listaTamanhos(bool Pizza)
        {
            var familia = Pizza ? "PIZZA" : "LASANHA";
            string sql = String.Format("SELECT Codigo As CodigoPizzaSabor, Nome AS Sabor FROM Produtos WHERE (Nome LIKE '{0} %') AND (CodCategoria=1) AND (ItemCriadoPorSistema=1) ORDER BY Codigo", familia);
            var ls=new mySQLite().ListT<Pizza>(sql);
            // For pizzas, the lowest-coded size is dropped before slices are assigned. Slice
            // counts then go by position: 2, 4, 6 and 8, plus 10 and 16 for pizza. A pizza query
            // returning 7 rows ends with six sizes holding 2 through 16 slices.
            if (Pizza && ls.Count > 0)
                  ls.RemoveAt(0);

            if (ls.Count > 0)
                ls[0].QtdFatias =2;
            if (ls.Count > 1)
                ls[1].QtdFatias = 4;
            if (ls.Count > 2)
                ls[2].QtdFatias = 6;
            if (ls.Count > 3)
                ls[3].QtdFatias = 8;
            if (Pizza)
            {
                if (ls.Count > 3)
                    ls[3].QtdFatias = 8;
                if (ls.Count > 4)
                    ls[4].QtdFatias = 10;
                if (ls.Count > 5)
                    ls[5].QtdFatias = 16;
            }

            return ls;
        }
        
    }
}
