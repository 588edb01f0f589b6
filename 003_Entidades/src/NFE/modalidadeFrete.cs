using System.Collections.Generic;


namespace Entidades.NFE
{
    /// <summary>
    /// Freight modes. The same object carries both the fields and the list factory.
    /// </summary>
    public class modalidadeFrete
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
        public bool MDFe { get; set; }

        /// <summary>
        /// Code 0 appears twice; the second entry is marked MDFe, so code alone does not pick a
        /// single entry.
        /// </summary>
        public List<modalidadeFrete> Todos()
        {
            return new List<modalidadeFrete>
            {
                new modalidadeFrete {Codigo = 0, Descricao = "Por conta do emitente."},
                new modalidadeFrete
                {Codigo = 0, Descricao = "Por conta do emitente - MDFe", MDFe = true},
                new modalidadeFrete {Codigo = 1, Descricao = "Por conta do destinatário."},
                new modalidadeFrete {Codigo = 2, Descricao = "Por conta de terceiros."},
                new modalidadeFrete {Codigo = 9, Descricao = "Sem Frete."}
            };
        }
    }
}
