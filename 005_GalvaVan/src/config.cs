/*
 * Plain settings holder for login memory, server address and port, terminal number, display values
 * and feature flags, marked Serializable.
 */
using System;

namespace GalvaVan
{
    [Serializable]
    public class config
    {
        public string ultimoUsuarioLogado { get; set; }
        /// <summary>
        /// The server address and port are kept as strings and are not parsed here.
        /// </summary>
        public string ipServidor { get; set; }
        public string porta { get; set; }
        public string nTerminal { get; set; }
        public int DensidadeResolucao { get; set; }
        public int alturaProdutos { get; set; }
        public bool trabalharOnline { get; set; }
        public string ultimaSenha { get; set; }
        /// <summary>
        /// Public setters, as XmlSerializer needs them to write the settings file.
        /// </summary>
        public bool StatusMesasOnline { get; set; }
        public bool iconImpressora { get; set; }
        public string nomeAppIIS { get; set; }
    }
}
