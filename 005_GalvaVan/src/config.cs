using System;

namespace GalvaVan
{
    /// <summary>
    /// Settings object marked Serializable so it can be stored and read back whole.
    /// </summary>
    [Serializable]
    public class config
    {
        public string ultimoUsuarioLogado { get; set; }
        public string ipServidor { get; set; }
        public string porta { get; set; }
        public string nTerminal { get; set; }
        public int DensidadeResolucao { get; set; }
        public int alturaProdutos { get; set; }
        public bool trabalharOnline { get; set; }
        public string ultimaSenha { get; set; }
        /// <summary>
        /// Internal setter: only code in this assembly can change these two flags.
        /// </summary>
        public bool StatusMesasOnline { get; internal set; }
        public bool iconImpressora { get; internal set; }
        public string nomeAppIIS { get; set; }
    }
}
