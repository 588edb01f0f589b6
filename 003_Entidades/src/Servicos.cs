/*
 * Service-order records: a header that ties a client, equipment, technician and status to entry,
 * forecast, conclusion and return dates, plus a header-to-parameter link and two simple name lists
 * for equipment and parameters. Every attribute is written with its full namespace, since the file
 * imports only System.
 */
namespace Entidades
{
    using System;

    /// <summary>
    /// TelefoneCliente is capped at 11 characters; every date and CodigoMarca, CodigoStatus and
    /// CodVendasCab may be null.
    /// </summary>
    public class Servicos_Cab
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Codigo { get; set; }
        public int CodPessoaCliente { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(11)]
        public string TelefoneCliente { get; set; }
        public int NumeroOs { get; set; }
        public Nullable<System.DateTime> DataEntrada { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string NumeroSerie { get; set; }
        public int CodigoEquipamento { get; set; }
        public Nullable<int> CodigoMarca { get; set; }
        public int CodPessoaTecnico { get; set; }
        public Nullable<System.DateTime> PrevisaoEntrega { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string EntregarEqptoPara { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string DefeitoReclamado { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string ConclusaoTecnica { get; set; }
        public Nullable<System.DateTime> DataConclusao { get; set; }
        public Nullable<System.DateTime> DevolvidoCliente { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public Nullable<int> CodigoStatus { get; set; }
        public Nullable<int> CodVendasCab { get; set; }
    }

    public class Servicos_Cab_Param
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not generate CodigoCab, so the
        /// caller must set it, and as the key it allows one row per header.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public int CodigoCab { get; set; }
        public Nullable<int> CodigoParametro { get; set; }
    }

    public class Servicos_Equipamentos
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Codigo { get; set; }
        /// <summary>
        /// Required rejects null or empty names, capped at 255 characters; Servicos_Parametros
        /// follows the same rule.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Nome { get; set; }
    }

    public class Servicos_Parametros
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Codigo { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string Nome { get; set; }
    }
}
