#region


#endregion

namespace Entidades.NFE.DistribuicaoDFe
{
    /// <summary>
    /// Invoice issued to the company, extended with local linking and notes.
    /// </summary>
    public class NFeDestinadas : resConsDest
    {
        //usado para vincular o produto do fornecedor ao produto interno
        public int CodigoProduto { get; set; }

        //campo para gravar observacao relativa a nfe neste momento servira para gravar o motivo da recusa
        public string Observacao { get; set; }
        public string Comprador { get; set; }

        public NFeDestinadas()
        {
            // Observacao starts empty, never null.
            Observacao = string.Empty;
        }
    }
}
