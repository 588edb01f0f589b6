#pragma warning disable 1591

namespace GalvaVan
{
	
	
	/// <summary>
	///  Fornece acesso a todos os recursos neste aplicativo.
	///  Gerado em tempo de compilação
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public static void UpdateIdValues()
		{
			global::DTO.Resource.String.ApplicationName = global::GalvaVan.Resource.String.ApplicationName;
			global::DTO.Resource.String.Hello = global::GalvaVan.Resource.String.Hello;
		}
		
		public class Attribute
		{
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int add = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int add48x48x01 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int addcliente = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int addcliente64x64 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int adicionado = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int AGenda = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int AGendaprincipal = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int apagar1 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ATUALIZAR1 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int back = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int balcao = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int BalcaoMais = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int botaobalcao = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int botaoverde = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int botaovermelho = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int bottom = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int calc = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int calc64x64x03 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int calcados = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int calendar = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int carrinho = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int carrinhocalcados = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int cifrao = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int clear = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int cliente = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int CLIENTES = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int config = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int cozinha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int cozinha120x120 = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int cozinhaPronto = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int CREDIARIO = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int delivery = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int DeliveryMais = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int deteteProd = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int divider = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int editbox = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int editbox2 = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int editbox3 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int formaPgto2 = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int formaPgto3 = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int formaPgto4 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int fundo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int fundos = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int home = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int Icon = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int impr = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int impressao = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int logoff = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int logoff32x32 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int logoff48x48 = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int lupa = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int maincalcados = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int mainpdv = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int mais = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int menos = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int mesa = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int mesaMais = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int next = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int obs = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int obs32x32 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int pagar = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int pdv = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int pedidonovo = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int pedidosAndamento = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int pesquisacod = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int pessoa = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int preconta = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int press = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int prev = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int prod = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int produto = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int ramo = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int refresh = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int refresh32x32 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int refreshicon48x48 = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int relatorio = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int Remove1x32x32 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int round = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int sair1 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int salvar48x48x02 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int salvar64x64x02 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int salvar64x64x04 = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int smart = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int sound1 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int TelaDelivery = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int telaPDV = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int transfereMesa64x64 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int Obs_32 = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int ReciclarBig = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int anuncio1 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int anuncio2 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int anuncio3 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int anuncio4 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int anuncio5 = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int anuncio6 = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int anuncio8 = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int btAddItem = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int btnSincronizar = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int clothesbackground = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int fundorestaurante = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int fundosalao = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int ic_action_synch = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int icon_logoff = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int img_cliente = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int img_relatorios = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int logoff_ = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int newCliente = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int newPedido = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int pedidosEmandamento = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int recebimento = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int sair = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int toDown24 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int toUp_small = 2130837616;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		public class Id
		{
			
			// aapt resource value: 0x7f05000a
			public const int LinBotoes = 2131034122;
			
			// aapt resource value: 0x7f050009
			public const int LinPaiItemCab = 2131034121;
			
			// aapt resource value: 0x7f05003c
			public const int NomeProd = 2131034172;
			
			// aapt resource value: 0x7f050015
			public const int TvObsProdutoItemCab = 2131034133;
			
			// aapt resource value: 0x7f050002
			public const int UUIDlist = 2131034114;
			
			// aapt resource value: 0x7f050019
			public const int botao = 2131034137;
			
			// aapt resource value: 0x7f0500d4
			public const int btnAddCliente = 2131034324;
			
			// aapt resource value: 0x7f05013b
			public const int btnAddItem = 2131034427;
			
			// aapt resource value: 0x7f050126
			public const int btnAddItensCalcado = 2131034406;
			
			// aapt resource value: 0x7f05011b
			public const int btnAddProdCalcado = 2131034395;
			
			// aapt resource value: 0x7f0500b0
			public const int btnAdicionar = 2131034288;
			
			// aapt resource value: 0x7f050094
			public const int btnAvancar = 2131034260;
			
			// aapt resource value: 0x7f050090
			public const int btnBalcao = 2131034256;
			
			// aapt resource value: 0x7f0500bf
			public const int btnBalcaoF = 2131034303;
			
			// aapt resource value: 0x7f0500ce
			public const int btnBuscaCalcadoImagens = 2131034318;
			
			// aapt resource value: 0x7f050023
			public const int btnButton1 = 2131034147;
			
			// aapt resource value: 0x7f050024
			public const int btnButton2 = 2131034148;
			
			// aapt resource value: 0x7f05012b
			public const int btnCalculadora = 2131034411;
			
			// aapt resource value: 0x7f05005c
			public const int btnCalendar = 2131034204;
			
			// aapt resource value: 0x7f05002a
			public const int btnCancel = 2131034154;
			
			// aapt resource value: 0x7f0500fc
			public const int btnCancelObs = 2131034364;
			
			// aapt resource value: 0x7f0500d2
			public const int btnCancelar = 2131034322;
			
			// aapt resource value: 0x7f050046
			public const int btnCancelarPessoa = 2131034182;
			
			// aapt resource value: 0x7f0500db
			public const int btnCancelarProd = 2131034331;
			
			// aapt resource value: 0x7f050118
			public const int btnCarimbo = 2131034392;
			
			// aapt resource value: 0x7f0500c8
			public const int btnCarrinho = 2131034312;
			
			// aapt resource value: 0x7f050039
			public const int btnCliente = 2131034169;
			
			// aapt resource value: 0x7f05008c
			public const int btnCloseCozinha = 2131034252;
			
			// aapt resource value: 0x7f05000b
			public const int btnCloseItemPed = 2131034123;
			
			// aapt resource value: 0x7f0500fe
			public const int btnCom = 2131034366;
			
			// aapt resource value: 0x7f0500b6
			public const int btnConcluir = 2131034294;
			
			// aapt resource value: 0x7f050111
			public const int btnConfirmar = 2131034385;
			
			// aapt resource value: 0x7f0500c0
			public const int btnCozinha = 2131034304;
			
			// aapt resource value: 0x7f0500c1
			public const int btnCozinhaPreparoPronto = 2131034305;
			
			// aapt resource value: 0x7f05008f
			public const int btnDelivery = 2131034255;
			
			// aapt resource value: 0x7f05002e
			public const int btnDisconnect = 2131034158;
			
			// aapt resource value: 0x7f050000
			public const int btnDiscover = 2131034112;
			
			// aapt resource value: 0x7f05009d
			public const int btnFinalizar = 2131034269;
			
			// aapt resource value: 0x7f0500b4
			public const int btnFormaPgto = 2131034292;
			
			// aapt resource value: 0x7f05002b
			public const int btnGravar = 2131034155;
			
			// aapt resource value: 0x7f05010f
			public const int btnGravarCrediario = 2131034383;
			
			// aapt resource value: 0x7f0500fd
			public const int btnGravarObs = 2131034365;
			
			// aapt resource value: 0x7f050047
			public const int btnGravarPessoa = 2131034183;
			
			// aapt resource value: 0x7f050030
			public const int btnHome = 2131034160;
			
			// aapt resource value: 0x7f050008
			public const int btnImgPrintPed = 2131034120;
			
			// aapt resource value: 0x7f05009c
			public const int btnImprimir = 2131034268;
			
			// aapt resource value: 0x7f05000d
			public const int btnImprimirItemPedido = 2131034125;
			
			// aapt resource value: 0x7f050100
			public const int btnLimpar = 2131034368;
			
			// aapt resource value: 0x7f0500d9
			public const int btnLocalizarCliente = 2131034329;
			
			// aapt resource value: 0x7f0500e4
			public const int btnLogar = 2131034340;
			
			// aapt resource value: 0x7f05003a
			public const int btnLogoff = 2131034170;
			
			// aapt resource value: 0x7f05008e
			public const int btnMesa = 2131034254;
			
			// aapt resource value: 0x7f0500bd
			public const int btnMesaFechada = 2131034301;
			
			// aapt resource value: 0x7f05009b
			public const int btnObs = 2131034267;
			
			// aapt resource value: 0x7f050036
			public const int btnOk = 2131034166;
			
			// aapt resource value: 0x7f0500be
			public const int btnPesCliente = 2131034302;
			
			// aapt resource value: 0x7f0500b5
			public const int btnPesCodigo = 2131034293;
			
			// aapt resource value: 0x7f050138
			public const int btnPesqNomeProd = 2131034424;
			
			// aapt resource value: 0x7f0500ed
			public const int btnPreConta = 2131034349;
			
			// aapt resource value: 0x7f0500dd
			public const int btnProcuraProdutos = 2131034333;
			
			// aapt resource value: 0x7f05008a
			public const int btnSalvarConfig = 2131034250;
			
			// aapt resource value: 0x7f0500ff
			public const int btnSem = 2131034367;
			
			// aapt resource value: 0x7f05002d
			public const int btnSend = 2131034157;
			
			// aapt resource value: 0x7f050037
			public const int btnSincronizar = 2131034167;
			
			// aapt resource value: 0x7f05008d
			public const int btnTodosTiposPed = 2131034253;
			
			// aapt resource value: 0x7f0500eb
			public const int btnTransfereMesa = 2131034347;
			
			// aapt resource value: 0x7f05003e
			public const int btnTrocaValor = 2131034174;
			
			// aapt resource value: 0x7f0500ec
			public const int btnVerPedido = 2131034348;
			
			// aapt resource value: 0x7f050061
			public const int btnVoltar = 2131034209;
			
			// aapt resource value: 0x7f05001c
			public const int btnZoek = 2131034140;
			
			// aapt resource value: 0x7f0500ae
			public const int cboFormasPgto = 2131034286;
			
			// aapt resource value: 0x7f05009a
			public const int cboParcelamento = 2131034266;
			
			// aapt resource value: 0x7f050087
			public const int chkAtualizarMesas = 2131034247;
			
			// aapt resource value: 0x7f050088
			public const int chkImpressao = 2131034248;
			
			// aapt resource value: 0x7f0500b2
			public const int gridLayoutMaster = 2131034290;
			
			// aapt resource value: 0x7f05001f
			public const int ivMenuImg = 2131034143;
			
			// aapt resource value: 0x7f05008b
			public const int layout1 = 2131034251;
			
			// aapt resource value: 0x7f050026
			public const int lblNomeProduto = 2131034150;
			
			// aapt resource value: 0x7f050025
			public const int lin1 = 2131034149;
			
			// aapt resource value: 0x7f050095
			public const int linAcoesPedido = 2131034261;
			
			// aapt resource value: 0x7f05003b
			public const int linAgendamentos = 2131034171;
			
			// aapt resource value: 0x7f05012f
			public const int linAgrupar = 2131034415;
			
			// aapt resource value: 0x7f0500e9
			public const int linBarraSup = 2131034345;
			
			// aapt resource value: 0x7f050116
			public const int linBarraSuperior = 2131034390;
			
			// aapt resource value: 0x7f050040
			public const int linBtn = 2131034176;
			
			// aapt resource value: 0x7f0500b7
			public const int linCategorias = 2131034295;
			
			// aapt resource value: 0x7f0500f9
			public const int linCoberturas2 = 2131034361;
			
			// aapt resource value: 0x7f05007b
			public const int linCodEmpresa = 2131034235;
			
			// aapt resource value: 0x7f050102
			public const int linComplementos = 2131034370;
			
			// aapt resource value: 0x7f0500e1
			public const int linConfig = 2131034337;
			
			// aapt resource value: 0x7f05011d
			public const int linCoresProd = 2131034397;
			
			// aapt resource value: 0x7f050092
			public const int linCozinha = 2131034258;
			
			// aapt resource value: 0x7f0500c4
			public const int linCrediario = 2131034308;
			
			// aapt resource value: 0x7f050044
			public const int linDadosCliente = 2131034180;
			
			// aapt resource value: 0x7f050119
			public const int linDadosProduto = 2131034393;
			
			// aapt resource value: 0x7f05010b
			public const int linDesconto = 2131034379;
			
			// aapt resource value: 0x7f050089
			public const int linFooter = 2131034249;
			
			// aapt resource value: 0x7f05010d
			public const int linFormaPgto = 2131034381;
			
			// aapt resource value: 0x7f0500e0
			public const int linFundo = 2131034336;
			
			// aapt resource value: 0x7f05009e
			public const int linGeral = 2131034270;
			
			// aapt resource value: 0x7f05010e
			public const int linGravar = 2131034382;
			
			// aapt resource value: 0x7f050041
			public const int linGravarCliente = 2131034177;
			
			// aapt resource value: 0x7f05012c
			public const int linGrupo = 2131034412;
			
			// aapt resource value: 0x7f050114
			public const int linItens = 2131034388;
			
			// aapt resource value: 0x7f0500bb
			public const int linItensPed = 2131034299;
			
			// aapt resource value: 0x7f0500a9
			public const int linJaPago = 2131034281;
			
			// aapt resource value: 0x7f0500cb
			public const int linLinha = 2131034315;
			
			// aapt resource value: 0x7f0500cf
			public const int linListaC = 2131034319;
			
			// aapt resource value: 0x7f0500c6
			public const int linLogoff = 2131034310;
			
			// aapt resource value: 0x7f05012a
			public const int linMae = 2131034410;
			
			// aapt resource value: 0x7f0500ee
			public const int linMesas = 2131034350;
			
			// aapt resource value: 0x7f0500c9
			public const int linNomeCliente = 2131034313;
			
			// aapt resource value: 0x7f05007a
			public const int linNomeProd = 2131034234;
			
			// aapt resource value: 0x7f0500c2
			public const int linNovoPedido = 2131034306;
			
			// aapt resource value: 0x7f050014
			public const int linObsProduto = 2131034132;
			
			// aapt resource value: 0x7f0500a3
			public const int linOpcional = 2131034275;
			
			// aapt resource value: 0x7f050103
			public const int linOpcoes = 2131034371;
			
			// aapt resource value: 0x7f0500e7
			public const int linPagarParcela = 2131034343;
			
			// aapt resource value: 0x7f0500e6
			public const int linPagarVarios = 2131034342;
			
			// aapt resource value: 0x7f05003f
			public const int linPai = 2131034175;
			
			// aapt resource value: 0x7f0500f1
			public const int linPaiPedido = 2131034353;
			
			// aapt resource value: 0x7f050106
			public const int linPaiPgto = 2131034374;
			
			// aapt resource value: 0x7f0500f3
			public const int linPedido = 2131034355;
			
			// aapt resource value: 0x7f0500c3
			public const int linPedidosEmAndamento = 2131034307;
			
			// aapt resource value: 0x7f050077
			public const int linPesqCliente = 2131034231;
			
			// aapt resource value: 0x7f0500cc
			public const int linPesqProd = 2131034316;
			
			// aapt resource value: 0x7f0500f2
			public const int linPizzaAtual = 2131034354;
			
			// aapt resource value: 0x7f050012
			public const int linProduto = 2131034130;
			
			// aapt resource value: 0x7f0500b9
			public const int linProdutos = 2131034297;
			
			// aapt resource value: 0x7f050010
			public const int linQtd = 2131034128;
			
			// aapt resource value: 0x7f05012d
			public const int linQtdPes = 2131034413;
			
			// aapt resource value: 0x7f05009f
			public const int linQtdPessoas = 2131034271;
			
			// aapt resource value: 0x7f050121
			public const int linQuantidade = 2131034401;
			
			// aapt resource value: 0x7f0500c5
			public const int linRelatCliente = 2131034309;
			
			// aapt resource value: 0x7f050081
			public const int linResultCriterio = 2131034241;
			
			// aapt resource value: 0x7f050115
			public const int linRoot = 2131034389;
			
			// aapt resource value: 0x7f050003
			public const int linRowCozinha = 2131034115;
			
			// aapt resource value: 0x7f0500f0
			public const int linSaborPizza = 2131034352;
			
			// aapt resource value: 0x7f0500f7
			public const int linSabores2 = 2131034359;
			
			// aapt resource value: 0x7f050107
			public const int linSaldo = 2131034375;
			
			// aapt resource value: 0x7f05011c
			public const int linTamCalcado = 2131034396;
			
			// aapt resource value: 0x7f0500ef
			public const int linTamPizza = 2131034351;
			
			// aapt resource value: 0x7f05000e
			public const int linTempo = 2131034126;
			
			// aapt resource value: 0x7f050045
			public const int linTopo = 2131034181;
			
			// aapt resource value: 0x7f050042
			public const int linTvCliente = 2131034178;
			
			// aapt resource value: 0x7f050133
			public const int linTvCodProd = 2131034419;
			
			// aapt resource value: 0x7f050098
			public const int linTvDadosCliente = 2131034264;
			
			// aapt resource value: 0x7f050131
			public const int linTxtCliente = 2131034417;
			
			// aapt resource value: 0x7f05007c
			public const int linValor = 2131034236;
			
			// aapt resource value: 0x7f050109
			public const int linValorPag = 2131034377;
			
			// aapt resource value: 0x7f05013c
			public const int linValores = 2131034428;
			
			// aapt resource value: 0x7f0500e8
			public const int linVerPagamentos = 2131034344;
			
			// aapt resource value: 0x7f05001a
			public const int linear1 = 2131034138;
			
			// aapt resource value: 0x7f050140
			public const int linearJaPago = 2131034432;
			
			// aapt resource value: 0x7f05001b
			public const int linearLayout1 = 2131034139;
			
			// aapt resource value: 0x7f05013f
			public const int linearOp = 2131034431;
			
			// aapt resource value: 0x7f05013e
			public const int linearSub = 2131034430;
			
			// aapt resource value: 0x7f050141
			public const int linearTotal = 2131034433;
			
			// aapt resource value: 0x7f050142
			public const int tblGridPed = 2131034434;
			
			// aapt resource value: 0x7f05001e
			public const int listGekoppeld = 2131034142;
			
			// aapt resource value: 0x7f050001
			public const int listView1 = 2131034113;
			
			// aapt resource value: 0x7f050112
			public const int lnTransferir = 2131034386;
			
			// aapt resource value: 0x7f050099
			public const int lstDadosCliente = 2131034265;
			
			// aapt resource value: 0x7f050016
			public const int lstItensCozinha = 2131034134;
			
			// aapt resource value: 0x7f050076
			public const int numPadAdicao = 2131034230;
			
			// aapt resource value: 0x7f050065
			public const int numPadBack = 2131034213;
			
			// aapt resource value: 0x7f050070
			public const int numPadCinco = 2131034224;
			
			// aapt resource value: 0x7f050066
			public const int numPadClear = 2131034214;
			
			// aapt resource value: 0x7f05006a
			public const int numPadDivisao = 2131034218;
			
			// aapt resource value: 0x7f05006c
			public const int numPadDois = 2131034220;
			
			// aapt resource value: 0x7f050067
			public const int numPadIgual = 2131034215;
			
			// aapt resource value: 0x7f05006e
			public const int numPadMultiplicacao = 2131034222;
			
			// aapt resource value: 0x7f050075
			public const int numPadNove = 2131034229;
			
			// aapt resource value: 0x7f050074
			public const int numPadOito = 2131034228;
			
			// aapt resource value: 0x7f050064
			public const int numPadPercent = 2131034212;
			
			// aapt resource value: 0x7f050069
			public const int numPadPonto = 2131034217;
			
			// aapt resource value: 0x7f05006f
			public const int numPadQuatro = 2131034223;
			
			// aapt resource value: 0x7f050071
			public const int numPadSeis = 2131034225;
			
			// aapt resource value: 0x7f050073
			public const int numPadSete = 2131034227;
			
			// aapt resource value: 0x7f050072
			public const int numPadSubtracao = 2131034226;
			
			// aapt resource value: 0x7f05006d
			public const int numPadTres = 2131034221;
			
			// aapt resource value: 0x7f05006b
			public const int numPadUm = 2131034219;
			
			// aapt resource value: 0x7f050068
			public const int numPadZero = 2131034216;
			
			// aapt resource value: 0x7f050028
			public const int radioPeso = 2131034152;
			
			// aapt resource value: 0x7f050027
			public const int radioTotal = 2131034151;
			
			// aapt resource value: 0x7f05007d
			public const int scHorizontal = 2131034237;
			
			// aapt resource value: 0x7f050080
			public const int scResultCriterio = 2131034240;
			
			// aapt resource value: 0x7f050097
			public const int spAcoesPedido = 2131034263;
			
			// aapt resource value: 0x7f050059
			public const int spCidade = 2131034201;
			
			// aapt resource value: 0x7f05011e
			public const int spCor1 = 2131034398;
			
			// aapt resource value: 0x7f05011f
			public const int spCor2 = 2131034399;
			
			// aapt resource value: 0x7f050120
			public const int spCor3 = 2131034400;
			
			// aapt resource value: 0x7f050122
			public const int spDescAcres = 2131034402;
			
			// aapt resource value: 0x7f050091
			public const int spFiltroStatus = 2131034257;
			
			// aapt resource value: 0x7f050035
			public const int spFormaPgto = 2131034165;
			
			// aapt resource value: 0x7f0500a0
			public const int spQtdPessoas = 2131034272;
			
			// aapt resource value: 0x7f050130
			public const int spTblPreco = 2131034416;
			
			// aapt resource value: 0x7f050057
			public const int spUF = 2131034199;
			
			// aapt resource value: 0x7f05005d
			public const int sptipoDoc = 2131034205;
			
			// aapt resource value: 0x7f050043
			public const int svDadosCliente = 2131034179;
			
			// aapt resource value: 0x7f0500b8
			public const int tblCategorias = 2131034296;
			
			// aapt resource value: 0x7f0500f6
			public const int tblCoberturas = 2131034358;
			
			// aapt resource value: 0x7f0500fa
			public const int tblCoberturasEscolhidas = 2131034362;
			
			// aapt resource value: 0x7f0500da
			public const int tblGridLocalizaCliente = 2131034330;
			
			// aapt resource value: 0x7f0500df
			public const int tblGridLocalizaProduto = 2131034335;
			
			// aapt resource value: 0x7f0500bc
			public const int tblItensPedido = 2131034300;
			
			// aapt resource value: 0x7f0500d1
			public const int tblListaContas = 2131034321;
			
			// aapt resource value: 0x7f050127
			public const int tblPedidos = 2131034407;
			
			// aapt resource value: 0x7f050093
			public const int tblPedidosCozinha = 2131034259;
			
			// aapt resource value: 0x7f0500b1
			public const int tblPgtos = 2131034289;
			
			// aapt resource value: 0x7f0500ba
			public const int tblProdutos = 2131034298;
			
			// aapt resource value: 0x7f0500f5
			public const int tblSabores = 2131034357;
			
			// aapt resource value: 0x7f0500f8
			public const int tblSaboresEscolhidos = 2131034360;
			
			// aapt resource value: 0x7f05007e
			public const int tblTvDados = 2131034238;
			
			// aapt resource value: 0x7f050078
			public const int tblTvDadosProd = 2131034232;
			
			// aapt resource value: 0x7f05001d
			public const int textView1 = 2131034141;
			
			// aapt resource value: 0x7f0500a5
			public const int textView2 = 2131034277;
			
			// aapt resource value: 0x7f0500a7
			public const int textView3 = 2131034279;
			
			// aapt resource value: 0x7f0500aa
			public const int textView4 = 2131034282;
			
			// aapt resource value: 0x7f0500ad
			public const int textView5 = 2131034285;
			
			// aapt resource value: 0x7f05002c
			public const int textinput = 2131034156;
			
			// aapt resource value: 0x7f05007f
			public const int trTvDadosCli = 2131034239;
			
			// aapt resource value: 0x7f050079
			public const int trTvDadosProd = 2131034233;
			
			// aapt resource value: 0x7f050113
			public const int trTvItens = 2131034387;
			
			// aapt resource value: 0x7f050096
			public const int tvAcoes = 2131034262;
			
			// aapt resource value: 0x7f05004e
			public const int tvBairro = 2131034190;
			
			// aapt resource value: 0x7f050052
			public const int tvCel = 2131034194;
			
			// aapt resource value: 0x7f050054
			public const int tvCep = 2131034196;
			
			// aapt resource value: 0x7f050058
			public const int tvCidade = 2131034200;
			
			// aapt resource value: 0x7f050134
			public const int tvCodProd = 2131034420;
			
			// aapt resource value: 0x7f0500de
			public const int tvCodigosBusca = 2131034334;
			
			// aapt resource value: 0x7f05005a
			public const int tvDataNasc = 2131034202;
			
			// aapt resource value: 0x7f050137
			public const int tvDesc = 2131034423;
			
			// aapt resource value: 0x7f050049
			public const int tvEndereco = 2131034185;
			
			// aapt resource value: 0x7f050022
			public const int tvMsgDialog = 2131034146;
			
			// aapt resource value: 0x7f0500d7
			public const int tvNomeBusca = 2131034327;
			
			// aapt resource value: 0x7f050105
			public const int tvNomeCliente = 2131034373;
			
			// aapt resource value: 0x7f0500ca
			public const int tvNomeClienteCalcado = 2131034314;
			
			// aapt resource value: 0x7f05011a
			public const int tvNomeProduto = 2131034394;
			
			// aapt resource value: 0x7f050013
			public const int tvNomeProdutoItemCab = 2131034131;
			
			// aapt resource value: 0x7f0500b3
			public const int tvNumMesa = 2131034291;
			
			// aapt resource value: 0x7f050004
			public const int tvNumPed = 2131034116;
			
			// aapt resource value: 0x7f05004b
			public const int tvNumero = 2131034187;
			
			// aapt resource value: 0x7f0500f4
			public const int tvProduto = 2131034356;
			
			// aapt resource value: 0x7f050135
			public const int tvQtd = 2131034421;
			
			// aapt resource value: 0x7f050128
			public const int tvQtdItensCalcados = 2131034408;
			
			// aapt resource value: 0x7f050011
			public const int tvQtdeItemCab = 2131034129;
			
			// aapt resource value: 0x7f05005f
			public const int tvRG = 2131034207;
			
			// aapt resource value: 0x7f050108
			public const int tvSaldoDevedor = 2131034376;
			
			// aapt resource value: 0x7f0500ea
			public const int tvStatusMesas = 2131034346;
			
			// aapt resource value: 0x7f050007
			public const int tvStatusPed = 2131034119;
			
			// aapt resource value: 0x7f050050
			public const int tvTel = 2131034192;
			
			// aapt resource value: 0x7f0500d5
			public const int tvTelefoneBusca = 2131034325;
			
			// aapt resource value: 0x7f05000f
			public const int tvTempoItemCab = 2131034127;
			
			// aapt resource value: 0x7f050006
			public const int tvTempoPed = 2131034118;
			
			// aapt resource value: 0x7f050005
			public const int tvTipoPed = 2131034117;
			
			// aapt resource value: 0x7f0500d3
			public const int tvTitleBar = 2131034323;
			
			// aapt resource value: 0x7f050104
			public const int tvTitleBarCP = 2131034372;
			
			// aapt resource value: 0x7f050117
			public const int tvTitleBarCalcado = 2131034391;
			
			// aapt resource value: 0x7f0500d0
			public const int tvTitleBarTitulos = 2131034320;
			
			// aapt resource value: 0x7f0500c7
			public const int tvTitleCalcadoBuscaProduto = 2131034311;
			
			// aapt resource value: 0x7f05000c
			public const int tvTitlePed = 2131034124;
			
			// aapt resource value: 0x7f050031
			public const int tvTotalItens = 2131034161;
			
			// aapt resource value: 0x7f050129
			public const int tvTotalPedido = 2131034409;
			
			// aapt resource value: 0x7f050056
			public const int tvUF = 2131034198;
			
			// aapt resource value: 0x7f050038
			public const int tvUsuario = 2131034168;
			
			// aapt resource value: 0x7f050136
			public const int tvValor = 2131034422;
			
			// aapt resource value: 0x7f050085
			public const int txtAlturaPainel = 2131034245;
			
			// aapt resource value: 0x7f050083
			public const int txtAppName = 2131034243;
			
			// aapt resource value: 0x7f05004f
			public const int txtBairro = 2131034191;
			
			// aapt resource value: 0x7f0500dc
			public const int txtBuscaProd = 2131034332;
			
			// aapt resource value: 0x7f0500cd
			public const int txtBuscaRefCalcado = 2131034317;
			
			// aapt resource value: 0x7f050053
			public const int txtCel = 2131034195;
			
			// aapt resource value: 0x7f050055
			public const int txtCep = 2131034197;
			
			// aapt resource value: 0x7f050132
			public const int txtCliente = 2131034418;
			
			// aapt resource value: 0x7f050110
			public const int txtCodProduto = 2131034384;
			
			// aapt resource value: 0x7f05005e
			public const int txtCpfnpj = 2131034206;
			
			// aapt resource value: 0x7f0500d8
			public const int txtCriterioPesquisa = 2131034328;
			
			// aapt resource value: 0x7f05005b
			public const int txtDataNasc = 2131034203;
			
			// aapt resource value: 0x7f050086
			public const int txtDensidadeResolucao = 2131034246;
			
			// aapt resource value: 0x7f050125
			public const int txtDescAcrescCalcado = 2131034405;
			
			// aapt resource value: 0x7f05010c
			public const int txtDesconto = 2131034380;
			
			// aapt resource value: 0x7f0500a6
			public const int txtDescontoP = 2131034278;
			
			// aapt resource value: 0x7f0500a8
			public const int txtDescontoR = 2131034280;
			
			// aapt resource value: 0x7f05004a
			public const int txtEndereco = 2131034186;
			
			// aapt resource value: 0x7f050062
			public const int txtExpressao = 2131034210;
			
			// aapt resource value: 0x7f050082
			public const int txtIp = 2131034242;
			
			// aapt resource value: 0x7f0500ab
			public const int txtJaPago = 2131034283;
			
			// aapt resource value: 0x7f050017
			public const int txtMatPrima = 2131034135;
			
			// aapt resource value: 0x7f050020
			public const int txtMnuText = 2131034144;
			
			// aapt resource value: 0x7f050048
			public const int txtNome = 2131034184;
			
			// aapt resource value: 0x7f05013d
			public const int txtNomeProduto = 2131034429;
			
			// aapt resource value: 0x7f050029
			public const int txtNovoValor = 2131034153;
			
			// aapt resource value: 0x7f05004c
			public const int txtNumero = 2131034188;
			
			// aapt resource value: 0x7f050034
			public const int txtOBS = 2131034164;
			
			// aapt resource value: 0x7f050018
			public const int txtOBSMatPrima = 2131034136;
			
			// aapt resource value: 0x7f050101
			public const int txtObsPizza = 2131034369;
			
			// aapt resource value: 0x7f0500fb
			public const int txtObsPopup = 2131034363;
			
			// aapt resource value: 0x7f0500a4
			public const int txtOpcional = 2131034276;
			
			// aapt resource value: 0x7f05004d
			public const int txtPontoRef = 2131034189;
			
			// aapt resource value: 0x7f050084
			public const int txtPorta = 2131034244;
			
			// aapt resource value: 0x7f050124
			public const int txtQtdeCalcado = 2131034404;
			
			// aapt resource value: 0x7f050139
			public const int txtQuantidade = 2131034425;
			
			// aapt resource value: 0x7f05002f
			public const int txtReceived = 2131034159;
			
			// aapt resource value: 0x7f050063
			public const int txtResultado = 2131034211;
			
			// aapt resource value: 0x7f050060
			public const int txtRgInsc = 2131034208;
			
			// aapt resource value: 0x7f0500e3
			public const int txtSenhaLogin = 2131034339;
			
			// aapt resource value: 0x7f0500a2
			public const int txtSubTotal = 2131034274;
			
			// aapt resource value: 0x7f050051
			public const int txtTel = 2131034193;
			
			// aapt resource value: 0x7f0500d6
			public const int txtTelefone = 2131034326;
			
			// aapt resource value: 0x7f050021
			public const int txtTitleDialog = 2131034145;
			
			// aapt resource value: 0x7f0500ac
			public const int txtTotal = 2131034284;
			
			// aapt resource value: 0x7f05003d
			public const int txtTrocaValor = 2131034173;
			
			// aapt resource value: 0x7f050033
			public const int txtTroco = 2131034163;
			
			// aapt resource value: 0x7f0500e2
			public const int txtUsuario = 2131034338;
			
			// aapt resource value: 0x7f0500af
			public const int txtValorPago = 2131034287;
			
			// aapt resource value: 0x7f05012e
			public const int txtValorPessoa = 2131034414;
			
			// aapt resource value: 0x7f0500a1
			public const int txtValorPorPessoa = 2131034273;
			
			// aapt resource value: 0x7f050032
			public const int txtValorRecebido = 2131034162;
			
			// aapt resource value: 0x7f05013a
			public const int txtValorUnit = 2131034426;
			
			// aapt resource value: 0x7f050123
			public const int txtValorUnitCalcado = 2131034403;
			
			// aapt resource value: 0x7f05010a
			public const int txtValoraPagar = 2131034378;
			
			// aapt resource value: 0x7f0500e5
			public const int txtVersao = 2131034341;
			
			// aapt resource value: 0x7f050143
			public const int LinearConfigLogin = 2131034435;
			
			// aapt resource value: 0x7f050144
			public const int LinearImagemFundo = 2131034436;
			
			// aapt resource value: 0x7f050145
			public const int MesaCodigoPessoa = 2131034437;
			
			// aapt resource value: 0x7f050146
			public const int Status = 2131034438;
			
			// aapt resource value: 0x7f050147
			public const int bLogoff = 2131034439;
			
			// aapt resource value: 0x7f050148
			public const int btnBuscarCalcados = 2131034440;
			
			// aapt resource value: 0x7f050149
			public const int btnCancelarGrafica = 2131034441;
			
			// aapt resource value: 0x7f05014a
			public const int btnCarrinhoCalcados = 2131034442;
			
			// aapt resource value: 0x7f05014b
			public const int btnClose = 2131034443;
			
			// aapt resource value: 0x7f05014c
			public const int btnContinuar = 2131034444;
			
			// aapt resource value: 0x7f05014d
			public const int btnEntrar = 2131034445;
			
			// aapt resource value: 0x7f05014e
			public const int btnGravarMesa = 2131034446;
			
			// aapt resource value: 0x7f05014f
			public const int btnPesquisar = 2131034447;
			
			// aapt resource value: 0x7f050150
			public const int btnSynch = 2131034448;
			
			// aapt resource value: 0x7f050151
			public const int btnVoltarP = 2131034449;
			
			// aapt resource value: 0x7f050152
			public const int butnGravarValorPgto = 2131034450;
			
			// aapt resource value: 0x7f050153
			public const int editSenha = 2131034451;
			
			// aapt resource value: 0x7f050154
			public const int editUsuario = 2131034452;
			
			// aapt resource value: 0x7f050155
			public const int gridCat = 2131034453;
			
			// aapt resource value: 0x7f050156
			public const int gridProdutoWrapper = 2131034454;
			
			// aapt resource value: 0x7f050157
			public const int gridTotal = 2131034455;
			
			// aapt resource value: 0x7f050158
			public const int imagePedidosProntos = 2131034456;
			
			// aapt resource value: 0x7f050159
			public const int imageView5 = 2131034457;
			
			// aapt resource value: 0x7f05015a
			public const int imagemMesa = 2131034458;
			
			// aapt resource value: 0x7f05015b
			public const int imgBalcao = 2131034459;
			
			// aapt resource value: 0x7f05015c
			public const int imgCozinha = 2131034460;
			
			// aapt resource value: 0x7f05015d
			public const int imgDelivery = 2131034461;
			
			// aapt resource value: 0x7f05015e
			public const int imgMesaFechada = 2131034462;
			
			// aapt resource value: 0x7f05015f
			public const int imgPedidosCozinha = 2131034463;
			
			// aapt resource value: 0x7f050160
			public const int imgPesquisarCliente = 2131034464;
			
			// aapt resource value: 0x7f050161
			public const int lblCep = 2131034465;
			
			// aapt resource value: 0x7f050162
			public const int lblClientenomeCalcados = 2131034466;
			
			// aapt resource value: 0x7f050163
			public const int lblCpfCNPJ = 2131034467;
			
			// aapt resource value: 0x7f050164
			public const int lblRgInsc = 2131034468;
			
			// aapt resource value: 0x7f050165
			public const int lblUsuario = 2131034469;
			
			// aapt resource value: 0x7f050166
			public const int linCima = 2131034470;
			
			// aapt resource value: 0x7f050167
			public const int linListaCalcados = 2131034471;
			
			// aapt resource value: 0x7f050168
			public const int linListaProdCalcado = 2131034472;
			
			// aapt resource value: 0x7f050169
			public const int linPesqProdCalcados = 2131034473;
			
			// aapt resource value: 0x7f05016a
			public const int linRodape = 2131034474;
			
			// aapt resource value: 0x7f05016b
			public const int linearCategoria = 2131034475;
			
			// aapt resource value: 0x7f05016c
			public const int linearPedido = 2131034476;
			
			// aapt resource value: 0x7f05016d
			public const int llContas = 2131034477;
			
			// aapt resource value: 0x7f05016e
			public const int lnrMostrarPag = 2131034478;
			
			// aapt resource value: 0x7f05016f
			public const int lnrPagarParcelas = 2131034479;
			
			// aapt resource value: 0x7f050170
			public const int lnrPagarVarios = 2131034480;
			
			// aapt resource value: 0x7f050171
			public const int pesoRB = 2131034481;
			
			// aapt resource value: 0x7f050172
			public const int tblAgendamentos = 2131034482;
			
			// aapt resource value: 0x7f050173
			public const int tblCobEsc = 2131034483;
			
			// aapt resource value: 0x7f050174
			public const int tblSaboresCob = 2131034484;
			
			// aapt resource value: 0x7f050175
			public const int tblSaboresEsc = 2131034485;
			
			// aapt resource value: 0x7f050176
			public const int tblSaboresSorv = 2131034486;
			
			// aapt resource value: 0x7f050177
			public const int tvNomeTitulo = 2131034487;
			
			// aapt resource value: 0x7f050178
			public const int txtCelular = 2131034488;
			
			// aapt resource value: 0x7f050179
			public const int txtClienteVP = 2131034489;
			
			// aapt resource value: 0x7f05017a
			public const int txtCpfCnpj = 2131034490;
			
			// aapt resource value: 0x7f05017b
			public const int txtEnderecoCad = 2131034491;
			
			// aapt resource value: 0x7f05017c
			public const int txtIdentificador = 2131034492;
			
			// aapt resource value: 0x7f05017d
			public const int txtNomeProdCalcados = 2131034493;
			
			// aapt resource value: 0x7f05017e
			public const int txtReceive = 2131034494;
			
			// aapt resource value: 0x7f05017f
			public const int txtSaldoDevedorP = 2131034495;
			
			// aapt resource value: 0x7f050181
			public const int txtTitulo = 2131034497;
			
			// aapt resource value: 0x7f050182
			public const int txtValor = 2131034498;
			
			// aapt resource value: 0x7f050183
			public const int txtValorTotalP = 2131034499;
			
			// aapt resource value: 0x7f050184
			public const int txtpontoRef = 2131034500;
			
			// aapt resource value: 0x7f050185
			public const int txtvwUsuario = 2131034501;
			
			// aapt resource value: 0x7f050186
			public const int valorRB = 2131034502;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int DiscoverLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int fetch_uuid = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ItemCozinha = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int itemCozinhaCab = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ItemCozinhaDet = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int lista = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Main = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int MenuCustomLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int myDialogYesNo = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int PopupInserePeso = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int SendLayout = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int TelaAddFormaPgto = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int TelaAgendamentos = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int TelaAlteraPrecoVenda = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int TelaBalcao = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int TelaCadClientes = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int TelaCalculadora = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int TelaCliente = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int TelaConfig = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int TelaCozinha = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int TelaCrediario = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int TelaDeliverys = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int TelaFinal = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int TelaGrafica = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int TelaInfoProduto = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int TelaInicio = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int TelaInicioPDV = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int TelaListaCalcados = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int TelaListarTitulos = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int TelaLocalizaCliente = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int TelaLocalizaProduto = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int TelaLogin = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int TelaMenuCrediario = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int TelaMesa = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TelaMontaPizza = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TelaMontaSorvete = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int TelaObs = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int TelaObsPizza = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int TelaPagamento = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int TelaProdCodigo = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int TelaTransferencia = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int TelaVendaCalcado = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int TelaVendas = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int testePreco = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ActInicioPDV = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ActLogin = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int Agendamentos = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int CadCliente = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int GridViewGrafica = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int LayActSorvetes = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int ListaCalcados = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int activity_listarTitulos = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int activity_menucrediario = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int activity_pagamento = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int alteraValor_popup = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int digitaIdprod_popup = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int layoutIniciarRestaurante = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int pesoProd_popup = 2130903097;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Mipmap
		{
			
			// aapt resource value: 0x7f0b0000
			public const int ic_settings = 2131427328;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
