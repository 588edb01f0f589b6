/*
 * Entity for a manifest header: vehicle code, environment and issuer types, series, number, check
 * digit, emission and receipt times kept as strings, receipt and protocol numbers, access key,
 * digest value, Descarregou, and the user, timestamp and Excluido fields.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MDFeCab
    {
        [Key]
        public int Codigo { get; set; }


        /// <summary>
        /// Required on a non-nullable int is satisfied even by 0, so here and on nMDF and
        /// CodigoUsuario it never fails; only the Required strings can.
        /// </summary>
        [Required(ErrorMessage = "MDFeCab > Campo (Código do veiculo) é requerido")]
        public int CodigoVeiculo { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Tipo do ambiente) é requerido")]
        public string TpAmb { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Tipo do emitente) é requerido")]
        public string TpEmit { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Serie) é requerido")]
        public string Serie { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Número do Manifesto) é requerido")]
        public int nMDF { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Digito Verificador) é requerido")]
        public string cDV { get; set; }

        /// <summary>
        /// Times are plain strings, so no format is enforced; Required rejects null, empty or
        /// whitespace-only text.
        /// </summary>
        [Required(ErrorMessage = "MDFeCab > Campo (Data/Hora da Emissão) é requerido")]
        public string dhEmi { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Data/Hora do recebimento) é requerido")]
        public string dhRecbto { get; set; }

        /// <summary>
        /// nRec, chMDFe and nProt have no Required, so validation accepts a header without them.
        /// </summary>
        public string nRec { get; set; }

        public string chMDFe { get; set; }

        public string nProt { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Digest Value) é requerido")]
        public string digVal { get; set; }

        public Boolean? Descarregou { get; set; }
        
        public Boolean? Excluido { get; set; }

        [Required(ErrorMessage = "MDFeCab > Campo (Código do usuário) é requerido")]
        public int CodigoUsuario { get; set; }

        public DateTime Agora { get; set; }
    }
}
