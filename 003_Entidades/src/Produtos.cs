/*
 * Defines the product entities and the records that hang off a product by code, such as tax rows,
 * price tables, packaging, serial lots and composition links, mostly as data-annotated property
 * bags. Produtos is the central type: next to its stored columns it carries extra values and child
 * collections marked with the Field attribute's NotFieldTable flag, all created empty so callers
 * can add to them without null checks. Produtos is the only type here that raises change
 * notifications. ProdutosImpostos is the one type with logic, filling fixed tax defaults and a
 * rounded total tax from an item total and a percentage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ModelView;
using Config;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Entidades
{
    /// <summary>
    /// Nome and CodTipo notify through RaisePropertyChanged, and Qtd and Combustivel_CodigoANP
    /// through SetProperty; both raise the PropertyChanged event inherited from NotifyBase, and
    /// RaisePropertyChanged also the one declared in this class.
    /// </summary>
    public class Produtos : NotifyBase
    {
        /// <summary>
        /// Backing fields are the only storage for Nome, CodTipo, Excluido, ItemCriadoPorSistema,
        /// Qtd and Combustivel_CodigoANP, so writing them directly skips both the change events and
        /// the false-to-null coercion of the two flags.
        /// </summary>
        [Required]
        [StringLength(255)]
        private string nome;
        private int codTipo;
        private bool? excluido;
        private bool? itemCriadoPorSistema;
        private decimal _qtd;
        private string _combustivel_CodigoANP;

        /// <summary>
        /// Gives Embalagem, Composicao and TabPrecoPorQtde fresh empty objects so code that adds to
        /// them never meets null; the field initializer of TabPrecoPorQtde runs before this body,
        /// and its list is then replaced by this one.
        /// </summary>
        public Produtos()
        {
            Embalagem = new ProdutosOutrasEmb();
            Composicao = new List<Produtos_MatPrimaComposicao>();
            TabPrecoPorQtde = new List<ProdutosTBPrecoDet>();
        }

        /// <summary>
        /// The key is marked twice, as the data-annotations Key and through the Field attribute's
        /// IsPrimaryKey flag; keep both in step if the key moves.
        /// </summary>
        [Key]
        [Field(IsPrimaryKey = true)]
        [Required]
        public int Codigo { get; set; }

        [Required(ErrorMessage = "Campo <Código de Barras> é obrigatório")]
        public long CodBarra { get; set; }

        /// <summary>
        /// Required rejects null and empty strings by default and StringLength caps the text at 30
        /// characters; neither acts until the object is validated.
        /// </summary>
        [StringLength(30),Required(ErrorMessage = "Campo <Código da Empresa> é obrigatório")]
        public string CodEmpresa { get; set; }

        [StringLength(30)]
        public string CodFornecedor { get; set; }

        [StringLength(30)]
        public string CodFabrica { get; set; }

        [Required(ErrorMessage = "Campo <Nome> é obrigatório")]
        public string Nome
        {
            get { return nome; }
            // The inequality test means assigning the same text again raises nothing;
            // CallerMemberName hands "Nome" to RaisePropertyChanged.
            set { if (nome != value) { nome = value; RaisePropertyChanged();} }
        }

        [StringLength(255)]
        public string Apelido { get; set; }

        /// <summary>
        /// The range starts at 1, so an unset code, the int default 0, fails validation; CodMarca,
        /// CodFamilia, CodTipo and CodigoUsuario follow the same rule.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Campo <Código da categoria> deve ser acima de um")]
        public int CodCategoria { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "Campo <Código da marca> deve ser acima de um")]
        public int CodMarca { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "Campo <Código da familia> deve ser acima de um")]
        public int CodFamilia { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "Campo <Código do tipo> deve ser acima de um")]
        public int CodTipo
        {
            get { return codTipo; }
            // As with Nome, only a changed value raises an event, named "CodTipo" here.
            set { if (codTipo != value) { codTipo = value; RaisePropertyChanged();} }
        }

        [StringLength(8)]
        public string NCM { get; set; }

        /// <summary>
        /// Maps to a money column, which keeps four decimal places.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal Custo { get; set; }

		public string CstIPI { get; set; }

        public string CstPisCofins { get; set; }

        public decimal AliqIPI { get; set; }

        public decimal PercLucro { get; set; }

        public bool? IncidenciaPisCofins { get; set; }
            
        [StringLength(50)]
        public string Referencia { get; set; }

        [StringLength(255)]
        public string PosicaoFisica { get; set; }

        [StringLength(255)]
        public string Aplicacao { get; set; }
        
        public string CEST { get; set; }

        [StringLength(5)]
        public string UNMED { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "Campo <Código do usuário> deve ser acima de um")]
        public int CodigoUsuario { get; set; }

        public bool? Excluido
        {
            get { return excluido; }
            // Coerces false to null, so the flag only ever holds true or null: setting false and
            // reading it back gives null.
            set { excluido = (value == false) ? null : value; }
        }

        public DateTime? Agora { get; set; }

        public decimal? RemuneracaoProducao { get; set; }

        public bool? ItemCriadoPorSistema
        {
            get { return itemCriadoPorSistema; }
            // Same coercion as Excluido: false is stored as null.
            set { itemCriadoPorSistema = (value == false) ? null : value; }
        }

		#region PropriedadeTabela
		/// <summary>
		/// From here to the end of the region, all but EstoqueMinimo carry NotFieldTable, which
		/// sets them apart from the stored columns above; they hold values such as nomeFamilia,
		/// Estoque, valorVenda and the ICMS and CFOP settings alongside a product.
		/// </summary>
		[Field(NotFieldTable = true)]
        public string nomeFamilia { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeCategoria { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeMarca { get; set; }

        [Field(NotFieldTable = true)]
        public decimal Estoque { get; set; }

        [Field(NotFieldTable = true)]
        public decimal valorVenda { get; set; }

        [Field(NotFieldTable = true)]
        public bool ItemPromocional { get; set; }

        [Field(NotFieldTable = true)]
        public string OBSItem { get; set; }

        [Field(NotFieldTable = true)]
        public decimal Qtd
        {
            get { return _qtd; }
            // SetProperty lives in NotifyBase, and a base class cannot invoke the PropertyChanged
            // event declared in this class, so subscribers to that event never hear Qtd change.
            set { SetProperty(ref _qtd, value); }
        }

        [Field(NotFieldTable = true)]
        public DateTime dataCadastro { get; set; }

        [Field(NotFieldTable = true)]
        public string Usuario { get; set; }

        [Field(NotFieldTable = true)]
        public int CodTabPreco { get; set; }

        /// <summary>
        /// Set by the constructor, so a new product always has an Embalagem to fill.
        /// </summary>
        [Field(NotFieldTable = true)]
        public ProdutosOutrasEmb Embalagem { get; set; }

        [Field(NotFieldTable = true)]
        public bool FastFood { get; set; }

        /// <summary>
        /// Each entry links CodigoProduto to CodigoMatPrima with a quantity and a link kind read
        /// through its Tipo.
        /// </summary>
        [Field(NotFieldTable = true)]
        public List<Produtos_MatPrimaComposicao> Composicao { get; set; }

        //relacionado com item vendido
        [Field(NotFieldTable = true)]
        public decimal ValorIPI { get; set; }

        //relacionado com item vendido
        [Field(NotFieldTable = true)]
        public bool ItemSelecionado { get; set; }

        [Field(NotFieldTable = true)]
        public decimal AliqICMS { get; set; }

        [Field(NotFieldTable = true)]
        public decimal RBCIdentro { get; set; }

        [Field(NotFieldTable = true)]
        public decimal RBCIfora { get; set; }

        [Field(NotFieldTable = true)]
        public string CstIcms { get; set; }

        [Field(NotFieldTable = true)]
        public string CFOPin { get; set; }

        [Field(NotFieldTable = true)]
        public string CFOPout { get; set; }

        /// <summary>
        /// Unlike the rest of the region, EstoqueMinimo has no NotFieldTable marker.
        /// </summary>
        public decimal EstoqueMinimo { get; set; }

		#endregion

		#region propride inotifynotify

		/// <summary>
		/// Declared next to the event inherited from NotifyBase; subscribing through a
		/// Produtos-typed reference attaches to this one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises this class's event first, then the inherited one through OnPropertyChanged; the
		/// null-conditional Invoke skips the first step when nothing has subscribed here.
		/// </summary>
		private void RaisePropertyChanged([CallerMemberName] string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
            // The event inherited from NotifyBase, the one a bound view subscribes to.
            OnPropertyChanged(prop);
        }

        #endregion

        /// <summary>
        /// These are public fields, not properties, each started inline, so a new product begins
        /// with empty lists and an empty Icms object.
        /// </summary>
        [Field(NotFieldTable = true)]
        public List<Produtos> MateriaPrima = new List<Produtos>();

        [Field(NotFieldTable = true)]
        public List<ProdutosOutrasEmb> OutrasEmb = new List<ProdutosOutrasEmb>();

        [Field(NotFieldTable = true)]
        public List<ProdutosImpCfop> CfopVenda = new List<ProdutosImpCfop>();

        [Field(NotFieldTable = true)]
        public List<ProdutosImpIcms> IcmsVenda = new List<ProdutosImpIcms>();

        /// <summary>
        /// A single ICMS row held next to the IcmsVenda list of the same type.
        /// </summary>
        [Field(NotFieldTable = true)]
        public ProdutosImpIcms Icms = new ProdutosImpIcms();

        [Field(NotFieldTable = true)]
        public List<ProdutosTBPrecoDet> TabPrecos = new List<ProdutosTBPrecoDet>();

        [Field(NotFieldTable = true)]
        public List<ProdutosTBPrecoDet> TabPrecoPorQtde = new List<ProdutosTBPrecoDet>();

        /// <summary>
        /// Carries no Field attribute, unlike the notifying Qtd, and notifies through SetProperty,
        /// so only the inherited event fires.
        /// </summary>
        public string Combustivel_CodigoANP
        {
            get { return _combustivel_CodigoANP; }
            set { SetProperty(ref _combustivel_CodigoANP, value); }
        }
    }

    /// <summary>
    /// Per-product attributes tied by CodProduto; Cor is marked NotFieldTable and sits beside the
    /// numeric CodCor.
    /// </summary>
    public class ProdutosCaracteristicas
    {
        [Key]
        public int Codigo { get; set; }
        public int CodProduto { get; set; }
        public int CodCor { get; set; }
        [StringLength(50)]
        public string Dimensao { get; set; }
        public Nullable<decimal> Peso { get; set; }
        public Nullable<decimal> Qtd { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        [StringLength(255)]
        public string PosicaoFisica { get; set; }
        [StringLength(200)]
        public string CaminhoFoto { get; set; }
        [Field(NotFieldTable = true)]
        public string Cor { get; set; }
    }

    /// <summary>
    /// CodigoProduto ties a car record to a product; the region below holds CodMarca, Modelo and
    /// two values marked NotFieldTable.
    /// </summary>
    public class ProdutosCarro
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodigoProduto { get; set; }
        public int CodPessoa { get; set; }
        public int CodCor { get; set; }
        public int QtdPortas { get; set; }
        public int KM { get; set; }
        public int Ano { get; set; }
        public string TipoComBustivel { get; set; }
        public string TipoDirecao { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public bool VidrosEletricos { get; set; }
        public bool ArCondicionado { get; set; }

        #region PropriedadeTabela
        [Field(NotFieldTable = true)]
        public int CodMarca { get; set; }

        [Field(NotFieldTable = true)]
        public string Modelo { get; set; }

        [Field(NotFieldTable = true)]
        public decimal valorCusto { get; set; }

        [Field(NotFieldTable = true)]
        public decimal valorVenda { get; set; }
        #endregion
    }

    /// <summary>
    /// CodFamilia holds a family code as a plain int, with no range check.
    /// </summary>
    public class ProdutosCategorias
    {
        [Key]
        public int Codigo { get; set; }
        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
        public int CodFamilia { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }

        [StringLength(255)]
        public string CaminhoFoto { get; set; }
    }

    /// <summary>
    /// CodigoProduto and CodigoUsuario must be at least 1 and CodTipo between 1 and 4 inclusive, so
    /// a new object with all defaults fails three checks; ProdutoCodigo must be non-empty, and
    /// Agora is non-nullable, starting at DateTime.MinValue.
    /// </summary>
    public class ProdutosCodigo
    {
        [Key]
        public int Codigo { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "O Código do produto (PK) deve estar acima de 1")]
        public int CodigoProduto { get; set; }

        [Required(ErrorMessage = "Campo código do produto obrigatório")]
        public string ProdutoCodigo { get; set; }

        public bool? Excluido { get; set; }

        [Range(1, int.MaxValue, ErrorMessage = "O Código do usuário deve estar acima de 1")]
        public int CodigoUsuario { get; set; }

        public DateTime Agora { get; set; }

        [Range(1, 4, ErrorMessage = "O Tipo do código deve estar entre 1 e 4")]
        public int CodTipo { get; set; }
    }
    /// <summary>
    /// The Table attribute fixes the mapped table name.
    /// </summary>
    [Table("ProdutosFamilia")]
    public class ProdutosFamilia
    {
        [Key]
        public int Codigo { get; set; }
        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
        [StringLength(255)]
        public string CaminhoFoto { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }

        [StringLength(255)]
        public string Apelido { get; set; }
    }

    /// <summary>
    /// One CFOP pair per product and UFEmissao, with TipoMov as free text.
    /// </summary>
    public class ProdutosImpCfop
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodProduto { get; set; }
        public string UFEmissao { get; set; }
        public string CfopIn { get; set; }
        public string CfopOut { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public int CodigoUsuario { get; set; }
        public System.DateTime Agora { get; set; }

        //entrada ou saida
        public string TipoMov { get; set; }
    }

    /// <summary>
    /// One ICMS row per product and UFDest, holding CST, rate, base reduction and MVA percentage;
    /// ConsFinal may be null.
    /// </summary>
    public class ProdutosImpIcms
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodProduto { get; set; }
        public string UFDest { get; set; }
        public string Cst { get; set; }
        public decimal Aliq { get; set; }
        public decimal RedBCI { get; set; }
        public decimal percMVA { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public int CodigoUsuario { get; set; }
        public System.DateTime Agora { get; set; }
        public Nullable<bool> ConsFinal { get; set; }
    }
    /// <summary>
    /// Despite its name, this class maps to the VendasDetImp table through the Table attribute.
    /// </summary>
    [Table("VendasDetImp")]
    public class ProdutosImpostos
    {
        /// <summary>
        /// Leaves every member at its default; the two-argument constructor chains here first.
        /// </summary>
        public ProdutosImpostos()
        {
            
        }
        /// <summary>
        /// Computes the total tax from the item total and a percentage, then sets fixed defaults;
        /// members it does not touch, such as AliqICMS, ValorIcms, NCM and CFOP, stay 0 or null for
        /// the caller to fill.
        /// </summary>
        public ProdutosImpostos(decimal? totalItem,decimal NcmIncidente):this()
        {
            // A null total throws a plain Exception before any member is set.
            if (totalItem == null) throw new Exception("Total do item não pode ser nulo");

            #region impostos

            // Example: a total of 250.00 at 12.37 gives 30.925, which Math.Round on decimal rounds
            // to even by default, giving 30.92.
            ValorTotTributo = Math.Round((totalItem.Value * NcmIncidente / 100), 2);
            // Fixed values; ModBCIcms holds 3 as a decimal while ModBCST holds "3" as a string.
            Origem = 0;
            CSTipi = "00";
            ValorBCIpi = 0;
            ValorIpi = 0;
            ModBCIcms = 3;
            PercRedBCIcms = 0;
            ModBCST = "3";
            ValorBCPis = 0;
            PercMVASubstTrib = 0;
            AliqIcmsSubstTrib = 0;
            ValorBCSubstTrib = 0;
            ValorIcmsSubstTrib = 0;

            #endregion
        }

        /// <summary>
        /// Only the Field attribute marks the key here; there is no data-annotations Key.
        /// </summary>
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public int SeqItem { get; set; }
        public decimal AliqICMS { get; set; }
        public decimal AliqIpi { get; set; }
        public string CstICMS { get; set; }
        public decimal AliqPis { get; set; }
        public decimal AliqCofins { get; set; }
        public string CSTipi { get; set; }
        public string NCM { get; set; }
        public string CFOP { get; set; }
        public int Origem { get; set; }
        public decimal ModBCIcms { get; set; }
        public decimal PercRedBCIcms { get; set; }
        public decimal ValorBCIcms { get; set; }
        public decimal ValorIcms { get; set; }
        public string ModBCST { get; set; }
        public decimal PercMVASubstTrib { get; set; }
        public decimal AliqIcmsSubstTrib { get; set; }
        public decimal ValorBCSubstTrib { get; set; }
        public decimal ValorIcmsSubstTrib { get; set; }
        public decimal ValorBCIpi { get; set; }
        public decimal ValorIpi { get; set; }
        public decimal ValorBCPis { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorBCCofins { get; set; }
        public decimal ValorCofins { get; set; }
        public string CstPis { get; set; }
        public string CstCofins { get; set; }
        public decimal ValorTotTributo { get; set; }
    }

    /// <summary>
    /// Nome and CaminhoFoto are capped at 255 characters; Servico may be null.
    /// </summary>
    public class ProdutosMarcas
    {
        [Key]
        public int Codigo { get; set; }
        [StringLength(255)]
        public string Nome { get; set; }
        [StringLength(255)]
        public string CaminhoFoto { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public Nullable<bool> Servico { get; set; }
    }

    /// <summary>
    /// The Table attribute fixes the mapped table name.
    /// </summary>
    [Table("ProdutosNumSerie")]
    public class ProdutosNumSerie
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoProduto { get; set; }

        /// <summary>
        /// Mapped to a date column, so only the date part of Validade is kept.
        /// </summary>
        [Column(TypeName ="date")]
        public DateTime? Validade { get; set; }

        [StringLength(20)]
        public string NumLote { get; set; }
        /// <summary>
        /// NumSerieIni and NumSerieFinal may each be null independently.
        /// </summary>
        public int? NumSerieIni { get; set; }
        public int CodigoUsuario { get; set; }
        public bool? Excluido { get; set; }
        public DateTime? Agora { get; set; }
        public int? NumSerieFinal { get; set; }
    }

    /// <summary>
    /// Another unit of measure for a product, with FatorConversao and its own ValorVenda; ML is
    /// marked NotFieldTable.
    /// </summary>
    public class ProdutosOutrasEmb
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoProduto { get; set; }
        public string UnMed { get; set; }
        public decimal FatorConversao { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> ConversaoEntrada { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public decimal ValorVenda { get; set; }

        [Field(NotFieldTable = true)]
        public decimal ML { get; set; }
    }
    /// <summary>
    /// ML, MLminima and DescontoMax are plain decimals with no range checks; TabSistema may be
    /// null.
    /// </summary>
    [Table("ProdutosTBPrecoCab")]
    public class ProdutosTBPrecoCab
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        [Required]
        [StringLength(255)]
        public string Nome { get; set; }
        public decimal ML { get; set; }
        public decimal MLminima { get; set; }
        public decimal DescontoMax { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> TabSistema { get; set; }
    }
    /// <summary>
    /// Valor and ValorMinimo map to money columns, ValorMinimo allowing null; nomeTabPreco,
    /// nomeProduto and AteQtd are not columns.
    /// </summary>
    [Table("ProdutosTBPrecoDet")]
    public class ProdutosTBPrecoDet
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public int CodigoProduto { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        [Column(TypeName = "money")]
        public decimal Valor { get; set; }

        [Column(TypeName = "money")]
        public decimal? ValorMinimo { get; set; }

        #region propride
        [Field(NotFieldTable = true)]
        public string nomeTabPreco { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeProduto { get; set; }

        [Field(NotFieldTable = true)]
        public int AteQtd { get; set; }
        #endregion

        public DateTime? Vencimento { get; set; }
    }
    [Table("ProdutosTBPrecoFormasPgto")]
    public class ProdutosTBPrecoFormasPgto
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoCab { get; set; }
        public int FormaPgto { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
    }

    /// <summary>
    /// Agora is non-nullable here, unlike most of the records above.
    /// </summary>
    public class ProdutosTinta
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoProduto { get; set; }
        public string Embalagem { get; set; }
        public decimal QtdEmb { get; set; }
        public string UnMed { get; set; }
        public int CodFamilia { get; set; }
        public int CodCor { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public System.DateTime Agora { get; set; }
        public int CodigoUsuario { get; set; }
    }
    /// <summary>
    /// CFOP_DentroUF and CFOP_ForaUF are free text with no length check.
    /// </summary>
    [Table("ProdutosTipo")]
    public class ProdutosTipo
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }

        [StringLength(50)]
        public string Nome { get; set; }

        public string CFOP_DentroUF { get; set; }
        public string CFOP_ForaUF { get; set; }
    }
    /// <summary>
    /// Links a product to another by CodigoProduto and CodigoMatPrima, with the kind of link stored
    /// as the int CodTipo.
    /// </summary>
    public class Produtos_MatPrimaComposicao
    {
        /// <summary>
        /// Member order fixes the values: Indefinido is 0 and Compativeis is 4.
        /// </summary>
        public enum TipoLigacao
        {
            Indefinido,
            ComposicaoMatPrima,
            VendaCasada,
            Similares,
            Compativeis
        }

        [Key]
        public int Codigo { get; set; }
        public decimal Qtde { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public int CodigoProduto { get; set; }
        public int CodigoMatPrima { get; set; }
        public int CodTipo { get; set; }

        #region propridades tabela
        [Field(NotFieldTable = true)]
        public string nomeProduto { get; set; }

        [Field(NotFieldTable = true)]
        public string nomeMatPrima { get; set; }

        [Field(NotFieldTable = true)]
        public decimal Custo { get; set; }

        [Field(NotFieldTable = true)]
        public decimal Total { get; set; }

        /// <summary>
        /// Casts CodTipo with no check: 2 reads as VendaCasada, and a value outside 0 to 4 gives an
        /// unnamed enum value rather than an exception.
        /// </summary>
        [Field(NotFieldTable = true)]
        public TipoLigacao Tipo => (TipoLigacao)CodTipo;
        #endregion
    }
   
    /// <summary>
    /// Links CodigoOrigem to CodigoDestino; Compativel may be null.
    /// </summary>
    public class Produtos_SimilarCompat
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoOrigem { get; set; }
        public int CodigoDestino { get; set; }
        public int CodigoUsuario { get; set; }
        public Nullable<bool> Excluido { get; set; }
        public Nullable<System.DateTime> Agora { get; set; }
        public Nullable<bool> Compativel { get; set; }
    }

    #region fastfood

    /// <summary>
    /// Holds a Valor together with a QtdeDe and QtdeAte pair, with no check that QtdeDe stays at or
    /// below QtdeAte.
    /// </summary>
    public class ProdutoTecido
    {
        public int Codigo { get; set; }
        public int CodModelo { get; set; }
        public int CodTecido { get; set; }
        public decimal QtdeDe { get; set; }
        public decimal QtdeAte { get; set; }
        public decimal Valor { get; set; }
    }
    #endregion
}
