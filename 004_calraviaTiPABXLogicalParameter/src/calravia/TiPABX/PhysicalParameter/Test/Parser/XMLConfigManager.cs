using System;
using System.Text;
using System.Xml;
using System.Data;
using System.IO;

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

using calravia.TiPABX.PhysicalParameter.Test.Internationalization;

namespace calravia.TiPABX.PhysicalParameter.Test.Parser
{
    class XMLConfigManager
    {
        #region save methods

        /// <summary>
        /// Legge dal file XML di configurazione il numero di PL e derivati
        /// </summary>
        /// <param name="xmlConfName">Path del file di configurazione XML</param>
        /// <param name="derCount">Numero totale di derivati</param>
        /// <param name="linCount">Numero totale di linee</param>
        public static void LoadIdList(string xmlConfName, out int derCount, out int linCount)
        {
            // A missing file is reported as its own localized error, before the parse-error
            // handler is reached.
            if (!System.IO.File.Exists(xmlConfName))
                throw (new BTException(Localize.RM.GetString("err.confXMLNotFound")));

            try
            {
                XmlTextReader reader = new XmlTextReader(xmlConfName);
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();

                doc.PreserveWhitespace = false;
                doc.Load(reader);

                reader.Close();

                XmlNode rootNode = doc.DocumentElement;
                XmlNode pabxPar = rootNode.SelectSingleNode("pabx_parameters");

                XmlNode derivati = pabxPar.SelectSingleNode("derivati");
                XmlNodeList derivatoList = derivati.SelectNodes("derivato");
                // Only direct derivato and linea_urbana children are counted.
                derCount = derivatoList.Count;

                XmlNode lineeUrbane = pabxPar.SelectSingleNode("linee_urbane");
                XmlNodeList lineaUrbanaList = lineeUrbane.SelectNodes("linea_urbana");
                linCount = lineaUrbanaList.Count;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing derivati or linee_urbane node, is wrapped in a
                // single localized parsing error that includes the original message.
                throw (new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" +
                    Localize.RM.GetString("err.exceptionMsg") + ex.Message));
            }

        }

        /// <summary>
        /// Scrive nel file XML di configurazione i derivati di default
        /// </summary>
        /// <param name="xmlConfName">Path del file di configurazione XML</param>
        /// <param name="numDer">Numero di derivati da scrivere</param>
        public static void SaveDerivati(string xmlConfName, int numDer)
        {
            if (!System.IO.File.Exists(xmlConfName))
                throw (new BTException(Localize.RM.GetString("err.confXMLNotFound")));

            try
            {
                //scarta il comportamento standard carriage return (CRLF)
                XmlTextReader reader = new XmlTextReader(xmlConfName);
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();

                doc.PreserveWhitespace = false;
                doc.Load(reader);

                reader.Close();

                XmlNode rootNode = doc.DocumentElement;
                XmlNode pabxPar = rootNode.SelectSingleNode("pabx_parameters");

                XmlNode derivati = pabxPar.SelectSingleNode("derivati");

                //Cancello tutti i dati
                XmlNodeList derivatoList = derivati.SelectNodes("derivato");
                foreach (XmlNode node in derivatoList)
                {
                    derivati.RemoveChild(node);
                }

                StringBuilder builder = new StringBuilder();

                // Entries get IDs and l_der values from 1 to numDer. If numDer is 0 or less,
                // no derivato is written.
                for (int i = 1; i <= numDer; i++)
                {
                    builder.AppendLine("<derivato>");
                    builder.AppendLine("  <ID>" + i.ToString() + "</ID>");
                    builder.AppendLine("  <l_der>" + i.ToString() + "</l_der>");

                    builder.AppendLine("  <tipo_derivato>");
                    builder.AppendLine("     <segreteria>0</segreteria>");
                    builder.AppendLine("     <fax>0</fax>");
                    builder.AppendLine("     <modem>0</modem>");
                    builder.AppendLine("     <posto_operatore>1</posto_operatore>");
                    builder.AppendLine("   </tipo_derivato>");

                    builder.AppendLine("  <bt>0</bt>");
                    builder.AppendLine("  <blocco_chiamate_intern>0</blocco_chiamate_intern>");
                    builder.AppendLine("  <blocco_chiamate_progr>0</blocco_chiamate_progr>");
                    builder.AppendLine("  <room_monitor>0</room_monitor>");

                    builder.AppendLine("</derivato>");
                }

                derivati.InnerXml += builder.ToString();

                //Salvo il file xml
                BTUtil.WriteXMLToFile(doc, xmlConfName, BTUtil.XMLSupportedEncoding.UTF8, false);

            }
            catch (Exception ex)
            {
                throw (new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" +
                    Localize.RM.GetString("err.exceptionMsg") + ex.Message));
            }
        }

        /// <summary>
        /// Scrive nel file XML di configurazione le linee urbane di default
        /// </summary>
        /// <param name="xmlConfName">Path del file di configurazione XML</param>
        /// <param name="numLin">Numero di linee da scrivere</param>
        public static void SaveLineeUrbane(string xmlConfName, int numLin)
        {

            if (!System.IO.File.Exists(xmlConfName))
                throw (new BTException(Localize.RM.GetString("err.confXMLNotFound")));

            try
            {
                //scarta il comportamento standard carriage return (CRLF)
                XmlTextReader reader = new XmlTextReader(xmlConfName);
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();

                doc.PreserveWhitespace = false;
                doc.Load(reader);

                reader.Close();

                XmlNode rootNode = doc.DocumentElement;
                XmlNode pabxPar = rootNode.SelectSingleNode("pabx_parameters");

                XmlNode lineeUrbane = pabxPar.SelectSingleNode("linee_urbane");

                //cancello tutti i dati
                XmlNodeList lineaUrbanaList = lineeUrbane.SelectNodes("linea_urbana");
                foreach (XmlNode node in lineaUrbanaList)
                {
                    lineeUrbane.RemoveChild(node);
                }

                StringBuilder builder = new StringBuilder();

                //Aggiungo i nodi al documento XML
                for (int i = 1; i <= numLin; i++)
                {
                    builder.AppendLine("<linea_urbana>");
                    builder.AppendLine("  <ID>" + i.ToString() + "</ID>");
                    builder.AppendLine("  <mod_selezione>1</mod_selezione>");
                    builder.AppendLine("</linea_urbana>");
                }

                // Here the new lines are appended with += rather than replacing the content. The
                // old linea_urbana nodes were already removed, so the header values are kept.
                lineeUrbane.InnerXml += builder.ToString();

                //Salvo il file xml
                BTUtil.WriteXMLToFile(doc, xmlConfName, BTUtil.XMLSupportedEncoding.UTF8, false);

            }
            catch (Exception ex)
            {
                throw (new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" +
                    Localize.RM.GetString("err.exceptionMsg") + ex.Message));
            }
        }
        #endregion
    }
}
