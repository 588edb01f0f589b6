using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Xml;

namespace Config
{
    /// <summary>
    /// Saves a getConfig instance as XML and loads it back. The same file name must be used for
    /// both calls; this class does not pick or remember a path.
    /// </summary>
    public  class ConfigUpdate
    {
        /// <summary>
        /// Instanciar um objeto para salvar as configurações
        /// </summary>
        public getConfig myConfig { get; set; }

        /// <summary>
        /// Construtor setando o objeto para salvar
        /// </summary>
        /// <param name="config"></param>
        public ConfigUpdate(getConfig config)
        {
            //setar para usar
            myConfig = config;
        }

        /// <summary>
        /// Método para salvar as configurações do PDV
        /// </summary>
        /// <param name="FileName"></param>
        public void SetConfigXML( string FileName)
        {
            // XmlSerializer writes only public read/write properties and public fields, so the
            // private _impressoraPDV and the [XmlIgnore] ImprimirValeTroca are never stored and
            // come back with their default values after a load.
            XmlSerializer SerializarXML = new XmlSerializer(typeof(getConfig));
            // The whole document is built in memory first, so a serializer exception here leaves
            // the existing file on disk untouched; the file is only opened and truncated further
            // down.
            MemoryStream ms = new MemoryStream();            
            // Encoding.Unicode makes the file UTF-16 with a byte order mark, which XmlReader
            // detects on load, so GetConfig reads it back without being told the encoding.
            StreamWriter sw = new StreamWriter(ms, Encoding.Unicode);
            // The StreamWriter is never flushed or closed, so the length read below covers only
            // what the writer has already pushed into the MemoryStream; output still held in its
            // buffer does not reach the file.
            SerializarXML.Serialize(sw, myConfig);

            //antes de trancar o arquivo, criar algumas pastas
            CriarPastas();
                        
            // Convert.ToInt32 throws OverflowException if the stream exceeds int.MaxValue bytes,
            // about 2 GB, far beyond any realistic size for this document.
            int bytes = Convert.ToInt32(ms.Length);
            byte[] buffer = new byte[bytes];
            // Serializing left the stream position at its end, so it must be rewound or Read would
            // copy nothing and the file would be written empty.
            ms.Seek(0, SeekOrigin.Begin);
            // On a MemoryStream a single Read returns every requested byte that is available, so
            // one call fills the whole buffer.
            ms.Read(buffer, 0, bytes); 
            // FileMode.Create truncates an existing file or creates a new one, and the using block
            // closes the file even if Write throws. A missing parent directory or a read-only file
            // makes File.Open throw to the caller.
            using (var writer = new BinaryWriter(File.Open(FileName, FileMode.Create)))
            {
                // Writes the raw bytes, byte order mark included, with no length prefix, because
                // BinaryWriter.Write(byte[]) adds none; the file is plain XML text.
                writer.Write(buffer);
            }
        }

        /// <summary>
        /// Método para recuperar as configurações
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static getConfig GetConfig(string FileName)
        {           
            // Stays null only if Deserialize throws, and then the exception leaves the method, so
            // a successful call never returns null.
            getConfig Config = null;

            XmlSerializer myDeserializeXml = new  XmlSerializer(typeof(getConfig));
            // XmlReader.Create throws if the file is missing, and Deserialize throws
            // InvalidOperationException on malformed XML; neither is caught here, so the caller
            // must handle a first run or a damaged file.
            using (XmlReader reader = XmlReader.Create(FileName))
            {
                // Elements absent from the file keep the values set by the constructors and field
                // initializers, so a file saved before a property existed still loads, with that
                // property at its default.
                Config = (getConfig)myDeserializeXml.Deserialize(reader);
            }

            return Config;
        }

        /// <summary>
        /// Criar algumas pastas se não existirem
        /// </summary>
        private void CriarPastas()
        {
            // Runs between serializing and writing, so an invalid folder path cannot stop the
            // settings from being saved.
            try
            {
                // The checks run in order inside one try, so if one folder fails (bad path, no
                // permission, unreachable network share) the folders after it are not created on
                // this save either.
                if (!string.IsNullOrEmpty(myConfig.LocalBackup1) && !Directory.Exists(myConfig.LocalBackup1))
                {
                    // CreateDirectory also builds any missing parent folders along the path.
                    Directory.CreateDirectory(myConfig.LocalBackup1);
                }
                if (!string.IsNullOrEmpty(myConfig.LocalBackup2) && !Directory.Exists(myConfig.LocalBackup2))
                {
                    Directory.CreateDirectory(myConfig.LocalBackup2);
                }
                //pasta para salvar as imagens
                if (!string.IsNullOrEmpty(myConfig.EnderecoPastaPublica) && !Directory.Exists(myConfig.EnderecoPastaPublica))
                {
                    Directory.CreateDirectory(myConfig.EnderecoPastaPublica);
                }
                //pasta para importar xml
                if (!string.IsNullOrEmpty(myConfig.LocalRepositorioXML) && !Directory.Exists(myConfig.LocalRepositorioXML))
                {
                    Directory.CreateDirectory(myConfig.LocalRepositorioXML);
                }

            }
            catch (Exception)
            {

            }
        }


    }

    /// <summary>
    /// Classe de configuração do DELIVERY
    /// </summary>
    [Serializable]
    public class DeliveryConfig
    {
        /// <summary>
        /// Inicializar as collections
        /// </summary>
        public DeliveryConfig()
        {
            // XmlSerializer reuses a list the constructor has already created and adds the stored
            // items to it, so these lists are never null after a load, even when the file has no
            // entries.
            this.TamanhosPizza = new System.Collections.Generic.List<PizzaTamanho>();
            this.TamanhosLasanha = new System.Collections.Generic.List<PizzaTamanho>();
        }

        /// <summary>
        /// Ramo de atividade da empresa
        /// </summary>
        /// 
        public string RamoAtividade { get; set; }
        /// <summary>
        /// Indica se a tela deverá carregar no "layout" com Grid e os produtos por categoria, incluindo botões
        /// de grupo de produtos (Ex Pizzaria)
        /// </summary>
        public bool LayoutModoTouch { get; set; }
        /// <summary>
        /// Indica se a tela deverá carregar no "layout" clássico com a busca de produtos por linha., ao invés 
        /// do Layout Touch (Ativação automática quando museleServer = false)
        /// </summary>
        public bool LayoutModoNormal { get; set; }
        /// <summary>
        /// Imprimir a composição do produto (Sabores inclusos, como borda, baunilha etc.) (Utilizado nos mas de 3 estados comentados abaixo)
        /// </summary>
        public bool ImprimirComposicaoProduto { get; set; }
        /// <summary>
        /// Imprimir o item (cozinhha) apenas ao fechar a conta
        /// </summary>
        public bool ImprimirAoFecharConta { get; set; }
        /// <summary>
        /// Solicitar a senha uma única vez, quando abrir a tela para pedir
        /// </summary>
        public bool SolicitaSenha1Vez { get; set; }
        /// <summary>
        /// PCSERVER / Configuração Client (True=Server/False=Cliente)
        /// </summary>
        public bool PCServidor { get; set; }
        /// <summary>
        /// Disponivel em Server/Cliente Delivery
        /// </summary>
        public bool SolicitaSenha = true;
        /// <summary>
        /// Modo de digitação por ficha (Acrescentar os mesmo itens no mesmo delivery)
        /// </summary>
        public bool ModoFicha { get; set; }
        /// <summary>
        /// Agrupar os produtos por códigos... Não imprime os itens repetidos separadamente
        /// nos modos de digitação -> clssico e touch screen
        /// </summary>
        public bool ImprimeItensAgrupados { get; set; }
        /// <summary>
        /// Cobrar 10% de taxa de serviço ao fechar a conta Delivery (Aplica automático no DeliveryCadastroItem)
        /// </summary>
        public bool CobrarTaxaServico { get; set; }
        /// <summary>
        /// Permite notificar a recepção sobre comandas prontas para serem servidas (ValidaSenha.cs)
        /// </summary>
        public bool NotificaSenhas { get; set; }
        /// <summary>
        /// Indica que é o número da senha no delivery (Pedido por seqüencia do dia) SenhasDeliveries.cs
        /// </summary>
        public int numeroSenha { get; set; }
        /// <summary>
        /// Salvar o pedido sucessivamente... (Minutos - A Definir) (Delivery é que manda fazer esta referência de tempo)
        /// </summary>
        public int BackupAutoMinutos { get; set; }
        /// <summary>
        /// Permite importar automaticamente os itens quando o código enviado não estiver na tabela de relacionamento do pedido...
        /// (Ex. Consultar extended por código de delivery (ITENSCARDAPIO) para descobrir o que o cliente pediu)
        /// </summary>
        public bool CarregarItensPedido { get; set; }
        /// <summary>
        /// Incluir os dados do cliente no PDV na ordem de cozinha ao fechar a conta
        /// </summary>
        public bool ImprimeClienteCadastradoCozinha1 { get; set; }
        /// <summary>
        /// Novo, como melhorar a localização, procurar por código ao invés de procurar pelo ApelidoMarca
        /// </summary>
        public bool LocalizaProdutoPorCodigoEmpresa { get; set; }
        /// <summary>
        /// Removar hora, vendedor, caixa, telefone fixo etc. - Usar em Automação de Delivery
        /// </summary>
        public bool RemoverCabecalhoCupom { get; set; }
        /// <summary>
        /// Selecionar o entregador, mostrar tela de atribuição
        /// </summary>
        public bool SugerirValorPagamewnto { get; set; }
        /// <summary>
        /// Novo, Colocar em uma label a previsão de tempo de entrega
        /// </summary>
        public int PrevisaoMinutosAtendimento { get; set; }
        /// <summary>
        /// Determinar limite de venda por produto
        /// </summary>
        public decimal LimiteVendaProduto { get; set; }
        /// <summary>
        /// Determinar o valor maximo de venda por pedido
        /// </summary>
        public decimal LimiteVendaTotal { get; set; }
        /// <summary>
        /// Definir uma impressora diferente para o grupo de lanches (separar fila de impressão)
        /// </summary>
        public string ImpressoraCozinha1 { get; set; }
        /// <summary>
        /// Definir uma impressora diferente para o grupo de pizzas (separar fila de impressão)
        /// </summary>
        public string ImpressoraCozinha2 { get; set; }
        /// <summary>
        /// Imprimir 2 vias da Ordem de produção COZINHA
        /// </summary>
        public bool ImprimeDuasViasCozinha { get; set; }
        /// <summary>
        /// Classificar os deliverys pelos mais recentes --> Colocar o mais novo em cima 
        /// </summary>
        public bool ClassificaDeliverysMaisRecentes { get; set; }
        /// <summary>
        /// Na pizzaria dar a opção ao usuário de colocar as pizzas por maior valor ou sempre por ordem de digitação
        /// </summary>
        public bool PizzaPorMaiorValor { get; set; }
        /// <summary>
        /// Passar aspas simples nos ? (sem ou com observação)
        /// </summary>
        public bool ImprimirItensDetalhado { get; set; }
        /// <summary>
        /// Imprimir o pedido Balcão completo no recibo, ou imprimir somente as observações
        /// atuais quando finalizar o pedido
        /// </summary>
        public bool ImprimePedidoBalcaoCompleto { get; set; }
        /// <summary>
        /// Recepção também imprime a segunda via das deliveries (consultas e recepção)
        /// </summary>
        public bool ImprimeSegundaViaDeliveryNaRecepcao { get; set; }
        /// <summary>
        /// Imprimir somente pelo grupo de itens selecionado
        /// </summary>
        public System.Collections.Generic.List<string> ImpressoraGrupo01 { get; set; } 
        /// <summary>
        /// Imprimir somente pelo grupo de itens selecionado
        /// </summary>
        public System.Collections.Generic.List<string> ImpressoraGrupo02 { get; set; }
        /// <summary>
        /// Imprimir o item na cozinha, somente se o mesmo for do tablet (GRUPO DE SEGURANÇA)
        /// </summary>
        public bool ModoTabletNaCozinha01 { get; set; }
        /// <summary>
        /// Imprimir o item na cozinha, somente se o mesmo for do tablet (GRUPO DE SEGURANÇA)
        /// </summary>
        public bool ModoTabletNaCozinha02 { get; set; }
        /// <summary>
        /// Lista de tamanhos de pizzas disponiveis para cadastro no pedido
        /// </summary>
        public System.Collections.Generic.List<PizzaTamanho> TamanhosPizza { get; set; }
        /// <summary>
        /// Lista de tamanhos de lasanhas disponiveis para cadastro no pedido
        /// </summary>
        public System.Collections.Generic.List<PizzaTamanho> TamanhosLasanha {get;set;}
    }

    /// <summary>
    /// Lista de tamanhos de pizzas e lasanhas
    /// </summary>
    public class PizzaTamanho
    {
        /// <summary>
        /// No [Serializable] attribute here, but XmlSerializer does not need it; a public type with
        /// a parameterless constructor and public properties is enough.
        /// </summary>
        public string Tamanho { get; set; }
        public int QtdFatias { get; set; }
    }

    /// <summary>
    /// The XML element names come from these member names, so renaming a property or field makes
    /// its value in existing files be ignored and reset to the default on the next load.
    /// </summary>
    [Serializable]
    public class getConfig
    {
        /// <summary>
        /// Changes only the value in memory; nothing reaches disk until SetConfigXML is called.
        /// </summary>
        public void alteraNomeConfig(string nomeFantasia)
        {
            //alterar
            this.NomeFantasia = nomeFantasia;
        }
        /// <summary>
        /// Variável usado na tela de configuração para indicar o valor unitario a partir de qual
        /// deve ser avisado ao digitar uma quantidade alta (não bloqueia o usuário)
        /// </summary>
        public decimal AvisarQtdAltaAPartirDeValorUnit { get; set; }
        /// <summary>
        /// Nome fantasia da empresa
        /// </summary>
        public string NomeFantasia { get; set; }
        /// <summary>
        /// Url/Ip do webservice
        /// </summary>
        public string UrlWebServiceVS { get; set; }
        /// <summary>
        /// Endereço publica de imagens usado para publicar as imagens da base de dados para o contingência de NFe
        /// </summary>
        public string EnderecoPastaPublica { get; set; }
        /// <summary>
        /// Baixar estoque pela matéria prima ... (desmembrar itens) Ex. Pizza, sabores (composição)
        /// </summary>
        public bool BaixarEstoqueMatPrimaVenda { get; set; }
        /// <summary>
        /// Não fechar a tela de recebimento após finalizar a venda e ao cancelar um pagamento (quando existe mais de um)
        /// </summary>
        public bool ManterTelaRecebAberta { get; set; }
        /// <summary>
        /// Bloqueia vendas de itens que estão com estoque negativo
        /// </summary>
        public bool BloquearVendaEstoqueNegativo { get; set; }
        /// <summary>
        /// Código da tabela (Preço) que é usada como padrão na consulta de produtos
        /// </summary>
        public int CodigoTabPrecoPadrao { get; set; }
        /// <summary>
        /// Bloqueia a edição do pedido (ao selecionar um pedido da consulta para recebimento)
        /// </summary>
        public bool BloquearEdicaoPedidoNoRecebimento { get; set; }
        /// <summary>
        /// Senha do banco de dados (CRIPTOGRAFADA)
        /// </summary>
        public string DBPassw { get; set; }
        /// <summary>
        /// Fechar caixa mesmo se haverem pedidos em aberto
        /// </summary>
        public bool FecharCaixaComPedidosEmAberto { get; set; }
        /// <summary>
        /// Utilizar o apelido da marca na consulta (invés do nome do produto)
        /// </summary>
        public bool UtilizaApelidoConsulta { get; set; }
        /// <summary>
        /// Mostrar tela de troco ao finalizar a venda
        /// </summary>
        public bool MostraTelaTroco { get; set; }
        /// <summary>
        /// Imprimir a segunda via do recibo (SOM) 
        /// </summary>
        public bool ImprimeSegundaViaRecibo { get; set; }
        /// <summary>
        /// Carregar as formas de pagamentos na janela de recebimento
        /// </summary>
        public bool CarregarFormasPgto { get; set; }
        /// <summary>
        /// Número de dígitos do código para imprimir a etiqueta da balança (no CadProdutoMÚltiplo)
        /// </summary>
        public int EtiquetaBalanca_QtdDigitos { get; set; }
        /// <summary>
        /// Calcular digito verificador automaticamente (Utilizar este recurso quando é CodigoEmpresa no padrão (EAN-13))
        /// </summary>
        public bool CodEmpresaEAN13 { get; set; }
        /// <summary>
        /// Obsoleto
        /// </summary>
        public int PrazoTrocaProduto_Dias { get; set; }
        /// <summary>
        /// Apresentar telas de entrada de dados dos cheques no recebimento (Não implementado)
        /// </summary>
        public bool InformarDadosCheque { get; set; }
        /// <summary>
        /// Número do caixa
        /// </summary>
        public int NumeroCaixa { get; set; }
        /// <summary>
        /// Quantidade de casas decimais utilizados na Nota fiscal de entrada (Tela de lançamento de produtos)
        /// </summary>
        public int QtdCasasDecimaisNFEntrada { get; set; }
        /// <summary>
        /// Exibe os campos de Desconto na tela de PDV principal, para configurar por item, ou no final da venda
        /// </summary>
        public bool ExibirDesconto { get; set; }
        /// <summary>
        /// Aletarar quantidade e ir aumentando 1 a 1
        /// </summary>
        public bool QtdAutomatica1 { get; set; }
        /// <summary>
        /// Agrupar os produtos (para lançamentos simultaneos dos mesmos itens)
        /// </summary>
        public bool AgruparProdutos { get; set; }
        /// <summary>
        /// Definir os juros cheques/parcelas (Utilizado no recebimento)
        /// </summary>
        public decimal JurosMes { get; set; }
        /// <summary>
        /// Permite selecionar o cliente Balcão
        /// </summary>
        public bool PermitirVendaClienteBalcao { get; set; }
        /// <summary>
        /// Permite selecionar o cliente cadastrado
        /// </summary>
        public bool PermitirVendaClienteCadastrado { get; set; }
        /// <summary>
        /// Imprimir o carnê na Folha A4
        /// </summary>
        public bool ImprimeCarneA4 { get; set; }
        /// <summary>
        /// Habilita os campos de edição do Subtotal (Desconto final) no PDV
        /// </summary>
        public bool HabilitaEdicaoSubTotal { get; set; }
        /// <summary>
        /// Habilita a seleção do vendedor na tela do PDV (FrmPDVPrincipal.cs)
        /// </summary>
        public bool HabilitaSelecaoVendedor { get; set; }
        /// <summary>
        /// Flitrar somente os "seus" clientes (Consulta de venda / cliente)
        /// </summary>
        public bool FiltraClientesPorVendedor { get; set; }
        /// <summary>
        /// Variável indica que será utilizado a tabela de precode (QUANT PARA PRECO)
        /// </summary>
public bool UsarTabPrecoQtd { get; set; }
        /// <summary>
        /// Mensagem para o final do cupom
        /// </summary>
        public string MensagemFinalCupom { get; set; }
        /// <summary>
        /// Base de dados SQL para conectar na base de dados
        /// </summary>
        public string databaseName { get; set; }
        /// <summary>
        /// IP ou nome da máquina
        /// </summary>
        public string IPBancoDados { get; set; }
        /// <summary>Pasta para salvar XML para contingência (XV)</summary>
        public string LocalBackup1 { get; set; }
        /// <summary>Pasta para salvar o BACKUP PODE SER QUALQUER PASTA na rede - Duplicado</summary>
        public string LocalBackup2 { get; set; }
        /// <summary>Local para salvar XML para Importar (Os XML's devem ser duplicados fonts pois serão deletados na importação)</summary>
        public string LocalRepositorioXML { get; set; }
        /// <summary>No EPF o Certificado para homologação é diferente do Original</summary>
        public string ExtensaoCertificado { get; set; }
        /// <summary>Habilitar a seleção do vendedor e passar para a tela do PDV</summary>
        public bool EscolherVendedorPorProduto { get; set; }
        /// <summary>Habilitar a exibição do fornecedor na tela de PDV (lado esquerdo, inferior)</summary>
        public bool ExibirFornecedor { get; set; }
        /// <summary>Habilitar o acesso ao botão Pgto (na FrmPDVPrincipal) para o vendedor (Não para o caixa)</summary>
        public bool VendedorAcessaPgto { get; set; }
        /// <summary>Ao entrar na venda trocar o item e mostrar todos os tipos de produtos - Nova Visão</summary>
        public bool ExibeTodosTipoProduto { get; set; }
        /// <summary>Tipo de PDV, PADRÃO, DELIVERY, RSTAURANTE...</summary>
        public tipoPDV TipoPDV { get; set; }
        /// <summary>Digitar as informações da credenciadora no ambiente do cartão</summary>
        public bool InformarDadosCartao { get; set; }
        /// <summary>Indica que o PDV irá virificar duplas marcas... (código da empresa pode ser o mesmo em industria)</summary>
        public bool Industria { get; set; }
        /// <summary>Indica que o item não será localizado pelo código de barras</summary>
        public bool NaoLocalizaProdutoCodBarra { get; set; }
        /// <summary>Indica que o usuário pode alterar o preço de venda no PDV</summary>
        public bool AlteraPrecoVenda { get; set; }
        /// <summary>Indica que o usuário irá selecionar o entregador no pedido do delivery</summary>
        public bool SelecionaEntregador { get; set; }
        /// <summary>Indica que no modo ficha (delivery) o usuário obrigatóriamente deve salvar o pedido para depois enviar para andamento</summary>
        public bool NaoPermitirVendaAndamento { get; set; }
        /// <summary>Opção não funcionando no modo Delivery (modeloDigitacao e tela de digitação)</summary>
        public bool PesqProdAoDigitar { get; set; }
        /// <summary>Parâmetro para configurar quando se deve imprimir o vale troca</summary>
        [XmlIgnore]
        public bool ImprimirValeTroca { get; set; }

        /// <summary>Agrupar itens para melhorar a acessibilidade aos desenvolvedores do PDV</summary>
        public DeliveryConfig Delivery = new DeliveryConfig();
        /// <summary>
        /// These sections are created by field initializers, so none of them is null right after
        /// construction or after a load, even when the file has no element for them.
        /// </summary>
        public configImpressao Impressao = new configImpressao();
        public FechamentoCaixa OpcoesImpressaoCaixa = new FechamentoCaixa();
        public NotaFiscal dadosIniciaisNF = new NotaFiscal();
        public NFEntradaConfig ConfigNFEentrada = new NFEntradaConfig();
        /// <summary>
        /// A load appends the stored plans to this already created list; the list starts empty
        /// here, so entries are not doubled.
        /// </summary>
        public System.Collections.Generic.List<planosPgto> parcelamentos = new System.Collections.Generic.List<planosPgto>();
        public AgendaConfig Agenda = new AgendaConfig();
    }

    /// <summary>
    /// Classe para passar para as funções de impressão quais itens devem ser impressos nos cupons e Bobina
    /// </summary>
    [Serializable]
    public class configImpressao
    {
        /// <summary>
        /// Tipo de impressora selecionada para a venda
        /// </summary>
        public TipoImpressora tipoImpressora { get; set; }
        /// <summary>
        /// Tipo de impressão detalhada, normal ou comoto
        /// </summary>
        public tipoImpressao TipoImpressao { get; set; }
        /// <summary>
        /// True --> Fica oculto a linha de formas de pagamento no cupom
        /// </summary>
        public bool OcultarFormasPgtoCupom { get; set; }
        /// <summary>
        /// True --> Ira ocultar os apelidos utilizados na tela de pdv primeiro frame
        /// </summary>
        public bool OcultarApelidoCupom { get; set; }
        /// <summary>
        /// nome da impressora atual
        /// </summary>
        private string _impressoraPDV { get; set; }
        /// <summary>
        /// Impressora de etiquetas Argox 315, quando tipo de operação delivery
        /// </summary>
        public string ImpressoraEtiquetadora { get; set; }
        /// <summary>
        /// Impressoras de cupom tamanho maxi
        /// </summary>
        public string ImpressoraBobina46 { get; set; }
        /// <summary>
        /// Impressoras de Cupom formato A4
        /// </summary>
        public string ImpressoraA4 { get; set; }
        /// <summary>
        /// Quando finalizar venda, pergutar se deseja imprimir?
        /// </summary>
        public bool PerguntarImpressao { get; set; }
        /// <summary>
        /// Informações de nome de para Impressora Genérica
        /// </summary>
        public string Cliente_fontName { get; set; }
        /// <summary>
        /// Tamanho de fonte recomendado 9
        /// </summary>
        public int Cliente_fontSize { get; set; }
        /// <summary>
        /// Quantidade de caracteres por linha
        /// </summary>
        public int Cliente_QtdCaracteres { get; set; }
        /// <summary>
        /// Imprimir em negrito (Bold)
        /// </summary>
        public bool Cliente_Bold { get; set; }
        /// <summary>
        /// Indica que só deve imprimir os itens do cupom
        /// </summary>
        public bool RemoverCabecalhoCupom { get; set; }
        /// <summary>
        /// Solicitar a senha na hora de imprimir a segunda via (delivery)
        /// </summary>
        public bool SolicitarSenhaAdmSegundaVia {get;set;}
        /// <summary>
        /// Tipo de modelo para imprimir nas variadas impressoras
        /// </summary>
        public ModeloImpressaoVenda modeloImpressao { get; set; }
    }

    /// <summary>
    /// Opções para informar qual itens será impresso na bobina
    /// </summary>
    [Serializable]
    public class FechamentoCaixa 
    {
        /// <summary>
        /// Trocar as linhas para selecionar os itens a serem impressos no Fechamento de Caixa
        /// </summary>
        public bool DetalharSuprimentos { get; set; }
        /// <summary>
        /// Trocar as linhas para selecionar os itens a serem impressos no Fechamento de Caixa
        /// </summary>
        public bool DetalharSangrias { get; set; }
        /// <summary>
        /// Trocar as linhas para selecionar os itens a serem impressos no Fechamento de Caixa
        /// </summary>
        public bool DetalharVendasCrediario { get; set; }
        /// <summary>
        /// Trocar as linhas para selecionar os itens a serem impressos no Fechamento de Caixa
        /// </summary>
        public bool DetalharRecebimentos { get; set; }
        /// <summary>
        /// Apresenta os totais de vendas por vendedor (checkbox - caixa vendedor)
        /// </summary>
        public bool ExibirTotalVendasPorVendedor { get; set; }
    }

    /// <summary>
    /// Informações necessárias para emitir uma nota fiscal
    /// </summary>
    [Serializable]
    public class NotaFiscal 
    {
        /// <summary>
        /// Serialized by member name (A1, A3), not by number, so renaming a member makes older
        /// files fail to load.
        /// </summary>
        public enum TiposCertificado
        {
            A1 = 0,
            A3 = 1
        }
        /// <summary>
        /// Keeps InfoAdicional non-null both for new objects and after a load whose file has no
        /// entries for it.
        /// </summary>
        public NotaFiscal() 
        {
            this.InfoAdicional = new System.Collections.Generic.List<infoAdicionalNFE>();
        }
        /// <summary>
        /// ("UtilizaEmissão Contingência (NFe)") - Chave para utilizar o XMLLIB.DLL (Emissão de notas Fiscais)
        /// </summary>
        public bool UtilizaNFELib { get; set; }
        /// <summary>
        /// Ultimo número de NFE emitida
        /// </summary>
        public int NumeroNFE { get; set; }
        /// <summary>
        /// Último número NFCE emitida
        /// </summary>
        public int NumeroNFce { get; set; }
        /// <summary>
        /// Série para emissão da NFE "1"
        /// </summary>
        public int SerieNFE { get; set; }
        /// <summary>
        /// Série para emissão da NFCE "2"
        /// </summary>
        public int SerieNFce { get; set; }
        /// <summary>
        /// Série para emissão do MDfe
        /// </summary>
        public int SerieMDFe { get; set; }
        /// <summary>
        /// Informações para os campos da nota fiscal Tag QRCode ("idToken") e ("CSC")
        /// </summary>
        public string CodigoCSC { get; set; }
        /// <summary>
        /// Senha para Certificado Digital
        /// </summary>
        public string SenhaCertificado { get; set; }
        /// <summary>
        /// Endereco para Consultar XML para assinatura DLL NFCe
        /// </summary>
        public string UrlContNfce { get; set; }
        /// <summary>
        /// Endereco padrão para o DLL quando existe proxy (PADRÃO : http://0.0.0.0/3128)
        /// </summary>
        public string UrlWebApi { get; set; }
        /// <summary>
        /// Indica que irá utilizar o TEF de cartão na NFe
        /// </summary>
        public bool UtilizaTEF { get; set; }
        /// <summary>
        /// Opção para escolher o tipo de certificado na hora de imprimir o DANFCE
        /// </summary>
        public TiposCertificado TipoCertificado { get; set; }
        /// <summary>
        /// Collection para gravar as informações adicionais da nota fiscal
        /// Ex. para Optantes do Simples etc.
        /// </summary>
        public System.Collections.Generic.List<infoAdicionalNFE> InfoAdicional { get; set; }
    }

    /// <summary>
    /// Configurações para os lançamentos da NFE de entrada
    /// </summary>
    [Serializable]
    public class NFEntradaConfig 
    {
        /// <summary>
        /// Colocar o fornecedor como marca de produto ...
        /// </summary>
        public bool UsarFornecedorComoMarca { get; set; }
        /// <summary>
        /// Colocar o fornecedor como marca de produto ...
        /// </summary>
        public bool SalvarFatorConversaoPadrao { get; set; }
        /// <summary>
        /// Reclicar a consulta (Após incluir o item)
        /// </summary>
        public bool DigitarItemModoDetalhado { get; set; }
        /// <summary>
        /// Ao finalizar perguntar se deseja iniciar os códigos das etiquetas
        /// </summary>
        public bool IniciarEtiquetasAoFinalizar { get; set; }
        /// <summary>
        /// Endereco padrão para ir em busca do XML na emissão DFEEntradaCtrl
        /// </summary>
        public string SiteParaDownloadXML { get; set; }
        /// <summary>
        /// Manter o preço de venda (no onlostfocus)
        /// </summary>
        public bool ManterPrecoVenda { get; set; }
    }

    /// <summary>
    /// Configurações de parcelamento de pagamentos.. quando incluir uma venda crediário
    /// </summary>
    [Serializable]
    public class planosPgto 
    {
        /// <summary>
        /// ID = 65 --> VENDA NO CREDIÁRIO
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Parcelamento = A cada 30 dias  --> CREDIARIO
        /// </summary>
        public string Parcelamento { get; set; }
    }

    /// <summary>
    /// Estrutura para incluir informações na NFe ou NFCe (vão para o DANFE na parte de INFORMAÇÕES ADICIONAL)
    /// </summary>
    [Serializable]
    public class infoAdicionalNFE 
    {
        /// <summary>
        /// Apenas incremento
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Informações para serem inseridas no nó de InformacaoAdicional (NFE DANFE)
        /// </summary>
        public string InformacaoAdicional { get; set; }
    }
    /// <summary>
    /// Opções de configuração para agendas
    /// </summary>
    [Serializable]
    public class AgendaConfig
    {
        /// <summary>
        /// Opção para Lançar o orçamento suspenso após o agendamento o cliente...
        /// </summary>
        public bool LancarOrcamentoAposAgendamento { get; set; }
    }
}

/// <summary>
/// Opções para vendas normais
/// </summary>
public enum ModeloImpressaoVenda
{
    /// <summary>
    /// Imprimir o desconto na barra de subtotal
    /// </summary>
    ComDescontoNoSubTotal = 0,
    /// <summary>
    /// Não imprimir o desconto no subtotal (desconto nos itens), ela é impressa no rodapé
    /// </summary>
    SemDescontoNoSubTotal = 1,
    /// <summary>
    /// Usado nos modelos de impressão
    /// </summary>
    SemDescontoNoSubTotalOutrasDNoRodape = 2,
    Padrao = 3,
    NfceVenda = 4,
    NfceVendaComDesconto = 5
}
