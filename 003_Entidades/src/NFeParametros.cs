/*
 * Configuration row keyed by the ModeloNF string, so each model has at most one row. It holds
 * emission, environment, version, certificate, contingency, SEFAZ URL, CSC and polling settings.
 * Most are length-capped strings and a few are nullable ints.
 */
namespace Entidades
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class NFeParametros
    {
        [Key]
        [StringLength(3)]
        public string ModeloNF { get; set; }//Nota Fiscal Modelo (55) NFe, (65) NFCe, (59) SAT

        [StringLength(3)]
        public string TipoEmissao { get; set; }

        [StringLength(1)]
        public string TipoAmbiente { get; set; }//TipoAmbiente 1 Produção 2 Homologação

        [StringLength(10)]
        public string VersaoProc { get; set; } //Versão do processo Emissão de NFCe 2.0.1

        /// <summary>
        /// TimeoutWS, NumBuscaLote and TempoEsperaBusca are nullable, so readers need their own
        /// fallback when a row leaves them empty.
        /// </summary>
        public int? TimeoutWS { get; set; }

        [StringLength(200)]
        public string SenhaCertificado { get; set; }

        [StringLength(256)]
        public string JustContigencia { get; set; }

        [StringLength(200)]
        public string UrlSefazQrcode { get; set; }

        [StringLength(200)]
        public string UrlSefazConsultaChave { get; set; }

        [StringLength(100)]
        public string TokenCSC { get; set; }

        [StringLength(10)]
        public string IdentificadorCSC { get; set; }

        /// <summary>
        /// StringLength(1) allows a single-character flag.
        /// </summary>
        [StringLength(1)]
        public string IndSincNFe { get; set; }

        public int? NumBuscaLote { get; set; }

        public int? TempoEsperaBusca { get; set; }
    }
}
