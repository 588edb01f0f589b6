using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Newtonsoft.Json;

namespace GalvaVan.Misc
{
    /// <summary>
    /// Failure of a call to the server: the callers test the result's type against it.
    /// </summary>
    public class MsgError
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }

        public override string ToString()
        {
            return Descricao;
        }
    }

    /// <summary>
    /// Calls the store's web server at http://ipServidor:porta/nomeAppIIS/rota (myGlobal.myConfig).
    /// The answer is the deserialised T, or a MsgError on any failure. With a context, a failure
    /// first asks the user (actDialog) whether to try again.
    /// </summary>
    public class CallWS
    {
        private readonly Context contexto;
        private readonly int timeout;

        /// <param name="timeout">Seconds.</param>
        public CallWS(Context contexto, int timeout = 30)
        {
            this.contexto = contexto;
            this.timeout = timeout;
        }

        public Task<dynamic> Get<T>(string rota)
        {
            return Chamar<T>(rota, null, true);
        }

        /// <summary>
        /// With desserializar false, the answer's text comes back as it is.
        /// </summary>
        public Task<dynamic> Post<T>(string rota, object corpo, bool desserializar = true)
        {
            return Chamar<T>(rota, corpo ?? new object(), desserializar);
        }

        private async Task<dynamic> Chamar<T>(string rota, object corpo, bool desserializar)
        {
            while (true)
            {
                try
                {
                    using (HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(timeout) })
                    {
                        HttpResponseMessage resposta = corpo == null
                            ? await cliente.GetAsync(Url(rota))
                            : await cliente.PostAsync(Url(rota), new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json"));
                        string texto = await resposta.Content.ReadAsStringAsync();
                        if (!resposta.IsSuccessStatusCode)
                            throw new HttpRequestException(string.Format("{0} {1}: {2}", (int)resposta.StatusCode, rota, texto));
                        if (!desserializar)
                            return texto;
                        return JsonConvert.DeserializeObject<T>(texto);
                    }
                }
                catch (Exception ex)
                {
                    if (contexto == null || !await Repetir())
                        return new MsgError { Codigo = -1, Descricao = ex.Message };
                }
            }
        }

        private static string Url(string rota)
        {
            config cfg = myGlobal.myConfig;
            string app = string.IsNullOrEmpty(cfg.nomeAppIIS) ? "" : cfg.nomeAppIIS.Trim('/') + "/";
            return string.Format("http://{0}:{1}/{2}{3}", cfg.ipServidor, cfg.porta, app, rota);
        }

        /// <summary>
        /// Opens the server-failure question and waits for Repetir or Cancelar.
        /// </summary>
        private async Task<bool> Repetir()
        {
            actDialog.Respondeu = false;
            contexto.StartActivity(new Intent(contexto, typeof(actDialog)));
            while (!actDialog.Respondeu)
                await Task.Delay(100);
            return actDialog.ResultDialog;
        }
    }
}
