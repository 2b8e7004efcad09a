using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using calravia.ixnonix.Config;
using calravia.ixnonix.Utility;

namespace calravia.ixnonix.DataAccessLayer
{
    /// <summary>
    /// This is a class to be used "almost" internally to the framework to call some specific methods
    /// that queries the configuration data (in real project XML)
    /// </summary>
    public class GenericConfXMLReader
    {
        /// <summary>
        /// Shared by every static method and replaced on each LoadXml call, so concurrent callers
        /// can overwrite each other's document.
        /// </summary>
        static XmlDocument _doc;

        static private void LoadXml(string xmlPath)
        {
            // The resolver is set to null on both reader and document, so external entities and
            // DTDs are not fetched while loading.
            using (XmlReader reader = new XmlTextReader(xmlPath) { XmlResolver = null })
            {
                _doc = new XmlDocument();
                _doc.XmlResolver = null;
                _doc.Load(reader);
            }
        }

        /// <summary>
        /// This method returns the data in the XML at the specified path.
        /// The data are assumed to be generic couple of key-value.
        /// 
        /// <para>If keyValuesAreAttributes is true (which is default), it is supposed that the data
        /// are in this kind of structure XML:</para>
        /// <para><i>..other changing elements above</i></para>
        /// <para>/configuratore/setup/IRSequence/id[0..n] ArrayList of where</para>
        /// <para>      id[x] in the range 0..n</para>
        /// <para>      element name is "id"</para>
        /// <para>      element has an attribute called "name" ... </para>
        /// <para>      ..,(this  is because keyName="id" and valueName="name") so &lt;id name="value">...&lt;/id></para>
        /// <para>      ..,inner text of the element is itself (so that &lt;id>content&lt;/id>)</para>
        /// <para>      ..,to jump to children, use of a '/' to separate node names in dataSourceQuery
        /// <para>returns a ArrayList of GenericItem objects containing the key and value</para>
        /// <para>if keyValuesAreAttributes == false, than the values are element contents</para>
        /// </summary>
        public static List<GenericItem> GetData(string xmlPath, string dataSourceQuery, bool keyValuesAreAttributes, string keyName, string valueName)
        {
            // Reloads the file from disk on every call, so each query sees the current saved
            // project.
            LoadXml(xmlPath);

            List<GenericItem> data = new List<GenericItem>();
            // Throws a NullReferenceException when the query matches no node; a matched node with
            // no children gives an empty list.
            XmlNodeList irels = _doc.SelectSingleNode(dataSourceQuery).ChildNodes;
            GenericItem gi;

            foreach (XmlNode node in irels)
            {
                if (keyValuesAreAttributes)
                {
                    if (node.Attributes != null && node.Attributes.Count > 0)
                    {
                        // Children lacking either attribute are skipped silently rather than added
                        // with a null key or value.
                        if (node.Attributes[keyName] != null && node.Attributes[valueName] != null)
                        {
                            gi = new GenericItem(node.Attributes[keyName].Value, node.Attributes[valueName].Value);
                            data.Add(gi);
                        }
                    }
                }
                else
                {
                    // Element-content mode is not supported; with any child present it throws.
                    throw new NotImplementedException();
                }
            }

            return data;
        }

        internal static void UnInit()
        {
            _doc = null;
        }

        public static bool IsIRSequenceUsed(string xmlPath, string id)
        {
            LoadXml(xmlPath);

            // Only the first page whose cid child equals 10 is inspected, and within it every
            // item holding each ir tag.
            XmlNode page = _doc.SelectSingleNode("/configuratore/gui/page[cid=10]");

            if (page == null)
                return false;

            foreach (XmlNode irNode in page.SelectNodes("multimediasources/item/irpause"))
            {
                string idUsedInPauseItem = irNode.InnerText;
                // Ordinal string comparison with no trimming, so whitespace around the stored id
                // makes it not match.
                if (idUsedInPauseItem == id)
                    return true;
            }

            foreach (XmlNode irNode in page.SelectNodes("multimediasources/item/irplay"))
            {
                string idUsedInPlayItem = irNode.InnerText;
                if (idUsedInPlayItem == id)
                    return true;
            }

            foreach (XmlNode irNode in page.SelectNodes("multimediasources/item/iron"))
            {
                string idUsedInOnItem = irNode.InnerText;
                if (idUsedInOnItem == id)
                    return true;
            }

            foreach (XmlNode irNode in page.SelectNodes("multimediasources/item/iroff"))
            {
                string idUsedInOffItem = irNode.InnerText;
                if (idUsedInOffItem == id)
                    return true;
            }

            return false;
        }

        public static List<string> GetConfiguredIRSequencesDesc()
        {
            // GetData loads the same file again, so this load only repeats work.
            LoadXml(IXNONIXHelper.confXmlPath);
            List<string> data = new List<string>();
            List<GenericItem> tempData = GetData(IXNONIXHelper.confXmlPath, "/configuratore/setup/IRSequence", true, "id", "name");
            foreach (GenericItem gi in tempData)
            {
                data.Add(gi.Value.ToString());
            }
            return data;
        }

        public static List<int> GetConfiguredIRSequencesValues()
        {
            LoadXml(IXNONIXHelper.confXmlPath);
            List<int> data = new List<int>();
            // Both key and value come from the id attribute, so each entry's Value is the id
            // itself.
            List<GenericItem> tempData = GetData(IXNONIXHelper.confXmlPath, "/configuratore/setup/IRSequence", true, "id", "id");
            foreach (GenericItem gi in tempData)
            {
                // int.Parse throws on a non-numeric id attribute.
                data.Add(int.Parse(gi.Value.ToString()));
            }
            return data;
        }

        static internal int GetMMAddress()
        {
            LoadXml(IXNONIXHelper.confXmlPath);
            XmlNode mmAdd = _doc.SelectSingleNode("configuratore/setup/scs/coordinate_scs/my_mmaddress");
            // Throws if the my_mmaddress node is missing or its text is not an integer.
            return Int32.Parse(mmAdd.InnerText);
        }

        /// <summary>
        /// Controllo che la password amministratore d'impianto 
        /// sul derivato master sia diversa dalla password di fabbrica
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckPwdAdmin(string xmlPath)
        {
            LoadXml(xmlPath);

            string PwdDefAdmin = IXNONIXConfig.GetDefaultValue("physicPar.ixnonix.pabx.prop.pwdAdmin.def");
                        
            XmlNode pwdAdmin = _doc.SelectSingleNode("/configuratore/pabx_parameters/pabx/pwd_admin");
            // Throws if pwd_admin is missing. An empty value or one equal to the factory default
            // after trimming fails the check.
            if (string.IsNullOrEmpty(pwdAdmin.InnerText) || pwdAdmin.InnerText.Trim().Equals(PwdDefAdmin))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Controllo che la password utente per l'attivazione del modo privacy
        /// sul derivato master sia diversa dalla password di fabbrica
        /// e abbia il prefisso "#".
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckPwdUser(string xmlPath)
        {
            LoadXml(xmlPath);

            string PwdDefUsr = IXNONIXConfig.GetDefaultValue("physicPar.ixnonix.pabx.prop.pwdUsr.def");

            XmlNode pwdUsrNode = _doc.SelectSingleNode("/configuratore/pabx_parameters/pabx/pwd_user");
            // Fails when empty, equal to the default, or lacking the leading "#"; for example
            // "#1234" passes if the default differs.
            if (string.IsNullOrEmpty(pwdUsrNode.InnerText) 
                || pwdUsrNode.InnerText.Trim().Equals(PwdDefUsr) 
                || !pwdUsrNode.InnerText.Trim().StartsWith("#"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Controllo che il codice dell'area geografica 
        /// sul derivato master sia diverso da vuoto
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckAreaCode(string xmlPath)
        {
            LoadXml(xmlPath);

            XmlNode lp = _doc.SelectSingleNode("/configuratore/pabx_parameters/pabx/lp");
            // Only empty text fails; whitespace-only text passes, since no trim is applied here.
            if (string.IsNullOrEmpty(lp.InnerText ))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Controllo che il videocitofono chiamato da un portiere virtuale, 
        /// sia assegnabile come posto di lavoro:
        ///     in caso di impianto con derivati nell'intervallo da 1 a 19 
        ///     i posti di lavoro sono in numero massimo pari a 8 (tipo 40)
        ///     in caso di impianto con solo derivati da interni non frutto
        ///     i posti di lavoro sono in numero massimo pari a 20 (tipo 8080)
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckVideoHandset(string xmlPath)
        {
            LoadXml(xmlPath);
            string idDer;
            int intIdDer;

            XmlNode maxDer = _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati/max_der");
            // A missing max_der counts as 0, so then no nonempty id can be below it and these
            // checks all pass.
            int intMaxDer = maxDer == null ? 0 : Convert.ToInt32(maxDer.InnerText.Trim());

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO11") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO11").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            // An assigned id below max_der is rejected; for example with max_der 20, id 5 fails
            // and id 25 passes.
            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO12") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO12").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO13") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO13").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO21") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO21").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO22") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO22").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO23") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO23").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

            if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
            {
                return false;
            }

            // All six handset slots were either empty or at or above max_der.
            return true;
        }

        /// <summary>
        /// Controllo che l'id derivato passato in setting a un posto di lavoro, 
        /// sia assegnabile come posto di lavoro:
        ///     in caso di impianto con derivati nell'intervallo da 1 a 19 
        ///     i posti di lavoro sono in numero massimo pari a 8 (tipo 40)
        ///     in caso di impianto con solo derivati da interni non frutto
        ///     i posti di lavoro sono in numero massimo pari a 20 (tipo 8080)
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        public static bool CheckVideoHandset(string xmlPath, string xmlNode)
        {
            return CheckVideoHandset(xmlPath, xmlNode, false);
        }

        /// <summary>
        /// Controllo che gli id derivato passati in setting ai posti di lavoro, 
        /// siano assegnabili come posti di lavoro:
        ///     in caso di impianto con derivati nell'intervallo da 1 a 19 
        ///     i posti di lavoro sono in numero massimo pari a 8 (tipo 40)
        ///     in caso di impianto con solo derivati da interni non frutto
        ///     i posti di lavoro sono in numero massimo pari a 20 (tipo 8080)
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="xmlNode"></param>
        /// <param name="checkAllVideoHandset"></param>
        /// <returns></returns>
        public static bool CheckVideoHandset(string xmlPath, string xmlNode, bool checkAllVideoHandset)
        {
            if (!checkAllVideoHandset)
            {
                // With a null or empty node name and no full check, there is nothing to validate,
                // so it passes without loading the file.
                if (xmlNode == null || xmlNode.Equals(string.Empty))
                    return true;
            }

            LoadXml(xmlPath);
            string idDer;
            int intIdDer;

            XmlNode maxDer = _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati/max_der");
            int intMaxDer = maxDer == null ? 0 : Convert.ToInt32(maxDer.InnerText.Trim());


            if (!checkAllVideoHandset)
            {
                // xmlNode is appended straight into the XPath, so it must be a plain element name
                // such as videoCITO11.
                idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/" + xmlNode) == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/" + xmlNode).InnerText;
                intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);

                if (!string.IsNullOrEmpty(idDer) && intIdDer < intMaxDer)
                {
                    return false;
                }

                return true;
            }

            // In full mode only duplicates are checked, not the max_der range; intMaxDer goes
            // unused on this path.
            ArrayList arrDer = new ArrayList(6);

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO11") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO11").InnerText;
            // The first slot is stored without a duplicate check, since nothing precedes it.
            arrDer.Add(string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer));

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO12") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO12").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);
            // Zero means an empty slot and is ignored, so several empty slots never count as
            // duplicates.
            if (intIdDer > 0 && arrDer.Contains(intIdDer))
            {
                return false;
            }
            arrDer.Add(intIdDer);

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO13") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO13").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);
            if (intIdDer > 0 && arrDer.Contains(intIdDer))
            {
                return false;
            }
            arrDer.Add(intIdDer);

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO21") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO21").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);
            if (intIdDer > 0 && arrDer.Contains(intIdDer))
            {
                return false;
            }
            arrDer.Add(intIdDer);

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO22") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO22").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);
            if (intIdDer > 0 && arrDer.Contains(intIdDer))
            {
                return false;
            }
            arrDer.Add(intIdDer);

            idDer = _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO23") == null ? string.Empty : _doc.SelectSingleNode("/configuratore/gui/page/item/videoCITO23").InnerText;
            intIdDer = string.IsNullOrEmpty(idDer) ? 0 : Convert.ToInt32(idDer);
            if (intIdDer > 0 && arrDer.Contains(intIdDer))
            {
                return false;
            }
            arrDer.Add(intIdDer);

            return true;
        }

        /// <summary>
        /// Ritorno il valore impostato per "max_der"
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static int getPrjMaxDer(string xmlPath)
        {
            LoadXml(xmlPath);

            XmlNode maxDer = _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati/max_der");
            // Returns 0 when max_der is absent; throws if the text is not an integer.
            int intMaxDer = maxDer == null ? 0 : Convert.ToInt32(maxDer.InnerText.Trim());

            return intMaxDer;
        }

        /// <summary>
        /// Controllo che nella sezione conf non ci siano due 
        /// o piu posti master con "master" = 1
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckOperatorPost(string xmlPath)
        {
            string strMaster;
            int intMaster = 0;
            int intMasters = 0;
            LoadXml(xmlPath);
            XmlNode derivatiNode = _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati");
            // Throws if the derivati node is missing.
            XmlNodeList nodeList = derivatiNode.SelectNodes("derivato");
            if (nodeList.Count == 0)
            {
                // With no extensions at all the check passes, even though no master exists.
                return true;
            }
            foreach (XmlNode node in nodeList)
            {
                strMaster = node.SelectSingleNode("master") != null ? node.SelectSingleNode("master").InnerText : string.Empty;
                intMaster = !string.IsNullOrEmpty(strMaster) ? Convert.ToInt32(strMaster) : 0;

                if (intMaster == 1)
                {
                    intMasters++;
                }
            }

            // Exactly one master is required: zero masters fails as well as two or more.
            if (intMasters != 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Controllo che ogni gruppo ricerca non contenga piu di 6 derivati 
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static bool CheckExtensionGroup(string xmlPath)
        {
            string strGroup;
            int intGroup = 0;
            // One counter each for groups 1 to 4; index is group minus one.
            int[] arrGroup = { 0, 0, 0, 0 };

            LoadXml(xmlPath);
            XmlNode derivatiNode = _doc.SelectSingleNode("/configuratore/pabx_parameters/derivati");
            XmlNodeList nodeList = derivatiNode.SelectNodes("derivato");
            foreach (XmlNode node in nodeList)
            {
                strGroup = node.SelectSingleNode("group") != null ? node.SelectSingleNode("group").InnerText : string.Empty;
                intGroup = !string.IsNullOrEmpty(strGroup) ? Convert.ToInt32(strGroup) : 0;
                // Group values outside 1 to 4, including empty (0), are ignored rather than
                // counted.
                if (intGroup >= 1 && intGroup <= 4)
                {
                    arrGroup[intGroup - 1]++;
                }
            }
            // Seven or more extensions in any one group fails; six is still allowed.
            if (arrGroup[0] > 6 || arrGroup[1] > 6 || arrGroup[2] > 6 || arrGroup[3] > 6)
            {
                return false;
            }
            return true;
        }
    }
}
