// Servidor: a STAND-IN for the store's web server.
//
// The real server is not part of this repository and cannot be had. This small console program
// answers the routes the app calls (the paths its CallWS calls name), with the app's own entity
// classes serialised by Newtonsoft.Json with default settings (enums as numbers). Pedidos/abertos
// is the stand-in's own, added for the counter, kitchen and delivery lists, whose real route the
// app's code doesn't show.
//
//   mono Servidor.exe <port> <data folder> [nomeAppIIS]
//
// It listens on http://127.0.0.1:<port>/ or http://127.0.0.1:<port>/<nomeAppIIS>/. The data folder
// holds one JSON file per table, named after the entity class (Produtos.json, Pessoas.json, ...),
// plus getConfig.json and imagens/<Pasta>/<FileName>. GETs read these files, POSTs write them
// back, so always pass a COPY of the seed folder stubs/Servidor/dados. A missing table file reads
// as an empty table. Requests are handled one at a time.
//
// Answers: 200 with JSON (or plain text for Conta/inserePgtoCrediario); 404 for an unknown route
// or an order that does not exist; 400 for a body or query that does not parse.

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Entidades;
using Contas01VM = ModelView.Contas01VM;
using Pedido = Entidades.Complex.Pedido;
using Newtonsoft.Json;

namespace Servidor
{
    /// <summary>An answer other than 200: the status code and a plain-text message.</summary>
    class ErroHttp : Exception
    {
        public int Status { get; }
        public ErroHttp(int status, string mensagem) : base(mensagem) { Status = status; }
    }

    static class Program
    {
        static string pastaDados;

        static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int porta))
            {
                Console.Error.WriteLine("uso: mono Servidor.exe <porta> <pasta de dados> [nomeAppIIS]");
                return 2;
            }
            pastaDados = Path.GetFullPath(args[1]);
            if (!Directory.Exists(pastaDados))
            {
                Console.Error.WriteLine("pasta de dados não encontrada: " + pastaDados);
                return 2;
            }
            string app = args.Length > 2 ? args[2].Trim('/') : "";
            string caminhoBase = "/" + (app.Length > 0 ? app + "/" : "");

            // The listener takes the whole port; the /<nomeAppIIS>/ part is checked here, without
            // regard to case, like the route.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            Console.WriteLine("Servidor (stand-in) ouvindo em http://127.0.0.1:{0}{1} com dados em {2}", porta, caminhoBase, pastaDados);

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                Atender(ctx, caminhoBase);
            }
        }

        static void Atender(HttpListenerContext ctx, string caminhoBase)
        {
            int status = 200;
            string resposta, tipo = "application/json; charset=utf-8";
            string metodo = ctx.Request.HttpMethod.ToUpperInvariant();
            string caminho = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            try
            {
                if (!(caminho + "/").StartsWith(caminhoBase, StringComparison.OrdinalIgnoreCase))
                    throw new ErroHttp(404, "Fora de " + caminhoBase + ": " + caminho);
                string rota = (caminho + "/").Substring(caminhoBase.Length).Trim('/');

                string corpo = "";
                if (ctx.Request.HasEntityBody)
                    using (var leitor = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        corpo = leitor.ReadToEnd();

                object resultado = Rotear(metodo, rota.ToLowerInvariant(), ctx.Request.QueryString, corpo);
                if (resultado is string texto)
                {
                    resposta = texto;
                    tipo = "text/plain; charset=utf-8";
                }
                else
                    resposta = JsonConvert.SerializeObject(resultado);
            }
            catch (ErroHttp e)
            {
                status = e.Status;
                resposta = e.Message;
                tipo = "text/plain; charset=utf-8";
            }
            catch (Exception e)
            {
                status = 500;
                resposta = "Erro no servidor: " + e.Message;
                tipo = "text/plain; charset=utf-8";
            }
            Console.WriteLine("{0} {1} -> {2}", metodo, ctx.Request.Url.PathAndQuery, status);

            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(resposta);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = tipo;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception e)
            {
                // The client went away, or the listener had already answered (Mono answers 411
                // itself to a POST without a body); the next request is still served.
                Console.WriteLine("resposta não enviada: " + e.Message);
            }
        }

        static object Rotear(string metodo, string rota, NameValueCollection q, string corpo)
        {
            switch (metodo + " " + rota)
            {
                case "GET myconfig/consulta":
                    string arquivo = Arquivo("getConfig");
                    if (!File.Exists(arquivo)) throw new ErroHttp(404, "getConfig.json não existe na pasta de dados");
                    return JsonConvert.DeserializeObject<Config.getConfig>(File.ReadAllText(arquivo));
                case "GET produtos/consulta":
                    var produtos = Ler<Produtos>();
                    return Texto(q["todos"]) == "true" ? produtos : produtos.Where(p => p.Excluido != true).ToList();
                case "GET produtos/familias": return Ler<ProdutosFamilia>();
                case "GET produtos/categorias": return Ler<ProdutosCategorias>();
                case "GET mesas/consulta": return MesasComPedido();
                case "GET produtos/tabpreco": return Ler<ProdutosTBPrecoCab>();
                case "GET produtos/precos": return Ler<ProdutosTBPrecoDet>();
                case "GET produtos/obtercomposicaoproduto": return Ler<Produtos_MatPrimaComposicao>();
                case "GET produtos/obterimgcalcados": return Imagens();
                case "GET pessoas/consultatodos": return Ler<Pessoas>();
                case "GET pessoas/todostiposfamilia": return Ler<PessoasFamilia>();
                case "GET pessoas/todostipospessoa": return Ler<PessoasTipo>();
                case "GET formaspgto/consulta": return Ler<FormasPgto>();
                case "GET cidades/ufs": return Ler<UFs>();
                case "GET cidades/consulta":
                    string uf = Texto(q["UF"]);
                    return Ler<cidades>().Where(c => uf == "" || string.Equals(c.UF, uf, StringComparison.OrdinalIgnoreCase)).ToList();
                case "GET usuarios/todos": return Ler<Usuarios>();
                case "GET usuarios/funcoes": return Ler<UsuariosFuncao>();
                case "GET vendascab/todasop": return Ler<VendasCab_Operacoes>();
                case "GET crediario/consulta": return Ler<Contas01VM>();
                case "GET enderecos/consulta": return Ler<Endereco>();
                case "GET enderecos/consultatipo": return Ler<EnderecoTipo>();
                case "GET agenda/todos":
                    var agenda = Ler<VendasLocacao>().Where(a => a.Excluido != true).ToList();
                    PreencherNomes(agenda);
                    return agenda;
                case "GET pedidos/obterpedido": return ObterPedido(q);
                case "GET pedidos/abertos": return PedidosAbertos(Texto(q["tipo"]));

                case "POST conta/inserepgtocrediario": return InserePgtoCrediario(Corpo<List<Vendasz_Crediario>>(corpo) ?? new List<Vendasz_Crediario>());
                case "POST pessoas/crudpessoa": return CrudPessoa(Corpo<List<Pessoas>>(corpo) ?? new List<Pessoas>());
                case "POST agenda/insere": return InsereAgenda(Corpo<VendasLocacao>(corpo) ?? throw new ErroHttp(400, "corpo vazio"));
                case "POST pedidos/inserecab": return InsereCab(Corpo<VendasCab>(corpo) ?? throw new ErroHttp(400, "corpo vazio"));
                case "POST pedidos/insereitens": return InsereItens(Corpo<List<VendasDet>>(corpo) ?? new List<VendasDet>());
                case "POST pedidos/inserepgtos": return InserePgtos(Corpo<List<Vendasz_Crediario>>(corpo) ?? new List<Vendasz_Crediario>());
            }
            throw new ErroHttp(404, "Rota não encontrada: " + metodo + " " + rota);
        }

        // ---------------------------------------------------------------- POST routes

        /// <summary>
        /// Stores the credit payments and adds each one to the TotalPago of the open titles with the
        /// payment's CodigoCab, oldest (lowest Codigo) first: each takes at most what it still owes
        /// and the rest goes on to the next (a negative amount lands on the first).
        /// </summary>
        static string InserePgtoCrediario(List<Vendasz_Crediario> pagamentos)
        {
            var tabela = Ler<Vendasz_Crediario>();
            var titulos = Ler<Contas01VM>();
            int proximo = Proximo(tabela, p => p.Codigo);
            foreach (var pg in pagamentos)
            {
                pg.Codigo = proximo++;
                tabela.Add(pg);
                decimal resto = pg.Valor;
                foreach (var titulo in titulos.Where(t => pg.CodigoCab > 0 && t.CodigoCab == pg.CodigoCab && t.TotalPago < t.TotalTitulo)
                                              .OrderBy(t => t.Codigo).ToList())
                {
                    if (resto == 0) break;
                    decimal parte = Math.Min(titulo.TotalTitulo - titulo.TotalPago, resto);
                    titulo.TotalPago += parte;
                    titulo.DataUltPgto = pg.DataPgto ?? DateTime.Now;
                    resto -= parte;
                }
            }
            Gravar(tabela);
            Gravar(titulos);
            return "Pagamentos inseridos com sucesso";
        }

        /// <summary>
        /// A person marked CaminhoFoto "INSERT_CLIENTE", or whose Codigo is unknown, is inserted
        /// with the next Codigo; any other is updated by Codigo. The answer is the same list in
        /// the same order, each with its Codigo and CaminhoFoto "OK".
        /// </summary>
        static List<Pessoas> CrudPessoa(List<Pessoas> pessoas)
        {
            var tabela = Ler<Pessoas>();
            foreach (var p in pessoas)
            {
                int i = p.CaminhoFoto == "INSERT_CLIENTE" ? -1 : tabela.FindIndex(x => x.Codigo == p.Codigo);
                p.CaminhoFoto = null;
                if (i >= 0)
                    tabela[i] = p;
                else
                {
                    p.Codigo = Proximo(tabela, x => x.Codigo);
                    tabela.Add(p);
                }
            }
            Gravar(tabela);
            pessoas.ForEach(p => p.CaminhoFoto = "OK");
            return pessoas;
        }

        /// <summary>Updates the booking with the same Codigo, or inserts it with the next Codigo.</summary>
        static VendasLocacao InsereAgenda(VendasLocacao vl)
        {
            var tabela = Ler<VendasLocacao>();
            int i = vl.Codigo > 0 ? tabela.FindIndex(x => x.Codigo == vl.Codigo) : -1;
            if (i >= 0)
                tabela[i] = vl;
            else
            {
                vl.Codigo = Proximo(tabela, x => x.Codigo);
                tabela.Add(vl);
            }
            Gravar(tabela);
            return vl;
        }

        /// <summary>
        /// Replaces the header with the same Codigo, or stores it with the next Codigo. A pessoa
        /// marked CaminhoFoto "INSERT_CLIENTE" is inserted first and becomes CodPessoaDestina; the
        /// answer carries it with its new Codigo.
        /// </summary>
        static VendasCab InsereCab(VendasCab cab)
        {
            Pessoas pessoa = cab.pessoa;
            if (pessoa != null && pessoa.CaminhoFoto == "INSERT_CLIENTE")
            {
                var pessoas = Ler<Pessoas>();
                pessoa.Codigo = Proximo(pessoas, x => x.Codigo);
                pessoa.CaminhoFoto = null;
                pessoas.Add(pessoa);
                Gravar(pessoas);
                cab.CodPessoaDestina = pessoa.Codigo;
            }
            var tabela = Ler<VendasCab>();
            int i = cab.Codigo > 0 ? tabela.FindIndex(x => x.Codigo == cab.Codigo) : -1;
            cab.pessoa = null;          // the person lives in Pessoas.json, not in the header
            if (i >= 0)
                tabela[i] = cab;
            else
            {
                cab.Codigo = Proximo(tabela, x => x.Codigo);
                tabela.Add(cab);
            }
            Gravar(tabela);
            cab.pessoa = pessoa;
            return cab;
        }

        /// <summary>
        /// Stores the flat list of lines (items and their raw-material lines) as the whole of their
        /// CodigoCab's lines: a stored line of that CodigoCab that is not sent goes away (an item
        /// taken away on the device). A line whose Codigo already exists under the same CodigoCab
        /// keeps it; any other gets the next Codigo. The answer is the same list, in order, with the codes.
        /// </summary>
        static List<VendasDet> InsereItens(List<VendasDet> itens)
        {
            var tabela = Ler<VendasDet>();
            int proximo = Proximo(tabela, x => x.Codigo);
            var antigas = tabela.Where(x => itens.Any(it => it.CodigoCab == x.CodigoCab)).ToList();
            tabela.RemoveAll(antigas.Contains);
            foreach (var it in itens)
            {
                it.MateriaPrima = new List<VendasDet>();   // raw materials come as lines of their own
                if (it.Codigo <= 0 || antigas.RemoveAll(x => x.Codigo == it.Codigo && x.CodigoCab == it.CodigoCab) == 0)
                    it.Codigo = proximo++;
                tabela.Add(it);
            }
            Gravar(tabela);
            return itens;
        }

        /// <summary>Stores the order's payments with the next codes; answers the same list.</summary>
        static List<Vendasz_Crediario> InserePgtos(List<Vendasz_Crediario> pagamentos)
        {
            var tabela = Ler<Vendasz_Crediario>();
            int proximo = Proximo(tabela, p => p.Codigo);
            foreach (var pg in pagamentos)
            {
                pg.Codigo = proximo++;
                tabela.Add(pg);
            }
            Gravar(tabela);
            return pagamentos;
        }

        // ---------------------------------------------------------------- GET helpers

        /// <summary>
        /// Pedidos/obterPedido?codigo=&amp;numero=&amp;itens=&amp;pgtos=. The header is the one with
        /// Codigo == codigo when codigo &gt; 0, else the newest (highest Codigo) with
        /// NumeroCupom == numero. The table number is the header's NumeroCupom (numero when no
        /// header matched); agenda is the newest booking with that numeroMesa, comanda the table
        /// with that number. Without a header, the new one carries the booking's client.
        /// 404 when codigo names no header, or when nothing at all matches.
        /// </summary>
        static Pedido ObterPedido(NameValueCollection q)
        {
            int codigo = Inteiro(q, "codigo"), numero = Inteiro(q, "numero");
            bool itens = Texto(q["itens"]) != "false", pgtos = Texto(q["pgtos"]) != "false";

            var cabs = Ler<VendasCab>();
            VendasCab cab = codigo > 0
                ? cabs.FirstOrDefault(c => c.Codigo == codigo)
                : cabs.Where(c => c.NumeroCupom == numero && c.Excluido != true).OrderByDescending(c => c.Codigo).FirstOrDefault();
            if (codigo > 0 && cab == null)
                throw new ErroHttp(404, "Pedido " + codigo + " não encontrado");

            int mesa = cab != null ? cab.NumeroCupom : numero;
            var agenda = Ler<VendasLocacao>().Where(a => a.numeroMesa == mesa && a.Excluido != true)
                                             .OrderByDescending(a => a.Codigo).FirstOrDefault();
            var comanda = Ler<Mesas>().FirstOrDefault(m => m.numeroMesa == mesa);
            if (cab == null && agenda == null && comanda == null)
                throw new ErroHttp(404, "Nenhum pedido, agenda ou mesa com o número " + numero);

            var pedido = new Pedido();
            if (cab != null) pedido.cab = cab;
            if (agenda != null) { PreencherNomes(new List<VendasLocacao> { agenda }); pedido.agenda = agenda; }
            if (cab == null) pedido.cab.CodPessoaDestina = pedido.agenda.CodigoCliente;
            if (comanda != null) pedido.comanda = comanda;

            int codCliente = cab != null ? cab.CodPessoaDestina : pedido.agenda.CodigoCliente;
            pedido.cliente = Ler<Pessoas>().FirstOrDefault(p => codCliente > 0 && p.Codigo == codCliente);

            if (cab != null && itens)
            {
                // Raw-material lines (TipoSaida "P" or "C") go back under the item line before them.
                VendasDet item = null;
                foreach (var d in Ler<VendasDet>().Where(d => d.CodigoCab == cab.Codigo).OrderBy(d => d.Codigo))
                {
                    if ((d.TipoSaida == "P" || d.TipoSaida == "C") && item != null)
                        item.MateriaPrima.Add(d);
                    else
                    {
                        pedido.det.Add(d);
                        item = d;
                    }
                }
            }
            if (cab != null && pgtos)
                pedido.formasPgto = Ler<Vendasz_Crediario>().Where(p => p.CodigoCab == cab.Codigo).ToList();
            return pedido;
        }

        /// <summary>
        /// The tables, each with the Codigo and Agora of its open order: the newest header of
        /// operation 5 (an order) whose NumeroCupom is the table's number. CodigoCab stays null for a
        /// table without one.
        /// </summary>
        static List<Mesas> MesasComPedido()
        {
            var cabs = Ler<VendasCab>();
            var mesas = Ler<Mesas>();
            foreach (var m in mesas)
            {
                var cab = cabs.Where(c => c.NumeroCupom == m.numeroMesa && c.CodigoOperacao == 5 && c.Excluido != true)
                              .OrderByDescending(c => c.Codigo).FirstOrDefault();
                m.CodigoCab = cab?.Codigo;
                m.Agora = cab?.Agora;
            }
            return mesas;
        }

        /// <summary>
        /// Pedidos/abertos?tipo=: the open orders (headers of operation 5) whose OBS starts with tipo
        /// (any order when empty), as the app lists its own orders in progress
        /// (VendasCabDTO.CarregaPedidos): a Mesas row each with the order's CodigoCab, Agora and client,
        /// its NumeroCupom as numeroMesa, and the group of that table, else the first word of OBS.
        /// </summary>
        static List<Mesas> PedidosAbertos(string tipo)
        {
            var mesas = Ler<Mesas>();
            var pessoas = Ler<Pessoas>();
            return Ler<VendasCab>()
                .Where(c => c.CodigoOperacao == 5 && c.Excluido != true && (c.OBS ?? "").ToLowerInvariant().StartsWith(tipo))
                .Select(c => new Mesas
                {
                    numeroMesa = c.NumeroCupom,
                    Grupo = mesas.FirstOrDefault(m => c.NumeroCupom > 0 && m.numeroMesa == c.NumeroCupom)?.Grupo ?? (c.OBS ?? "").Split(' ', ';')[0],
                    CodigoCab = c.Codigo,
                    Agora = c.Agora,
                    pessoa = pessoas.FirstOrDefault(p => p.Codigo == c.CodPessoaDestina) ?? new Pessoas()
                }).ToList();
        }

        /// <summary>Fills the display fields of bookings from Pessoas (client) and Usuarios (seller) when empty.</summary>
        static void PreencherNomes(List<VendasLocacao> agenda)
        {
            var pessoas = Ler<Pessoas>();
            var usuarios = Ler<Usuarios>();
            foreach (var a in agenda)
            {
                var cli = pessoas.FirstOrDefault(p => p.Codigo == a.CodigoCliente);
                if (cli != null && string.IsNullOrEmpty(a.nomeCliente))
                {
                    a.nomeCliente = cli.Nome;
                    a.TelResid = a.TelResid ?? cli.TelResid;
                    a.Celular1 = a.Celular1 ?? cli.Celular1;
                }
                if (string.IsNullOrEmpty(a.nomeVendedor))
                    a.nomeVendedor = usuarios.FirstOrDefault(u => u.Codigo == a.CodigoVendedor)?.Nome;
            }
        }

        /// <summary>Every file under imagens/&lt;Pasta&gt;/ as an ImgFile.</summary>
        static List<ImgFile> Imagens()
        {
            var lista = new List<ImgFile>();
            string raiz = Path.Combine(pastaDados, "imagens");
            if (!Directory.Exists(raiz)) return lista;
            foreach (string pasta in Directory.GetDirectories(raiz).OrderBy(x => x, StringComparer.Ordinal))
                foreach (string arq in Directory.GetFiles(pasta).OrderBy(x => x, StringComparer.Ordinal))
                    lista.Add(new ImgFile { Pasta = Path.GetFileName(pasta), FileName = Path.GetFileName(arq), BytesImg = File.ReadAllBytes(arq) });
            return lista;
        }

        // ---------------------------------------------------------------- data files

        static string Arquivo(string tabela) => Path.Combine(pastaDados, tabela + ".json");

        /// <summary>The table file named after the class, e.g. Produtos.json; a missing file is an empty table.</summary>
        static List<T> Ler<T>()
        {
            string arquivo = Arquivo(typeof(T).Name);
            if (!File.Exists(arquivo)) return new List<T>();
            return JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(arquivo, Encoding.UTF8)) ?? new List<T>();
        }

        static void Gravar<T>(List<T> tabela)
        {
            File.WriteAllText(Arquivo(typeof(T).Name), JsonConvert.SerializeObject(tabela, Formatting.Indented), new UTF8Encoding(false));
        }

        static int Proximo<T>(List<T> tabela, Func<T, int> codigo) => tabela.Count == 0 ? 1 : tabela.Max(codigo) + 1;

        static T Corpo<T>(string corpo)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(corpo);
            }
            catch (JsonException e)
            {
                throw new ErroHttp(400, "Corpo inválido: " + e.Message);
            }
        }

        static string Texto(string valor) => (valor ?? "").Trim().ToLowerInvariant();

        static int Inteiro(NameValueCollection q, string nome)
        {
            string valor = q[nome];
            if (string.IsNullOrEmpty(valor)) return 0;
            if (!int.TryParse(valor, out int n)) throw new ErroHttp(400, "Parâmetro " + nome + " inválido: " + valor);
            return n;
        }
    }
}
