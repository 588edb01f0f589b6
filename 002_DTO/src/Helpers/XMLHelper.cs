/*
 * Saves objects to XML files and reads them back with XmlSerializer, using the runtime type of the
 * object passed in, and appends error entries to the same LogError.txt used by mySQLite. Errors in
 * saving and loading are caught and not reported: a failed save leaves no sign, and a failed load
 * returns the object that was passed in.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace DTO.Helpers
{
    public static class XMLHelper
    {
        public static void GravarXML<T>(T obj, string fileName)
        {
            try
            {
                // The serializer follows obj.GetType(), so a derived object is written with its
                // own members; a null obj throws and is caught.
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                var ms = new MemoryStream();
                // Encoding.Unicode writes UTF-16 text.
                StreamWriter sw = new StreamWriter(ms, Encoding.Unicode);
                serializer.Serialize(sw, obj);
                int msLength = (int)ms.Length;
                byte[] byteArray = new byte[msLength];

                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byteArray, 0, msLength);

                // FileMode.Create replaces any existing file with the bytes from the memory
                // stream.
                using (BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                {
                    bw.Write(byteArray);
                }
            }
            catch (System.Exception ex)
            {
                var MessageError = ex.Message;
            }
        }

        public static void EscreverLog(string MessageError, string StackTrace, string Metodo)
        {
            // Same log file as mySQLite.EscreverLog, but this entry holds the stack trace where
            // that one holds the SQL text.
            string LogPath = Path.Combine("/sdcard/VirtualStore/", "LogError.txt");
            StreamWriter sw = File.AppendText(LogPath);
            sw.WriteLine("==============================================================================================================");
            sw.WriteLine(System.DateTime.Now.ToString() + " - Metodo > " + Metodo);
            sw.WriteLine("Error Message: " + MessageError);
            sw.WriteLine("Error StackTrace: " + StackTrace);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Lê o arquivo xml baseado no objeto passado.
        /// </summary>
        /// <param name="obj"> Objeto do tipo a ser retornado </param>
        /// <param name="fileName"> Caminho do arquivo XML </param>
        public static T LerXML<T>(T obj, string fileName)
        {
            try
            {
                var Importacao = obj;
                // When the file is missing, obj comes back unchanged, so callers can pass in the
                // default they want.
                if (File.Exists(fileName))
                {
                    XmlSerializer serializer = new XmlSerializer(obj.GetType());

                    using (XmlReader reader = XmlReader.Create(fileName))
                    {
                        Importacao = (T)serializer.Deserialize(reader);
                    }
                }

                return Importacao;
            }
            catch (System.Exception ex)
            {
                // On any read or parse error, the object passed in is returned.
                return obj;
            }

        }
    }
}
