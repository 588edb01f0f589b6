using DTO.Helpers;

namespace GalvaVan.Misc
{
    /// <summary>
    /// Settings files of the app. An empty file name means /sdcard/VirtualStore/&lt;type name&gt;.xml,
    /// taken from the object's runtime type (config.xml, getConfig.xml).
    /// </summary>
    public class Miscelania
    {
        private const string Pasta = "/sdcard/VirtualStore/";

        public T LerXML<T>(T obj, string fileName)
        {
            return XMLHelper.LerXML(obj, NomeArquivo(obj, fileName));
        }

        public void GravarXML<T>(T obj, string fileName = "", string pasta = "")
        {
            XMLHelper.GravarXML(obj, NomeArquivo(obj, fileName, pasta));
        }

        public static void EscreverLog(string mensagem, string stackTrace, string metodo)
        {
            XMLHelper.EscreverLog(mensagem, stackTrace, metodo);
        }

        private static string NomeArquivo(object obj, string fileName, string pasta = "")
        {
            if (string.IsNullOrEmpty(fileName))
                fileName = obj.GetType().Name + ".xml";
            return System.IO.Path.Combine(string.IsNullOrEmpty(pasta) ? Pasta : pasta, fileName);
        }
    }
}
