using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using calravia.TiPABX.LogicalParameter.Model;
using CalraVia.Core.Exceptions;
using System.IO;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Internationalization;
using CalraVia.Core.Utils;

namespace calravia.TiPABX.LogicalParameter.Parser
{
    /// <summary>
    /// This class holds stateless helpers. Each Load method opens and parses the file again from
    /// scratch, and Save rewrites only the sections it knows, keeping the rest of the document.
    /// </summary>
    class XMLConfigManager
    {

        /// <summary>
        /// Questo metodo carica i dati contenuti nel file di configurazione la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di Setup (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlConfName">il path del file di configurazione</param>
        /// <returns>il Setup caricato</returns>
        public static Setup LoadSetup(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                // A missing file is reported with a separate message and is not wrapped in the
                // parsing error.
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            // The object is created before the try block, but callers only receive it when parsing
            // succeeds.
            Setup setup = new Setup();

            try
            {
                // The reader is closed only when loading succeeds. If loading throws, it is left
                // to the garbage collector and may keep the file open until then.
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                // Setting the resolver to null stops the reader from fetching external DTDs or
                // entities while loading.
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo setup del documento XML
                XmlNode setupNode = rootNode.SelectSingleNode("setup");

                // "setup" -> GeneralParameters: clock
                XmlNode clockNode = setupNode.SelectSingleNode("generale/clock");
                // Each section reader is given the node found here. A missing section passes null,
                // and the reader then throws.
                setup.GeneralParametersNode.ClockNode = GetClock(clockNode);

                // "setup" -> NetworkConnections: ethernet
                XmlNode ethernetNode = setupNode.SelectSingleNode("ethernet");
                setup.NetworkConnectionsNode.EthernetNode = GetEthernet(ethernetNode);

                // "setup" -> Security: password, indirizzi IP abilitati e blocchi abilitati alle chiamate
                XmlNode securityNode = setupNode.SelectSingleNode("sicurezza");
                setup.SecurityNode = GetSecurity(securityNode);

            }
            catch (Exception exc)
            {
                // Every failure, including a missing node that causes a NullReferenceException, is
                // rewrapped as a BTException with the localized parsing message followed by the
                // original message.
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return setup;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Clock a partire dal nodo del documento XML di configurazione 
        /// identificabile dal path "setup/generale/clock".
        /// </summary>
        /// <param name="clockNode"></param>
        /// <returns></returns>
        private static Clock GetClock(XmlNode clockNode)
        {
            Clock clock = new Clock();

            XmlNode fusoTxtNode = clockNode.SelectSingleNode("fuso_txt");
            XmlNode masterNode = clockNode.SelectSingleNode("master");

            // Convert.ToInt32 and int.Parse both throw on empty or non-numeric text.
            clock.TimeZone = Convert.ToInt32(fusoTxtNode.InnerText.Trim());

            clock.Master = int.Parse(masterNode.InnerText.Trim());

            clock.Frequence = int.Parse(clockNode.SelectSingleNode("master").InnerText.Trim());

            return clock;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Ethernet a partire dal nodo del documento XML di configurazione
        /// identificabile dal path "setup/ethernet".
        /// </summary>
        /// <param name="ethernetNode"></param>
        /// <returns></returns>
        private static Ethernet GetEthernet(XmlNode ethernetNode)
        {
            Ethernet ethernet = new Ethernet();
            string frTxtNodeValue;

            XmlNode lanNode = ethernetNode.SelectSingleNode("lan");

            // modalit‡ indirizzamento IP
            if (lanNode.SelectSingleNode("mode") != null)
            {
                frTxtNodeValue = lanNode.SelectSingleNode("mode").InnerText.Trim();
                // An empty mode gives addressing type 1. A missing mode node leaves AddressType as
                // the Ethernet constructor set it.
                ethernet.AddressType = frTxtNodeValue.Equals(string.Empty) ? 1 : int.Parse(frTxtNodeValue);
            }
            
            // indirizzo IP
            frTxtNodeValue = lanNode.SelectSingleNode("addressip").InnerText.Trim();
            // Empty IP fields fall back to fixed defaults. The router and both DNS servers share
            // the same default address.
            ethernet.IpAddress = new IPAddress(frTxtNodeValue.Equals(string.Empty) ? "192.168.1.150" : frTxtNodeValue, true);

            // subnetmask
            frTxtNodeValue = lanNode.SelectSingleNode("netmask").InnerText.Trim();
            ethernet.SubNetmask = new IPAddress(frTxtNodeValue.Equals(string.Empty) ? "255.255.255.0" : frTxtNodeValue, true);

            // router
            frTxtNodeValue = lanNode.SelectSingleNode("router").InnerText.Trim();
            ethernet.IpRouter = new IPAddress(frTxtNodeValue.Equals(string.Empty) ? "192.168.1.1" : frTxtNodeValue, true);

            // DNS primario
            frTxtNodeValue = lanNode.SelectSingleNode("dnspri").InnerText.Trim();
            ethernet.PrimaryDNS = new IPAddress(frTxtNodeValue.Equals(string.Empty) ? "192.168.1.1" : frTxtNodeValue, true);

            // DNS secondario
            frTxtNodeValue = lanNode.SelectSingleNode("dnssec").InnerText.Trim();
            ethernet.SecondaryDNS = new IPAddress(frTxtNodeValue.Equals(string.Empty) ? "192.168.1.1" : frTxtNodeValue, true);

            return ethernet;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Security a partire dal nodo del documento XML di configurazione
        /// identificabile dal path "setup/sicurezza".
        /// </summary>
        /// <param name="securityNode"></param>
        /// <returns></returns>
        private static Security GetSecurity(XmlNode securityNode)
        {
            Security security = new Security();

            // ***** Security: password di accesso (SetsExchanger) remoto ******
            security.PasswordOpenNode.PwdOpen = securityNode.SelectSingleNode("pwd_open").InnerText.Trim();

            // ***** Security: indirizzi IP abilitati ******
            XmlNodeList ipAddrNodeList = securityNode.SelectSingleNode("abilita_ip").ChildNodes;
            // ChildNodes also yields comment and text nodes, and each one is added using its
            // trimmed text.
            if (ipAddrNodeList != null && ipAddrNodeList.Count > 0)
            {
                foreach (XmlNode ipAddressNode in ipAddrNodeList)
                {
                    security.IPAddressEnablingNode.AddIpAddress(ipAddressNode.InnerText.Trim());
                }
            }

            // bisogna riempire la lista degli indirizzi IP abilitati fino a 10 indirizzi
            int addressIpLimit = 10 - security.IPAddressEnablingNode.IpList.Count;
            for (int i = 0; i < addressIpLimit; i++)
            {
                security.IPAddressEnablingNode.AddIpAddress(string.Empty);
            }


            // ***** Security: blocchi abilitati alle chiamate ******
            XmlNode blockListNode = securityNode.SelectSingleNode("bloccoopen");
            // The bloccoopen node is optional. Without it, OpenBlocksNode keeps whatever the
            // Security constructor gave it.
            if (blockListNode != null && blockListNode.ChildNodes != null && blockListNode.ChildNodes.Count > 0)
            {
                XmlNodeList blockNodeList = blockListNode.ChildNodes;
                if (blockNodeList != null && blockNodeList.Count > 0)
                {
                    foreach (XmlNode blockNode in blockNodeList)
                    {
                        security.OpenBlocksNode.AddOpenBlock(blockNode.InnerText.Trim());
                    }
                }
            }

            return security;
        }


        /// <summary>
        /// Questo metodo carica i dati contenuti nel file di configurazione la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di ScenariDomotici (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlConfName">il path del file di configurazione</param>
        /// <returns>la lista di scenari caricata</returns>
        public static ScenariDomotici LoadScenariDomotici(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            ScenariDomotici scenari = new ScenariDomotici();

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo scenariNode del documento XML
                XmlNode scenariNode = rootNode.SelectSingleNode("pabx_parameters/scenari");
                // The node list is taken before scenario_attivo is read, and scenarios are added
                // in document order.
                XmlNodeList scenarioNodeList = scenariNode.SelectNodes("scenario");

                scenari.ScenarioAttivoType = scenariNode.SelectSingleNode("scenario_attivo").InnerText.Trim();
                // The description is derived from the type, so it is never read from the file.
                scenari.ScenarioAttivoDescr = GetScenarioDescription(scenari.ScenarioAttivoType);

                foreach (XmlNode scenarioNode in scenarioNodeList)
                {
                    scenari.AddScenario(GetScenario(scenarioNode));
                }

            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return scenari;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Scenario a partire dal nodo del documento XML di configurazione 
        /// identificabile dal path "pabx_parameters/scenario".
        /// </summary>
        /// <param name="scenarioNode"></param>
        /// <returns></returns>
        private static Scenario GetScenario(XmlNode scenarioNode)
        {
            Scenario scenario = new Scenario();

            scenario.Type = scenarioNode.SelectSingleNode("tipo").InnerText.Trim();
            scenario.Descr = GetScenarioDescription(scenario.Type);

            try
            {
                // A missing or non-numeric risp_automatica is silently ignored, and RispAuto keeps
                // the value given by the Scenario constructor. Every other field below is required
                // and aborts the load.
                scenario.RispAuto = int.Parse(scenarioNode.SelectSingleNode("risp_automatica").InnerText.Trim());
            }
            catch (Exception)
            {
            }
            scenario.CallinAutOpen = int.Parse(scenarioNode.SelectSingleNode("callin_aut_open").InnerText.Trim());
            scenario.RoomMonitor = int.Parse(scenarioNode.SelectSingleNode("room_monitor").InnerText.Trim());
            scenario.StartOnOpen = scenarioNode.SelectSingleNode("startonopen/action/open").InnerText.Trim();
            scenario.OpenOnStart = scenarioNode.SelectSingleNode("openonstart/action/open").InnerText.Trim();

            //prendo i nodi 'derivato'
            XmlNodeList derivatoNodeList = scenarioNode.SelectNodes("derivato");
            foreach (XmlNode derivatoNode in derivatoNodeList)
            {
                scenario.Derivati.Add(GetDerivato(derivatoNode));
            }

            //prendo il nodo 'linee_urb'
            XmlNode lineeUrbNode = scenarioNode.SelectSingleNode("linee_urb");
            scenario.Linee.DosaSerratura = int.Parse(lineeUrbNode.SelectSingleNode("dosa_serratura").InnerText.Trim());
            scenario.Linee.DosaExtLine = int.Parse(lineeUrbNode.SelectSingleNode("dosa_ext_line").InnerText.Trim());
            // A missing disa defaults to 0.
            scenario.Linee.Disa = lineeUrbNode.SelectSingleNode("disa") != null ? int.Parse(lineeUrbNode.SelectSingleNode("disa").InnerText.Trim()) : 0;
            // A missing disa_msg defaults to message 9.
            scenario.Linee.DisaMessage = lineeUrbNode.SelectSingleNode("disa_msg") != null ? int.Parse(lineeUrbNode.SelectSingleNode("disa_msg").InnerText.Trim()) : 9;

            //prendo i nodi 'linea_urb'
            XmlNodeList lineaUrbNodeList = lineeUrbNode.SelectNodes("linea_urb");
            foreach (XmlNode lineaUrbNode in lineaUrbNodeList)
            {
                scenario.Linee.Linee.Add(GetLineaUrbana(lineaUrbNode));
            }

            XmlNode piNode = scenarioNode.SelectSingleNode("PI");
            scenario.PI.LUIn = int.Parse(piNode.SelectSingleNode("lu_in").InnerText.Trim());
            scenario.PI.CITO1 = int.Parse(piNode.SelectSingleNode("CITO1").InnerText.Trim());
            scenario.PI.CITO2 = int.Parse(piNode.SelectSingleNode("CITO2").InnerText.Trim());

            return scenario;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Derivato a partire dal nodo del documento XML di configurazione 
        /// identificabile dal path "pabx_parameters/scenario/derivato".
        /// </summary>
        /// <param name="derivatoNode"></param>
        /// <returns></returns>
        private static Derivato GetDerivato(XmlNode derivatoNode)
        {
            Derivato derivato = new Derivato();

            derivato.LDer = derivatoNode.SelectSingleNode("l_der").InnerText.Trim();
            derivato.CitoEnable = int.Parse(derivatoNode.SelectSingleNode("abil_cito").InnerText.Trim());
            derivato.CitoServiceEnable = int.Parse(derivatoNode.SelectSingleNode("abil_servizi_cito").InnerText.Trim());
            derivato.GenericCall = int.Parse(derivatoNode.SelectSingleNode("chiamata_generica").InnerText.Trim());
            derivato.CitoGenericCall = int.Parse(derivatoNode.SelectSingleNode("abil_ch_gen").InnerText.Trim());

            //prendo il nodo 'linee_urb_in'
            XmlNode lineeUrbInNode = derivatoNode.SelectSingleNode("linee_urb_in");
            XmlNodeList idLineeInList = lineeUrbInNode.SelectNodes("linea_urb");

            // The ids are joined with "|" and no trailing separator. For example, lines 1, 3 and 4
            // give "1|3|4", and no lines give an empty string.
            derivato.LinUrbIn = "";

            bool isFirstId = true;
            foreach (XmlNode lineaNode in idLineeInList)
            {
                if (!isFirstId)
                    derivato.LinUrbIn += "|";
                derivato.LinUrbIn += lineaNode.InnerText.Trim();
                isFirstId = false;
            }

            //prendo il nodo 'linee_urb_out'
            XmlNode lineeUrbOutNode = derivatoNode.SelectSingleNode("linee_urb_out");
            XmlNodeList idLineeOutList = lineeUrbOutNode.SelectNodes("linea_urb");

            // This uses the same joining rule as LinUrbIn.
            derivato.LinUrbOut = "";

            isFirstId = true;
            foreach (XmlNode lineaNode in idLineeOutList)
            {
                if (!isFirstId)
                    derivato.LinUrbOut += "|";
                derivato.LinUrbOut += lineaNode.InnerText.Trim();
                isFirstId = false;
            }

            return derivato;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo LineaUrbana a partire dal nodo del documento XML di configurazione 
        /// identificabile dal path "pabx_parameters/scenario/linee_urb/linea_urb".
        /// </summary>
        /// <param name="lineaUrbNode"></param>
        /// <returns></returns>
        private static LineaUrbana GetLineaUrbana(XmlNode lineaUrbNode)
        {
            LineaUrbana lineaUrbana = new LineaUrbana();

            lineaUrbana.Id = int.Parse(lineaUrbNode.SelectSingleNode("ID").InnerText.Trim());
            lineaUrbana.DosaCito1 = int.Parse(lineaUrbNode.SelectSingleNode("dosa_cito1").InnerText.Trim());
            lineaUrbana.DosaCito2 = int.Parse(lineaUrbNode.SelectSingleNode("dosa_cito2").InnerText.Trim());
            lineaUrbana.DosaChGen = int.Parse(lineaUrbNode.SelectSingleNode("dosa_ch_gen").InnerText.Trim());
            lineaUrbana.Teleattivabile = int.Parse(lineaUrbNode.SelectSingleNode("urbana_teleattivabile").InnerText.Trim());
            lineaUrbana.NumSquilli = int.Parse(lineaUrbNode.SelectSingleNode("n_squilli").InnerText.Trim());
            lineaUrbana.FaxSwitch = int.Parse(lineaUrbNode.SelectSingleNode("fax_switch").InnerText.Trim());

            return lineaUrbana;
        }


        /// <summary>
        /// Questo metodo carica i dati contenuti nel file di configurazione la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di ScenarioScheduling (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlConfName">il path del file di configurazione</param>
        /// <returns>la ScenarioScheduling caricata</returns>
        public static ScenarioScheduling LoadScenarioScheduling(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            ScenarioScheduling scenarioScheduling = new ScenarioScheduling();

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo sched_scen del documento XML
                XmlNode schedScenNode = rootNode.SelectSingleNode("pabx_parameters/sched_scen");

                // lista dei profili
                XmlNodeList profileNodeList = schedScenNode.SelectNodes("profile");
                foreach (XmlNode profileNode in profileNodeList)
                {
                    scenarioScheduling.AddProfile(GetProfile(profileNode));
                }

                // settimana
                XmlNode weekNode = schedScenNode.SelectSingleNode("week");
                XmlNode dayNode;
                int dayOfWeek, profileIndex;
                // Exactly seven nodes, d_0 to d_6, are read. A missing day node throws, and the
                // day index passed on comes from dw, not from the node name.
                for (int day = 0; day <= 6; day++)
                {
                    dayNode = weekNode.SelectSingleNode("d_" + day); // d_0, d_1, ..., d_6
                    dayOfWeek = Convert.ToInt32(dayNode.SelectSingleNode("dw").InnerText.Trim());
                    profileIndex = Convert.ToInt32(dayNode.SelectSingleNode("exec").InnerText.Trim());

                    scenarioScheduling.AddDaySchedule(dayOfWeek, profileIndex);
                }
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return scenarioScheduling;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo Profile a partire dal nodo del documento XML di configurazione 
        /// identificabile dal path "pabx_parameters/sched_scen/profile", a cui vengono associate le azioni caricate con gli opportuni metodi.
        /// </summary>
        /// <param name="profileNode"></param>
        /// <returns></returns>
        private static Profile GetProfile(XmlNode profileNode)
        {
            Profile profile = new Profile();

            profile.ID = Convert.ToInt32(profileNode.SelectSingleNode("ID").InnerText.Trim());
            profile.Descr = profileNode.SelectSingleNode("descr").InnerText.Trim();

            string actTime, actCommand;
            XmlNodeList profileChildList = profileNode.ChildNodes;
            foreach (XmlNode profileChildNode in profileChildList)
            {
                // Every child whose name starts with act_ is an action, whatever its suffix. The
                // actions are added in document order, and each one must have both t and cmd.
                if (profileChildNode.Name.Trim().StartsWith("act_"))
                {
                    actTime = profileChildNode.SelectSingleNode("t").InnerText.Trim();
                    actCommand = profileChildNode.SelectSingleNode("cmd").InnerText.Trim();
                    profile.AddAction(actTime, actCommand);
                }
            }

            return profile;
        }


        /// <summary>
        /// Questo metodo carica i dati contenuti nel file di configurazione la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di Rubrica (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlConfName">il path del file di configurazione</param>
        /// <returns>la Rubrica caricata</returns>
        public static Rubrica LoadRubrica(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            Rubrica rubrica = new Rubrica();

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo i figli del nodo pabx_parameters
                XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters");
                XmlNode rubricaNode = paramNode.SelectSingleNode("rubrica");

                // The rubrica node is looked up before this check, so the check does not protect
                // that lookup. When the phonebook node is absent, the list is still padded below.
                if (paramNode != null)
                {
                    //Vengono prese le informazioni dalle sole voci del nodo "derivati" del file XML il cui tag "bt" Ë uguale a 0. 
                    // Viene creata una struttura eterogenea di identificativi (del derivato) e descrizioni nel caso in cui ci siano derivati che non appartengono al sistema CalraVia (bt == 0).
                    rubrica.NonBtDer = GetNonBtDer(paramNode);


                    if (rubricaNode != null)
                    {
                        //Viene preso il nodo "rubrica"
                        //prendo la lista dei "items" contenuti in "rubrica"
                        XmlNodeList itemNodeList = rubricaNode.SelectNodes("item");

                        //per ogni "item"
                        foreach (XmlNode itemNode in itemNodeList)
                        {
                            rubrica.AddItem(GetRubricaItem(itemNode));
                        }
                    }
                }

                // se ci sono meno items del massimo si aggiungono quelli mancanti di default
                if (rubrica.Items.Count < Rubrica.MaxItemsNumber)
                {
                    for (int i = rubrica.Items.Count; i < Rubrica.MaxItemsNumber; i++)
                    {
                        rubrica.AddItem();
                    }
                }
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return rubrica;
        }


        /// <summary>
        /// Questo metodo crea un oggetto di tipo RubricaItem a partire dal nodo del documento XML per la rubrica il cui path Ë
        /// "rubrica/item".
        /// </summary>
        /// <param name="itemNode"></param>
        /// <returns></returns>
        private static RubricaItem GetRubricaItem(XmlNode itemNode)
        {
            RubricaItem rubricaItem = new RubricaItem();

            // A missing is_valid counts as not valid. Only the exact value 1 makes the entry
            // valid.
            rubricaItem.IsValid = itemNode.SelectSingleNode("is_valid") != null ? int.Parse(itemNode.SelectSingleNode("is_valid").InnerText.Trim()) == 1 : false;
            rubricaItem.ID = int.Parse(itemNode.SelectSingleNode("ID").InnerText.Trim());
            rubricaItem.Type = int.Parse(itemNode.SelectSingleNode("type").InnerText.Trim());
            rubricaItem.Nome = itemNode.SelectSingleNode("nome").InnerText.Trim();
            rubricaItem.Numero = itemNode.SelectSingleNode("numero").InnerText.Trim();
            rubricaItem.EMail = itemNode.SelectSingleNode("email").InnerText.Trim();
            // A missing or empty ringtone defaults to 1.
            rubricaItem.Ringtone = itemNode.SelectSingleNode("ringtone") != null && !itemNode.SelectSingleNode("ringtone").InnerText.Trim().Equals(string.Empty) ? int.Parse(itemNode.SelectSingleNode("ringtone").InnerText.Trim()) : 1;
            // A missing or empty UID falls back to the entry's ID, so an ID must be read before
            // this line.
            rubricaItem.UID = itemNode.SelectSingleNode("UID") != null && !itemNode.SelectSingleNode("UID").InnerText.Trim().Equals(string.Empty) ? int.Parse(itemNode.SelectSingleNode("UID").InnerText.Trim()) : rubricaItem.ID;

            return rubricaItem;
        }


        /// <summary>
        /// Questo metodo restituisce le informazioni riguardanti i derivati non BT.
        /// </summary>
        /// <param name="pabxParNode"></param>
        /// <returns></returns>
        private static List<DerivatoBean> GetNonBtDer(XmlNode pabxParNode)
        {
            List<DerivatoBean> nonBtDer = new List<DerivatoBean>();
            XmlNode derNode = pabxParNode.SelectSingleNode("derivati");
            if (derNode != null)
            {
                // si prendono tutti i derivati BT ==0 e si mettono in una struttura apposita
                string id;
                string descr;

                // The XPath predicate keeps only the derivato elements whose bt child has the
                // value 0. Convert.ToInt32 on an empty l_der gives 0, while non-numeric text
                // throws and aborts the whole phonebook load.
                XmlNodeList derNodelist = derNode.SelectNodes("derivato[bt=0]");
                foreach (XmlNode derivato in derNodelist)
                {
                    id = string.Empty;
                    descr = string.Empty;

                    if (derivato.SelectSingleNode("l_der") != null)
                    {
                        id = derivato.SelectSingleNode("l_der").InnerText.Trim();
                    }

                    if (derivato.SelectSingleNode("descrizione") != null)
                    {
                        descr = derivato.SelectSingleNode("descrizione").InnerText.Trim();
                    }
                    // The description defaults to empty when descrizione is missing.
                    nonBtDer.Add(new DerivatoBean(id.Equals(string.Empty) ? 0 : Convert.ToInt32(id), descr));
                }
            }
            return nonBtDer;
        }


        /// <summary>
        /// Questo metodo prende le opencommands dal file e le mette nell'oggetto opencommands
        /// </summary>
        /// <param name="xmlConfName"></param>
        /// <returns></returns>
        public static OpenCommands LoadOpenCommands(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            OpenCommands openCommands = new OpenCommands();

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo i figli del nodo pabx_parameters
                XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters/open_cmd");
                OpenCommand openCommand;

                // il numero del comando, che viene automaticamente aggiunto se tale comando non ha nome
                int cmdNumberForName = 1;
                foreach (XmlNode cmdNode in paramNode.ChildNodes)
                {

                    // Only children named cmd_ are commands. The counter advances only for
                    // commands with an empty description, so the default names are numbered 1, 2
                    // and so on among the unnamed commands only.
                    if (cmdNode.Name.StartsWith("cmd_"))
                    {
                        openCommand = new OpenCommand();

                        openCommand.Enable = Convert.ToInt32(cmdNode.SelectSingleNode("abil").InnerText.Trim());
                        openCommand.Description = cmdNode.SelectSingleNode("descr").InnerText.Trim().Equals(string.Empty) ? Localize.RM.GetString("logiclPar.opnCmds.opnCmd.name.default") + " " + (cmdNumberForName++) :
                            cmdNode.SelectSingleNode("descr").InnerText.Trim().ToString();

                        openCommand.Command = Convert.ToInt32(cmdNode.SelectSingleNode("cmd").InnerText.Trim());

                        openCommand.Open = cmdNode.SelectSingleNode("action/open").InnerText.Trim().ToString();

                        openCommand.TextIn = cmdNode.SelectSingleNode("txt_in").InnerText.Trim().ToString();

                        openCommand.TextOut = cmdNode.SelectSingleNode("txt_out").InnerText.Trim().ToString();

                        openCommands.AddCommand(openCommand);
                    }

                }

            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return openCommands;
        }


        /// <summary>
        /// Questo metodo carica i dati contenuti nel file di configurazione la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di Blocks (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlConfName">il path del file di configurazione</param>
        /// <returns>il Blocks caricato</returns>
        public static Blocks LoadBlocks(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            Blocks blocks = new Blocks();

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo blocks del documento XML
                XmlNode blocksNode = rootNode.SelectSingleNode("pabx_parameters/blocks");

                // "blocks" -> AreaCodeLists
                blocks.AreaCodeLists = GetAreaCodes(blocksNode);

                // "blocks" -> Suppliers
                blocks.SupplierList = GetSuppliers(blocksNode);
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return blocks;
        }


        /// <summary>
        /// il metodo prende i codici di area bloccati e non bloccati dal nodo xml e
        /// li mette nell'oggetto areacodes
        /// </summary>
        /// <param name="blocksNode"></param>
        /// <returns></returns>
        private static AreaCodes GetAreaCodes(XmlNode blocksNode)
        {
            AreaCodes areaCodes = new AreaCodes();

            areaCodes.Presence = Int32.Parse(blocksNode.SelectSingleNode("presenza").InnerText.Trim());

            // prendo la lista delle aree bloccate
            XmlNode notAllPrefNode = blocksNode.SelectSingleNode("not_all_pref");
            XmlNodeList blockedPrefNodeList = notAllPrefNode.SelectNodes("pref");

            foreach (XmlNode prefNode in blockedPrefNodeList)
            {
                areaCodes.AddBlockedArea(prefNode.InnerText.Trim());
            }

            // prendo la lista aree non bloccate
            XmlNode exceptPrefNode = blocksNode.SelectSingleNode("except_pref");
            XmlNodeList notBlockedPrefNodeList = exceptPrefNode.SelectNodes("pref");

            foreach (XmlNode prefNode in notBlockedPrefNodeList)
            {
                areaCodes.AddNotBlockedArea(prefNode.InnerText.Trim());
            }

            return areaCodes;
        }

        /// <summary>
        /// il metodo prende la lista dei supplier bloccati dal nodo xml e
        /// li mette nell'oggetto supplier
        /// </summary>
        /// <param name="blocksNode"></param>
        /// <returns></returns>
        private static Suppliers GetSuppliers(XmlNode blocksNode)
        {
            Suppliers suppliers = new Suppliers();

            // prendo la lista dei supplier bloccati
            XmlNode supNode = blocksNode.SelectSingleNode("suppliers");
            if (supNode != null)
            {
                XmlNodeList supNodeList = supNode.SelectNodes("supplier");
                if (supNodeList != null)
                {
                    foreach (XmlNode supplierNode in supNodeList)
                    {
                        suppliers.AddSupplier(GetSupplier(supplierNode));
                    }
                }

                // Three suppliers are the minimum once a suppliers node exists. Beyond three, the
                // loaded list is kept as it is.
                for (int i = suppliers.SupplierList.Count; i < 3; i++)
                {
                    suppliers.AddDefaultSupplier();
                }
            }
            else
            {
                // se non ci sono caricati, si creano quelli di default
                suppliers.CreateDefaultSuppliersList();
            }
            return suppliers;
        }

        /// <summary>
        ///  la funzione prende le informazioni di un supplier dal nodo xml e
        ///  le mette nell'oggetto supplier
        /// </summary>
        /// <param name="supplierNode"></param>
        /// <returns></returns>
        private static Supplier GetSupplier(XmlNode supplierNode)
        {
            Supplier objSupplier = new Supplier();

            // Every loaded supplier is marked enabled, because the file carries no enabled flag.
            objSupplier.Enabled = 1;
            objSupplier.Description = supplierNode.SelectSingleNode("descr").InnerText.Trim();
            objSupplier.SupplierCode = supplierNode.SelectSingleNode("pref").InnerText.Trim();
            // The mobile element is stored as the LCR flag and must be an integer.
            objSupplier.LCREnabled = Int32.Parse(supplierNode.SelectSingleNode("mobile").InnerText.Trim());

            return objSupplier;
        }



        /// <summary>
        /// Il metodo carica i dati contenuti nel file di configurazione con i numeri di emergenza la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di EmergencyNumbers (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlEmergencyNumbers">il path del file di configurazione</param>
        /// <returns>la lista dei numeri di emergenza caricate</returns>
        public static EmergencyNumbers LoadEmergencyNumbers(string xmlEmergencyNumbers)
        {
            if (!File.Exists(xmlEmergencyNumbers))
            {
                throw new BTException(Localize.RM.GetString("err.emergencyNumbersXMLNotFound"));
            }

            EmergencyNumbers emergencyNumbers = new EmergencyNumbers();
            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlEmergencyNumbers);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();
                string id;
                string descr;
                string number;

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo la lista dei emergency number
                XmlNodeList emergNumberList = rootNode.SelectNodes("e_number");
                foreach (XmlNode emergNumberNode in emergNumberList)
                {
                    // A missing id attribute makes Attributes["id"] null, which throws and aborts
                    // the whole load. These values are not trimmed.
                    id = emergNumberNode.Attributes["id"].InnerText;
                    descr = emergNumberNode.SelectSingleNode("descr").InnerText;
                    number = emergNumberNode.SelectSingleNode("number").InnerText;

                    emergencyNumbers.AddEmergencyNumber(id, descr, number);
                }
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.emergencyNumbersXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return emergencyNumbers;
        }


        /// <summary>
        /// Il metodo carica i dati contenuti nel file di configurazione con i messaggi delle etichette guida voce la cui path viene passata come parametro.
        /// Si assume che il path Ë giÔ formattato in modo corretto, compreso il nome del file.
        /// I dati vengono memorizzati all'interno di un'istanza di Messages (in cui i dati sono strutturati parecchio su pi˘ livelli).
        /// </summary>
        /// <param name="xmlWavMessages">il path del file di configurazione</param>
        /// <returns>la lista dei messaggi caricati</returns>
        public static Messages LoadWavMessages(string xmlWavMessages)
        {
            if (!File.Exists(xmlWavMessages))
            {
                throw new BTException(Localize.RM.GetString("err.wavMessagesXMLNotFound"));
            }

            Messages wavMessages = new Messages();
            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlWavMessages);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();
                string vLangId;
                string vMeaning;
                string vText;
                int vMinLength;
                int vMaxLength;

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo la lista dei messaggi vocali
                XmlNodeList wavMessagesList = rootNode.SelectNodes("msg");
                foreach (XmlNode wavMessageNode in wavMessagesList)
                {
                    // The attribute here is "ID" in upper case, unlike "id" in the emergency file.
                    // XML names are case sensitive.
                    vLangId = wavMessageNode.Attributes["ID"].InnerText;
                    vMeaning = wavMessageNode.SelectSingleNode("meaning").InnerText;
                    vText = wavMessageNode.SelectSingleNode("text").InnerText;
                    // A missing min_lenght defaults to 0 and a missing max_lenght defaults to 45.
                    // The element names are matched exactly as they are spelled.
                    vMinLength = wavMessageNode.SelectSingleNode("min_lenght") != null ? Convert.ToInt32(wavMessageNode.SelectSingleNode("min_lenght").InnerText) : 0;
                    vMaxLength = wavMessageNode.SelectSingleNode("max_lenght") != null ? Convert.ToInt32(wavMessageNode.SelectSingleNode("max_lenght").InnerText) : 45;

                    wavMessages.AddMessages(vLangId, vMeaning, vText, vMinLength, vMaxLength);
                }
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.wavMessagesXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return wavMessages;
        }


        /// <summary>
        /// Questo metodo carica le liste di identificativi di scenari, derivati e linee urbane
        /// </summary>
        /// <param name="xmlConfName"></param>
        /// <param name="idScenari"></param>
        /// <param name="idDerivati"></param>
        /// <param name="idLineeUrbane"></param>
        public static void LoadIdList(string xmlConfName, List<string> idScenari, List<string> idDerivati, List<string> idLineeUrbane)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo pabx_parameters
                XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters");

                // Cerco i tipi di scenari
                XmlNode scenariNode = paramNode.SelectSingleNode("scenari");
                XmlNodeList scenarioNodeList = scenariNode.SelectNodes("scenario");
                string tipoScenario;
                foreach (XmlNode scenarioNode in scenarioNodeList)
                {
                    tipoScenario = "";
                    // Scenarios with no tipo are skipped, not added as empty ids.
                    if (scenarioNode.SelectSingleNode("tipo") != null)
                    {
                        tipoScenario = scenarioNode.SelectSingleNode("tipo").InnerText.Trim();
                        idScenari.Add(tipoScenario);
                    }
                }

                // Cerco I derivati
                XmlNode derivatiNode = paramNode.SelectSingleNode("derivati");
                // The derivati node is optional, while scenari and linee_urbane must exist or the
                // load fails.
                if (derivatiNode != null)
                {
                    XmlNodeList derivatoNodeList = derivatiNode.SelectNodes("derivato");
                    string lDer;
                    foreach (XmlNode derivatoNode in derivatoNodeList)
                    {
                        lDer = "";
                        if (derivatoNode.SelectSingleNode("l_der") != null)
                        {
                            lDer = derivatoNode.SelectSingleNode("l_der").InnerText.Trim();
                            idDerivati.Add(lDer);
                        }
                    }
                }

                // Cerco le linee Urbane
                XmlNode lineeUrbaneNode = paramNode.SelectSingleNode("linee_urbane");
                XmlNodeList lineaUrbanaNodeList = lineeUrbaneNode.SelectNodes("linea_urbana");
                string id;
                // SelectNodes never returns null here, so this check does not change the result.
                if (lineaUrbanaNodeList != null)
                {
                    foreach (XmlNode lineaUrbanaNode in lineaUrbanaNodeList)
                    {
                        id = "";
                        if (lineaUrbanaNode.SelectSingleNode("ID") != null)
                        {
                            id = lineaUrbanaNode.SelectSingleNode("ID").InnerText.Trim();
                            idLineeUrbane.Add(id);
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                // The id lists are filled in place, so a failure part way through leaves the lists
                // partly filled.
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

        }


        /// <summary>
        /// Questo metodo riporta nel file di configurazione i valori degli oggetti passati come parametro,
        /// sovrascrivendo i valori che gi‡ c'erano nel file.
        /// </summary>
        /// <param name="xmlConfName">il nome del file XML di configurazione</param>
        /// <param name="xmlEmergNumName">il nome del file XML relativo ai numeri di emergenza</param>
        /// <param name="xmlWavMessagesName">il nome del file XML dei messaggi vocali</param>
        /// <param name="setup">dati di Setup (Generale, Rete, Sicurezza)</param>
        /// <param name="scenDom">scenari domotici</param>
        /// <param name="scenSched">scenari schedulati</param>
        /// <param name="rubrica">rubrica</param>
        /// <param name="openCommands">comandi di apertura a distanza</param>
        /// <param name="blocks">blocchi chiamate</param>
        /// <param name="langAndNat">numeri di emergenza e messaggi vocali</param>
        public static void Save(string xmlConfName, string xmlEmergNumName, string xmlWavMessagesName, Setup setup, ScenariDomotici scenDom, ScenarioScheduling scenSched,
            Rubrica rubrica, OpenCommands openCommands, Blocks blocks, LanguagesAndNations langAndNat)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            // salvataggio dati di configurazione
            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();
                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();


                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                // The order of the writers follows the document sections. Each one edits the same
                // in-memory document, so the file is only written once, below.
                SaveSetup(setup, rootNode);
                SaveScenariDomotici(scenDom, rootNode);
                SaveSchedulingScenari(scenSched, rootNode);
                SaveRubrica(rubrica, rootNode);
                SaveOpenCommands(openCommands, rootNode);
                SaveBlocks(blocks, rootNode);


                // The main file is written only when all six section writers succeed. If one
                // throws, nothing is written and the other two files are not touched, because the
                // exception leaves Save before reaching them.
                BTUtil.WriteXMLToFile(xmlConf, xmlConfName, BTUtil.XMLSupportedEncoding.ENCOD_8856_1, false);
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLWriting") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            //salvataggio dati numeri di emergenza
            SaveEmergencyNumbers(xmlEmergNumName, langAndNat.EmergencyNumberList);

            //salvataggio dati messaggi vocali
            SaveWavMessages(xmlWavMessagesName, langAndNat.WavMessagesList);
        }


        /// <summary>
        /// Questo metodo salva i valori in Setup nei nodi opportuni dell'XML di configurazione.
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="rootNode"></param>
        private static void SaveSetup(Setup setup, XmlNode rootNode)
        {
            XmlNode setupNode = rootNode.SelectSingleNode("setup");

            // "setup" -> GeneralParameters: ClockSetting
            SaveClock(setup.GeneralParametersNode.ClockNode, setupNode);

            // "setup" -> NetworkConnections: Ethernet
            SaveEthernet(setup.NetworkConnectionsNode.EthernetNode, setupNode);

            // "setup" -> Security: password, indirizzi IP abilitati e blocchi abilitati alle chiamate
            SaveSecurity(setup.SecurityNode, setupNode);
        }


        /// <summary>
        /// Questo metodo salva il node dei clock settings con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="clockSettings"></param>
        /// <param name="setupNode"></param>
        private static void SaveClock(Clock clockSettings, XmlNode setupNode)
        {
            XmlNode clockNode = setupNode.SelectSingleNode("generale/clock");

            // The three children are removed and then the model's XML is appended, so all three
            // must exist; a missing one makes RemoveChild throw, and the save reports a writing
            // error.
            clockNode.RemoveChild(clockNode.SelectSingleNode("fuso"));
            clockNode.RemoveChild(clockNode.SelectSingleNode("fuso_txt"));
            clockNode.RemoveChild(clockNode.SelectSingleNode("master"));
            // Any other child of clock stays in place before the appended XML. Appending to
            // InnerXml reparses the whole inner content, so the model's XML must be well-formed
            // alongside what is left.
            clockNode.InnerXml += clockSettings.ToXML(6);
        }


        /// <summary>
        /// Questo metodo salva il node Ethernet con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="ethernet"></param>
        /// <param name="setupNode"></param>
        private static void SaveEthernet(Ethernet ethernet, XmlNode setupNode)
        {
            XmlNode ethernetNode = setupNode.SelectSingleNode("ethernet/lan");

            // RemoveAll also strips the attributes of lan, and the model rewrites only the inner
            // content.
            ethernetNode.RemoveAll();
            ethernetNode.InnerXml += ethernet.ToXML(6);

        }


        /// <summary>
        /// Questo metodo salva il node Security con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="security"></param>
        /// <param name="setupNode"></param>
        private static void SaveSecurity(Security security, XmlNode setupNode)
        {
            XmlNode securityNode = setupNode.SelectSingleNode("sicurezza");
            // RemoveAll strips the attributes and children of sicurezza before the model XML
            // replaces them.
            securityNode.RemoveAll();
            securityNode.InnerXml += security.ToXML(4);
        }


        /// <summary>
        /// Questo metodo salva il node degli scenari domotici con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="scenDom"></param>
        /// <param name="rootNode"></param>
        private static void SaveScenariDomotici(ScenariDomotici scenDom, XmlNode rootNode)
        {
            //il nodo pabx_parameters
            XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters");

            // salvataggio nodi Scenario
            SaveScenari(scenDom, paramNode);

            // salvataggio nodo Scenario attivo: non c'è nessun attributo in questo caso quindi basta il salvataggio del valore del nodo
            XmlNode scenariNode = paramNode.SelectSingleNode("scenari");
            XmlNode scenarioAttivoNode = scenariNode.SelectSingleNode("scenario_attivo");
            // Only the value of scenario_attivo is written, because the node has no attributes to
            // keep.
            scenarioAttivoNode.InnerText = scenDom.ScenarioAttivoType;
        }


        /// <summary>
        /// Questo metodo salva il node degli Scenari con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="scenDom"></param>
        /// <param name="rootNode"></param>
        private static void SaveScenari(ScenariDomotici scenDom, XmlNode rootNode)
        {
            // rimozione dei nodi "scenario" in modo da poterli riscrivere dal punto in cui sono stati eliminati
            XmlNode scenariNode = rootNode.SelectSingleNode("scenari");

            // The matches are collected before removal starts, so deleting a node inside the loop
            // does not skip its siblings. The scenari that are not scenario nodes, such as
            // scenario_attivo, stay in place and the new scenarios are appended after them.
            XmlNodeList scenarioNodeList = scenariNode.SelectNodes("scenario");
            foreach (XmlNode scenarioNode in scenarioNodeList)
            {
                scenariNode.RemoveChild(scenarioNode);
            }

            scenariNode.InnerXml += scenDom.ScenariToXML(6);
        }


        /// <summary>
        /// Questo metodo salva il node degli Scenari Schedulati con nuovi valori passati come parametro.
        /// </summary>
        /// <param name="scenSched"></param>
        /// <param name="rootNode"></param>
        private static void SaveSchedulingScenari(ScenarioScheduling scenSched, XmlNode rootNode)
        {
            //il nodo 'sched_scen'
            XmlNode schedScenNode = rootNode.SelectSingleNode("pabx_parameters/sched_scen");

            // The whole schedule, profiles and week, is regenerated from the model.
            schedScenNode.RemoveAll();
            schedScenNode.InnerXml += scenSched.ToXML(4);
        }


        /// <summary>
        /// Questo metodo sostituisce tutta la sezione <rubrica/> con il nuovo XML della lista di entry contenuta nell'oggetto Rubrica passato come parametro.
        /// </summary>
        /// <param name="rubrica"></param>
        /// <param name="rootNode"></param>
        private static void SaveRubrica(Rubrica rubrica, XmlNode rootNode)
        {
            // Si sovrascrive il nodo <rubrica/>, se manca lo si aggiunge in pabx_parameters
            XmlNode rubricaNode = rootNode.SelectSingleNode("pabx_parameters/rubrica");
            // Without a rubrica node, the full element is appended to pabx_parameters, so the tag
            // is emitted by ToXML rather than by ToInnerXML.
            if (rubricaNode != null)
            {
                rubricaNode.RemoveAll();
                rubricaNode.InnerXml += rubrica.ToInnerXML(4);
            }
            else
            {
                XmlNode pabx_parameters = rootNode.SelectSingleNode("pabx_parameters");
                pabx_parameters.InnerXml += rubrica.ToXML(2);
            }
        }


        /// <summary>
        /// Questo metodo salva le opencommands nell'XML di configurazione
        /// </summary>
        /// <param name="openCommands"></param>
        /// <param name="rootNode"></param>
        private static void SaveOpenCommands(OpenCommands openCommands, XmlNode rootNode)
        {

            //il nodo pabx_parameters
            XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters");

            // rimozione dei nodi "cmd_XX" in modo da poterli riscrivere dal punto in cui sono stati eliminati
            XmlNode openCmdNode = paramNode.SelectSingleNode("open_cmd");

            // Every child is dropped, including any non-command node, before the commands are
            // regenerated.
            openCmdNode.RemoveAll();

            openCmdNode.InnerXml += openCommands.ToXML(6);


        }


        /// <summary>
        /// Questo metodo salva i blocchi su chiamate, codici di area e lista di fornitura nel file di configurazione XML.
        /// </summary>
        /// <param name="blocks"></param>
        /// <param name="rootNode"></param>
        private static void SaveBlocks(Blocks blocks, XmlNode rootNode)
        {
            //il nodo blocks
            XmlNode blocksNode = rootNode.SelectSingleNode("pabx_parameters/blocks");
            // Unlike the other sections, this replaces the whole content of the blocks node by
            // plain assignment, so any child the model does not emit is dropped.
            blocksNode.InnerXml = blocks.ToXML(4);
        }


        /// <summary>
        /// Questo metodo salva nel file XML dei numeri di emergenza i valori passati come parametro.
        /// </summary>
        /// <param name="xmlEmergNumName"></param>
        /// <param name="emergencyNumbers"></param>
        private static void SaveEmergencyNumbers(string xmlEmergNumName, EmergencyNumbers emergencyNumbers)
        {
            if (!File.Exists(xmlEmergNumName))
            {
                throw new BTException(Localize.RM.GetString("err.emergencyNumbersXMLNotFound"));
            }

            // salvataggio dati di configurazione
            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlEmergNumName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();
                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();


                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                // Only e_number children are removed. Any other child of the root survives, and
                // the new list is appended after it.
                XmlNodeList emergNumNodeList = rootNode.SelectNodes("e_number");
                foreach (XmlNode emergNumNode in emergNumNodeList)
                {
                    rootNode.RemoveChild(emergNumNode);
                }

                rootNode.InnerXml += emergencyNumbers.ToXML(2);

                // This is written with the same encoding setting as the main configuration file.
                BTUtil.WriteXMLToFile(xmlConf, xmlEmergNumName, BTUtil.XMLSupportedEncoding.ENCOD_8856_1, false);
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.emergencyNumbersXMLWriting") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }
        }


        /// <summary>
        /// Questo metodo salva nel file XML dei messaggi vocali i valori passati come parametro.
        /// </summary>
        /// <param name="xmlWavMessagesName"></param>
        /// <param name="wavMessages"></param>
        private static void SaveWavMessages(string xmlWavMessagesName, Messages wavMessages)
        {
            if (!File.Exists(xmlWavMessagesName))
            {
                throw new BTException(Localize.RM.GetString("err.wavMessagesXMLNotFound"));
            }

            // salvataggio dati di configurazione
            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlWavMessagesName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();
                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();


                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                // Only msg children are removed. Any other child of the root survives, and the new
                // messages are appended after them.
                XmlNodeList wavMessagesNodeList = rootNode.SelectNodes("msg");
                foreach (XmlNode wavMessageNode in wavMessagesNodeList)
                {
                    rootNode.RemoveChild(wavMessageNode);
                }

                rootNode.InnerXml += wavMessages.ToXML(2);

                BTUtil.WriteXMLToFile(xmlConf, xmlWavMessagesName, BTUtil.XMLSupportedEncoding.ENCOD_8856_1, false);
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.wavMessagesXMLWriting") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }
        }

        /// <summary>
        /// metodo che carica la lista di n° linee urbane e selMode come matrice di stringhe
        /// (passato come dato di inizializzazione del pulsante Line Select Mode)
        /// </summary>
        /// <param name="xmlConfName"></param>
        /// <returns></returns>
        public static string[,] LoadLineeUrbane(string xmlConfName)
        {
            if (!File.Exists(xmlConfName))
            {
                throw new BTException(Localize.RM.GetString("err.confXMLNotFound"));
            }

            string[,] linUrbListBttServiceDataType = null;

            try
            {
                XmlTextReader xmlReader = new XmlTextReader(xmlConfName);
                xmlReader.XmlResolver = null;
                XmlDocument xmlConf = new XmlDocument();

                //leggo senza preservare caratteri di interlinea e tabulazione
                xmlConf.PreserveWhitespace = false;
                //carico il documento XMl
                xmlConf.Load(xmlReader);
                // chiudo l'oggetto XmlReader
                xmlReader.Close();

                //prendo il nodo root del documento XML
                XmlNode rootNode = xmlConf.DocumentElement;

                //prendo il nodo pabx_parameters del documento XML
                XmlNode paramNode = rootNode.SelectSingleNode("pabx_parameters");

                //prendo il nodo lineeUrbaneNode del documento XML
                XmlNode lineeUrbaneNode = paramNode.SelectSingleNode("linee_urbane");

                XmlNodeList lineaUrbanaNodeList = lineeUrbaneNode.SelectNodes("linea_urbana");
                // The array has one row per linea_urbana node. Column 0 holds the ID and column 1
                // holds the selection mode, turned into a resource key.
                linUrbListBttServiceDataType = new string[lineaUrbanaNodeList.Count, 2];
                int j = 0;
                foreach (XmlNode lineaUrbanaNode in lineaUrbanaNodeList)
                {
                    linUrbListBttServiceDataType[j, 0] = lineaUrbanaNode.SelectSingleNode("ID").InnerText.Trim();
                    // A missing mod_selezione leaves the "$undefined" marker. Values other than 0,
                    // 1 or 2 pass through unchanged.
                    linUrbListBttServiceDataType[j, 1] = "$undefined";
                    if (lineaUrbanaNode.SelectSingleNode("mod_selezione") != null)
                    {
                        linUrbListBttServiceDataType[j, 1] = lineaUrbanaNode.SelectSingleNode("mod_selezione").InnerText.Trim();
                    }

                    if (linUrbListBttServiceDataType[j, 1].Equals("0"))
                        linUrbListBttServiceDataType[j, 1] = "logPar.scenDom.plugin.linUrbSel.mod.noline";
                    else if (linUrbListBttServiceDataType[j, 1].Equals("1"))
                        linUrbListBttServiceDataType[j, 1] = "logPar.scenDom.plugin.linUrbSel.mod.multif";
                    else if (linUrbListBttServiceDataType[j, 1].Equals("2"))
                        linUrbListBttServiceDataType[j, 1] = "logPar.scenDom.plugin.linUrbSel.mod.decadico";

                    j++;
                }
            }
            catch (Exception exc)
            {
                throw new BTException(Localize.RM.GetString("err.confXMLParsingError") + "\n" + Localize.RM.GetString("err.exceptionMsg") + exc.Message);
            }

            return linUrbListBttServiceDataType;
        }


        /// <summary>
        /// Questo metodo restituisce la descrizione dello scenario in base alla tipologia.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetScenarioDescription(string type)
        {
            // Only the exact strings "00", "11" and "22" are recognized, so "0" or " 00" fall to
            // undefined. A null type throws.
            if (type.Equals("00"))
                return Localize.RM.GetString(ScenarioDescriptor.TipoScenarioGiorno);
            if (type.Equals("11"))
                return Localize.RM.GetString(ScenarioDescriptor.TipoScenarioPranzo);
            if (type.Equals("22"))
                return Localize.RM.GetString(ScenarioDescriptor.TipoScenarioNotte);

            // Unknown types return the descriptor constant as it is, without localization, unlike
            // the three known types.
            return ScenarioDescriptor.TipoScenarioUndefined;
        }
    }
}
