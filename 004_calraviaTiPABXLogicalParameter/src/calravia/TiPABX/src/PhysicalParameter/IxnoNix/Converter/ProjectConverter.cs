/*
 * Converts a project XML file in place: settings are read from the pages and items under the "gui"
 * element into in-memory objects, then the matching sections under "pabx_parameters" are rebuilt
 * from those objects and the file is overwritten. Run drives the sequence parse, read, write,
 * save; the readers depend on guiNode set by parsing, and the writers depend on pabxParNode and on
 * the counts and objects the readers filled. Line-wide settings travel through static members of
 * Linea rather than instance fields. Every writer except WriteXMLDerivati catches and ignores its
 * exceptions, so a failed section keeps its old content and the file is still saved, while a
 * failure in WriteXMLDerivati stops Run before SaveDocument.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CalraVia.GUI.Plugins.Common;

using CalraVia.Core;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Utils;

namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    class ProjectConverter
    {
        #region private variables
        /// <summary>
        /// Source path; SaveDocument writes back to this same path, so the input file is replaced
        /// by the converted document.
        /// </summary>
        private string xmlConfName = string.Empty;
        /// <summary>
        /// Set by ParseDocument; guiNode is where every Read method looks, pabxParNode is where
        /// every Write method writes, and both stay null if their element is absent.
        /// </summary>
        private XmlDocument doc;
        private XmlNode rootNode;
        private XmlNode guiNode;
        private XmlNode pabxParNode;

        /// <summary>
        /// Taken from the "expansions" child of the derivati item; it is written as max_der and
        /// also feeds the MaxAux computation in ReadLinee, so it must be read first.
        /// </summary>
        private int MaxDer;
        /// <summary>
        /// Taken from the "expansions" child of the lines item; stays 0 when that item is missing.
        /// </summary>
        private int MaxLu;
        /// <summary>
        /// Computed in ReadLinee only when the lines item exists; otherwise it stays 0, and
        /// WriteXMLLineeAusiliarie then writes max_aux 0 and adds no default auxiliary lines.
        /// </summary>
        private int MaxAux;

        /// <summary>
        /// Filled by the Read methods and consumed by the Write methods; they are never reset, so a
        /// second Run on the same instance appends to the lists read earlier.
        /// </summary>
        private PABX pabx = new PABX();
        private List<Derivato> derList = new List<Derivato>();
        private List<Linea> linList = new List<Linea>();
        private VCT vct = new VCT();
        private SorgenteSonora sorgSon = new SorgenteSonora();
        #endregion

        #region public methods
        /// <summary>
        /// Only stores the path; nothing is opened or validated until Run.
        /// </summary>
        public ProjectConverter(string xmlConfName)
        {
            this.xmlConfName = xmlConfName;
        }

        /// <summary>
        /// The order is required: reads need the parsed document, writes need the values the reads
        /// collected, and saving must come after every section has been rebuilt.
        /// </summary>
        public void Run()
        {
            ParseDocument(xmlConfName);
            ReadProject();
            WriteProject();
            SaveDocument();
        }
        #endregion

        #region private methods
        /// <summary>
        /// XmlResolver is set to null so that no external resource is fetched while loading; the
        /// reader is disposed right after Load because the document holds everything afterwards.
        /// </summary>
        private void ParseDocument(string xmlFile)
        {
            XmlReader xmlReader = null;
            using (XmlTextReader xtr = new XmlTextReader(xmlFile))
            {
                xtr.XmlResolver = null;
                xmlReader = xtr;
                doc = new XmlDocument();
                doc.Load(xmlReader);
            }

            rootNode = doc.DocumentElement;
            // If "gui" is missing this is null and GetPage throws a NullReferenceException on its
            // first call.
            guiNode = rootNode.SelectSingleNode("gui");
            pabxParNode = rootNode.SelectSingleNode("pabx_parameters");
        }

        /// <summary>
        /// ReadDerivati must run before ReadLinee, because the MaxAux formula there checks MaxDer.
        /// </summary>
        private void ReadProject()
        {
            ReadPABX();
            ReadDerivati();
            ReadLinee();
            ReadVCT();
            ReadSorgenteSonora();
        }

        /// <summary>
        /// All reads finish before any write, so WritePABX can already use Linea.LocalPref set by
        /// ReadLinee; if WriteDerivati throws, the later writers do not run.
        /// </summary>
        private void WriteProject()
        {
            WritePABX();
            WriteDerivati();
            WriteLinee();
            WriteLineeAUX();
            WriteVCT();
            WriteSorgenteSonora();
        }

        private void SaveDocument()
        {
            CalraVia.Core.Utils.BTUtil.WriteXMLToFile(doc, xmlConfName, BTUtil.XMLSupportedEncoding.UTF8, false);
        }

        /// <summary>
        /// The main page and its PABX item are assumed to exist; a null page or item makes the
        /// lookups below throw. Only the children that are present overwrite the PABX properties.
        /// </summary>
        private void ReadPABX()
        {
            XmlNode page = GetPage(PageType.Main);
            XmlNode pabxSetting = GetItemNode(page, TPABXCid.PABXCmd);

            XmlNode pwdAdmin = pabxSetting.SelectSingleNode("pwd_admin");
            XmlNode pwdUser = pabxSetting.SelectSingleNode("pwd_user");
            XmlNode nation = pabxSetting.SelectSingleNode("nation");

            if (pwdAdmin != null) pabx.PWDAdmin = pwdAdmin.InnerText;
            if (pwdUser != null) pabx.PWDUser = pwdUser.InnerText;
            if (nation != null)
            {
                pabx.Nation = nation.InnerText;
                // The nation is also published to AppAttributes so other code sees the value read
                // from this project.
                AppAttributes.currPABXNation = pabx.Nation;
            }

        }

        private void WritePABX()
        {
            WriteXMLPABX();
        }

        /// <summary>
        /// Extensions are spread over three pages (cid 2, 5 and 6), read in that order, so derList
        /// keeps page order and, within a page, document order.
        /// </summary>
        private void ReadDerivati()
        {
            XmlNode page = GetPage(PageType.Main);
            XmlNode derSetting = GetItemNode(page, TPABXCid.DerivatiCmd);

            XmlNode expansions = derSetting.SelectSingleNode("expansions");
            // Convert.ToInt32 throws FormatException on non-numeric text, which Run does not
            // catch.
            if (expansions != null) MaxDer = System.Convert.ToInt32(expansions.InnerText);

            page = GetPage(PageType.Derivati1);
            // Items of both kinds are collected together, in the order they appear on the page.
            List<XmlNode> derivatiList = GetItemNodes(page, new TPABXCid[] { TPABXCid.BTDerCmd, TPABXCid.NoBTDerCmd });
            ReadDerivatiXPage(derivatiList);

            page = GetPage(PageType.Derivati2);
            derivatiList = GetItemNodes(page, new TPABXCid[] { TPABXCid.BTDerCmd, TPABXCid.NoBTDerCmd });
            ReadDerivatiXPage(derivatiList);

            page = GetPage(PageType.Derivati3);
            derivatiList = GetItemNodes(page, new TPABXCid[] { TPABXCid.BTDerCmd, TPABXCid.NoBTDerCmd });
            ReadDerivatiXPage(derivatiList);
        }

        /// <summary>
        /// Every listed child must exist in each item: a missing one leaves its variable null and
        /// the InnerText access throws, aborting Run before anything is written.
        /// </summary>
        private void ReadDerivatiXPage(List<XmlNode> derivatiList)
        {
            Derivato derivato;
            XmlNode ID, lDer, descrizione, isBT, lDerLocal,
                segreteria, fax, modem, postoOper, bloccoChIntern, bloccoChProg, roomMonitor,
                cidSMS, abLocCall, bloccoChCell, abCallAdv, master, group;
            foreach (XmlNode node in derivatiList)
            {
                derivato = new Derivato();

                ID = node.SelectSingleNode("ID");
                lDer = node.SelectSingleNode("l_der");
                // The gui item uses "description", while the rebuilt pabx section uses
                // "descrizione".
                descrizione = node.SelectSingleNode("description");
                isBT = node.SelectSingleNode("bt");
                // The names with a dot are single element names read flat from the gui item, not
                // paths; WriteXMLDerivati nests the matching values under a tipo_derivato element.
                segreteria = node.SelectSingleNode("tipo_derivato.segreteria");
                fax = node.SelectSingleNode("tipo_derivato.fax");
                modem = node.SelectSingleNode("tipo_derivato.modem");
                postoOper = node.SelectSingleNode("tipo_derivato.posto_operatore");
                bloccoChIntern = node.SelectSingleNode("blocco_chiamate_intern");
                bloccoChProg = node.SelectSingleNode("blocco_chiamate_progr");
                roomMonitor = node.SelectSingleNode("room_monitor");
                cidSMS = node.SelectSingleNode("CID_SMS");
                abLocCall = node.SelectSingleNode("ab_loc_call");
                bloccoChCell = node.SelectSingleNode("blocco_ch_cell");
                abCallAdv = node.SelectSingleNode("ab_call_adv");
                // Read as a flat tipo_derivato.master element but written as a master element
                // outside tipo_derivato.
                master = node.SelectSingleNode("tipo_derivato.master");
                group = node.SelectSingleNode("group");

                derivato.ID = ID.InnerText;
                derivato.LDer = lDer.InnerText; ;
                derivato.Descrizione = descrizione.InnerText;
                derivato.IsCalraVia = isBT.InnerText;
                derivato.tipo = new TipoDerivato()
                {
                    Segreteria = segreteria.InnerText,
                    Fax = fax.InnerText,
                    Modem = modem.InnerText,
                    PostoOperatore = postoOper.InnerText
                };
                derivato.BloccoChiamIntern = bloccoChIntern.InnerText;
                derivato.BloccoChiamProg = bloccoChProg.InnerText;
                derivato.RoomMonitor = roomMonitor.InnerText;
                derivato.CidSMS = cidSMS.InnerText;
                derivato.AbLocCall = abLocCall.InnerText;
                derivato.BloccoChiamCell = bloccoChCell.InnerText;
                derivato.AbCallAdv = abCallAdv.InnerText;
                derivato.Master_PostoOperatore = master.InnerText;
                derivato.Group = group.InnerText;

                derList.Add(derivato);
            }
        }

        private void WriteDerivati()
        {
            WriteXMLDerivati();
        }

        /// <summary>
        /// Fills the static Linea settings, MaxLu, MaxAux and linList; when the lines item is
        /// absent only the statics get defaults and the lists and counts stay as initialized.
        /// </summary>
        private void ReadLinee()
        {
            //Primo read: recupero tutti i parametri della pagina
            XmlNode page = GetPage(PageType.Main);
            XmlNode lineaSetting = GetItemNode(page, TPABXCid.LineeCmd);

            //ATTENZIONE: potrebbero non esserci linee (per prospect)
            if (lineaSetting == null)
            {
                //prospect
                Linea.ModAccesso = "0";
                Linea.MSGAttesa = "0";
                Linea.LCR = "0";
                // An empty local prefix is later written by WriteXMLPABX as an empty lp element.
                Linea.LocalPref = string.Empty;

                return;
            }

            XmlNode modAccesso = lineaSetting.SelectSingleNode("mod_accesso");
            XmlNode msgAttesa = lineaSetting.SelectSingleNode("msg_attesa");
            XmlNode lcr = lineaSetting.SelectSingleNode("lcr");
            XmlNode lPref = lineaSetting.SelectSingleNode("lp");
            XmlNode expansions = lineaSetting.SelectSingleNode("expansions");

            if (modAccesso != null) Linea.ModAccesso = modAccesso.InnerText;
            if (msgAttesa != null) Linea.MSGAttesa = msgAttesa.InnerText;
            if (lcr != null) Linea.LCR = lcr.InnerText;
            // Only present children overwrite the static settings; missing ones keep whatever
            // Linea held before.
            if (lPref != null) { string value = lPref.InnerText; Linea.LocalPref = value; }
            if (expansions != null) MaxLu = System.Convert.ToInt32(expansions.InnerText);

            // Base of four auxiliary lines plus extras for exact counts only: MaxDer 24 and MaxLu
            // 4 give 4 + 4 + 2 = 10; MaxDer 16 and MaxLu 2 give 4 + 2 = 6; MaxDer 8 gives 4.
            MaxAux = 4;
            MaxAux += (MaxDer == 16) ? 2 : 0;
            MaxAux += (MaxDer == 24) ? 4 : 0;
            MaxAux += (MaxLu == 4) ? 2 : 0;

            //Secondo read: recupero del numero delle linee
            page = GetPage(PageType.LineeUrbane);
            // Lines come from two pages (cid 3, then cid 7) and are appended in that order.
            List<XmlNode> lineeList = GetItemNodes(page, new TPABXCid[] { TPABXCid.LineaCmd });
            Linea linea;
            XmlNode ID, modSelez;
            foreach (XmlNode node in lineeList)
            {
                linea = new Linea();

                ID = node.SelectSingleNode("ID");
                modSelez = node.SelectSingleNode("mod_selezione");

                // ID and mod_selezione must exist in each line item, or the InnerText access
                // throws.
                linea.ID = ID.InnerText;
                linea.ModSelezione = modSelez.InnerText;

                linList.Add(linea);
            }

            page = GetPage(PageType.LineeUrbane2);
            lineeList = GetItemNodes(page, new TPABXCid[] { TPABXCid.LineaCmd });
            foreach (XmlNode node in lineeList)
            {
                linea = new Linea();

                ID = node.SelectSingleNode("ID");
                modSelez = node.SelectSingleNode("mod_selezione");

                linea.ID = ID.InnerText;
                linea.ModSelezione = modSelez.InnerText;

                linList.Add(linea);
            }
        }

        private void WriteLinee()
        {
            WriteXMLLineeUrbane();
        }

        private void WriteLineeAUX()
        {
            WriteXMLLineeAusiliarie();
        }

        /// <summary>
        /// When the VCT item is absent only Presenza and DurataChiamata are set to "0"; the other
        /// VCT properties keep the values the VCT object was created with.
        /// </summary>
        private void ReadVCT()
        {

            //Primo read: recupero tutti i parametri della pagina
            XmlNode page = GetPage(PageType.Main);
            XmlNode vctSetting = GetItemNode(page, TPABXCid.VCTCmd);

            if (vctSetting == null)
            {
                vct.Presenza = "0";
                vct.DurataChiamata = "0";
                return;
            }

            // Presenza is forced to "0" first so that an item without a presenza child still
            // writes "0".
            vct.Presenza = "0";

            XmlNode pres = vctSetting.SelectSingleNode("presenza");
            XmlNode presPI = vctSetting.SelectSingleNode("PI_pres");
            XmlNode durata = vctSetting.SelectSingleNode("durata_chiamata");
            XmlNode PEChiamante = vctSetting.SelectSingleNode("PE_chiamante");
            
            XmlNode CITO1 = vctSetting.SelectSingleNode("CITO1");
            XmlNode CITO2 = vctSetting.SelectSingleNode("CITO2");
            // Flat gui names such as videoCITO11 are written back by WriteXMLVCT as video1 inside
            // video_CITO1.
            XmlNode video1CITO1 = vctSetting.SelectSingleNode("videoCITO11");
            XmlNode video2CITO1 = vctSetting.SelectSingleNode("videoCITO12");
            XmlNode video3CITO1 = vctSetting.SelectSingleNode("videoCITO13");
            XmlNode video1CITO2 = vctSetting.SelectSingleNode("videoCITO21");
            XmlNode video2CITO2 = vctSetting.SelectSingleNode("videoCITO22");
            XmlNode video3CITO2 = vctSetting.SelectSingleNode("videoCITO23");

            if (pres != null) vct.Presenza = pres.InnerText;
            if (presPI != null) vct.PresenzaPI = presPI.InnerText;
            if (durata != null) vct.DurataChiamata = durata.InnerText;
            if (PEChiamante != null) vct.PEChiamante = PEChiamante.InnerText;
            if (CITO1 != null) vct.CITO1 = CITO1.InnerText;
            if (CITO2 != null) vct.CITO2 = CITO2.InnerText;
            if (video1CITO1 != null) vct.videoCITO11 = video1CITO1.InnerText;
            if (video2CITO1 != null) vct.videoCITO12 = video2CITO1.InnerText;
            if (video3CITO1 != null) vct.videoCITO13 = video3CITO1.InnerText;
            if (video1CITO2 != null) vct.videoCITO21 = video1CITO2.InnerText;
            if (video2CITO2 != null) vct.videoCITO22 = video2CITO2.InnerText;
            if (video3CITO2 != null) vct.videoCITO23 = video3CITO2.InnerText;
            
        }

        private void WriteVCT()
        {
            WriteXMLVCT();
        }

        /// <summary>
        /// Projects without the sound-source item get ID "1" and Active "0"; otherwise only the
        /// present children overwrite the defaults of SorgenteSonora.
        /// </summary>
        private void ReadSorgenteSonora()
        {
            XmlNode page = GetPage(PageType.Main);
            XmlNode sorgSonSetting = GetItemNode(page, TPABXCid.SogenteSonCmd);

            //ATTENZIONE: in formati precedenti (31/07/2008) non ci sono queste linee
            if (sorgSonSetting == null)
            {
                //prospect
                sorgSon.ID = "1";
                sorgSon.Active = "0";

                return;
            }

            XmlNode ID = sorgSonSetting.SelectSingleNode("ID");
            XmlNode active = sorgSonSetting.SelectSingleNode("active");

            if (ID != null) sorgSon.ID = ID.InnerText;
            if (active != null) sorgSon.Active = active.InnerText;
        }

        private void WriteSorgenteSonora()
        {
            WriteXMLSorgenteSonora();
        }

        /// <summary>
        /// Maps the page type to its cid text, then scans every page child of guiNode. There is no
        /// break, so when several pages share a cid the last one wins; null is returned when none
        /// matches.
        /// </summary>
        private XmlNode GetPage(PageType p)
        {
            XmlNode page = null;
            XmlNodeList pageList = null;
            string cid = "";

            switch (p)
            {
                case PageType.Main:         cid = "1"; break;
                case PageType.Derivati1:    cid = "2"; break;
                case PageType.Derivati2:    cid = "5"; break;
                case PageType.Derivati3:    cid = "6"; break;
                case PageType.LineeUrbane:  cid = "3"; break;
                case PageType.LineeUrbane2: cid = "7"; break;
                // An unmapped type searches for "", which matches only a page whose cid element is
                // empty.
                default:                    cid = ""; break;
            }

            pageList = guiNode.SelectNodes("page");

            XmlNode cidNode;
            string cidValue;
            foreach (XmlNode tmpNode in pageList)
            {
                cidNode = tmpNode.SelectSingleNode("cid");
                if (cidNode == null) continue;

                cidValue = cidNode.InnerText;
                if (cidValue == null) continue;

                if (cidValue.Equals(cid))
                {
                    page = tmpNode;
                }
            }

            return page;
        }

        /// <summary>
        /// Only direct children named item are checked, and the cid text must equal the enum's
        /// integer value exactly: with a value of 3, "3" matches but "03" or " 3" do not. The first
        /// match is returned, unlike GetPage, and null when there is none.
        /// </summary>
        private XmlNode GetItemNode(XmlNode pageNode, TPABXCid cid)
        {
            XmlNode itemNode = null;

            XmlNode cidNode;
            string cidValue;
            foreach (XmlNode tmpNode in pageNode.ChildNodes)
            {
                if (!tmpNode.Name.Equals("item")) continue;

                cidNode = tmpNode.SelectSingleNode("cid");
                if (cidNode == null) continue;

                cidValue = cidNode.InnerText;
                if (cidValue == null) continue;

                if (cidValue.Equals(((int)cid).ToString()))
                {
                    itemNode = tmpNode;
                    break;
                }
            }

            return itemNode;
        }

        /// <summary>
        /// Returns every matching item in document order, or an empty list; the Contains check
        /// keeps an item from being added twice when cidList holds the same value more than once.
        /// </summary>
        private List<XmlNode> GetItemNodes(XmlNode pageNode, TPABXCid[] cidList)
        {
            List<XmlNode> itemNodeList = new List<XmlNode>();

            XmlNode cidNode;
            string cidValue;
            foreach (XmlNode tmpNode in pageNode.ChildNodes)
            {
                if (!tmpNode.Name.Equals("item")) continue;

                cidNode = tmpNode.SelectSingleNode("cid");
                if (cidNode == null) continue;

                cidValue = cidNode.InnerText;
                if (cidValue == null) continue;

                for (int i = 0; i < cidList.Length; i++)
                {
                    if (cidValue.Equals(((int)cidList[i]).ToString()) &&
                        !itemNodeList.Contains(tmpNode))
                    {
                        itemNodeList.Add(tmpNode);
                    }
                }
            }

            return itemNodeList;
        }

        /// <summary>
        /// Returns the text of pabx/scenario_attivo; a missing pabx or scenario_attivo element
        /// makes it throw a NullReferenceException.
        /// </summary>
        private string ReadConfPABXScenarioAttivo()
        {
            //Legge dal file xml l'opzione di scenario corrente

            string currentScenario = "00";

            XmlNode pabx = pabxParNode.SelectSingleNode("pabx");
            XmlNode scenarioAttivo = pabx.SelectSingleNode("scenario_attivo");

            currentScenario = scenarioAttivo.InnerText;

            return currentScenario;
        }

        /// <summary>
        /// Setting InnerXml replaces every child of derivati, so the section ends up holding
        /// max_der followed by one entry per collected extension, or max_der alone when derList is
        /// empty.
        /// </summary>
        private void WriteXMLDerivati()
        {
            try
            {
                XmlNode derivati = pabxParNode.SelectSingleNode("derivati");

                XmlNodeList derivatoList = derivati.SelectNodes("derivato");
                foreach (XmlNode derivato in derivatoList)
                {
                    derivati.RemoveChild(derivato);
                }

                StringBuilder builder = new StringBuilder();

                builder.AppendLine("<max_der>" + MaxDer.ToString() + "</max_der>");

                if (derList != null && derList.Count > 0)
                {
                    Derivato der;
                    foreach (Derivato item in derList)
                    {
                        der = item;

                        builder.AppendLine("<derivato>");
                        builder.AppendLine("  <ID>" + der.ID + "</ID>");
                        builder.AppendLine("  <l_der>" + der.LDer + "</l_der>");
                        // Only the description and, in WriteXMLPABX, the passwords are escaped;
                        // the other values are inserted as raw text, and any markup character in
                        // them makes the InnerXml setter throw an XmlException.
                        builder.AppendLine("  <descrizione>" + System.Security.SecurityElement.Escape(der.Descrizione) + "</descrizione>");

                        builder.AppendLine("  <tipo_derivato>");
                        builder.AppendLine("     <segreteria>" + der.tipo.Segreteria + "</segreteria>");
                        builder.AppendLine("     <fax>" + der.tipo.Fax + "</fax>");
                        builder.AppendLine("     <modem>" + der.tipo.Modem + "</modem>");
                        builder.AppendLine("     <posto_operatore>" + der.tipo.PostoOperatore + "</posto_operatore>");
                        builder.AppendLine("  </tipo_derivato>");

                        builder.AppendLine("  <bt>" + der.IsCalraVia + "</bt>");
                        builder.AppendLine("  <master>" + der.Master_PostoOperatore + "</master>");
                        builder.AppendLine("  <blocco_chiamate_intern>" + der.BloccoChiamIntern + "</blocco_chiamate_intern>");
                        builder.AppendLine("  <blocco_chiamate_progr>" + der.BloccoChiamProg + "</blocco_chiamate_progr>");
                        builder.AppendLine("  <room_monitor>" + der.RoomMonitor + "</room_monitor>");
                        builder.AppendLine("  <CID_SMS>" + der.CidSMS + "</CID_SMS>");
                        builder.AppendLine("  <ab_loc_call>" + der.AbLocCall + "</ab_loc_call>");
                        builder.AppendLine("  <blocco_ch_cell>" + der.BloccoChiamCell + "</blocco_ch_cell>");
                        builder.AppendLine("  <ab_call_adv>" + der.AbCallAdv + "</ab_call_adv>");
                        builder.AppendLine("  <group>" + der.Group + "</group>");

                        builder.AppendLine("</derivato>");
                    }

                }

                // This is the only step that changes the node, so a failure while building the
                // text leaves derivati with its entries removed but no new ones, which the rethrow
                // keeps from being saved.
                derivati.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
                // The extensions may already be removed, so the document must not be saved.
                throw;
            }
        }

        /// <summary>
        /// Rebuilds every child of linee_urbane: max_lu, the three static line settings, then one
        /// entry per line read. The local prefix is not written here but as lp by WriteXMLPABX.
        /// </summary>
        public void WriteXMLLineeUrbane()
        {
            try
            {
                XmlNode llineeUrbane = pabxParNode.SelectSingleNode("linee_urbane");

                StringBuilder builder = new StringBuilder();

                builder.AppendLine("<max_lu>" + MaxLu.ToString() + "</max_lu>");
                builder.AppendLine("<mod_accesso>" + Linea.ModAccesso + "</mod_accesso>");
                builder.AppendLine("<msg_attesa>" + Linea.MSGAttesa + "</msg_attesa>");
                builder.AppendLine("<lcr>" + Linea.LCR + "</lcr>");

                //Aggiungo le linee al documento XML
                foreach (Linea lin in linList)
                {
                    builder.AppendLine("<linea_urbana>");
                    builder.AppendLine("  <ID>" + lin.ID + "</ID>");
                    builder.AppendLine("  <mod_selezione>" + lin.ModSelezione + "</mod_selezione>");
                    builder.AppendLine("</linea_urbana>");
                }

                // A missing linee_urbane element makes this throw; the exception is ignored, so
                // the section stays as loaded.
                llineeUrbane.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the inner content of up to the first four existing linea_aux elements, then adds
        /// default entries with IDs 5 through MaxAux. With MaxAux 8 and six existing entries, the
        /// first four are kept and IDs 5 to 8 are new; with two existing entries the defaults still
        /// start at ID 5.
        /// </summary>
        public void WriteXMLLineeAusiliarie()
        {
            try
            {
                XmlNode lineeAux = pabxParNode.SelectSingleNode("linee_aux");

                //Cancello i nodi di tipo max_aux
                XmlNodeList linee_aux_attrList = lineeAux.SelectNodes("max_aux");
                foreach (XmlNode node in linee_aux_attrList)
                    lineeAux.RemoveChild(node);

                StringBuilder builder = new StringBuilder();

                builder.AppendLine("<max_aux>" + MaxAux.ToString() + "</max_aux>");

                int i = 0;
                linee_aux_attrList = lineeAux.SelectNodes("linea_aux");
                foreach (XmlNode node in linee_aux_attrList)
                {
                    i++;

                    builder.AppendLine("<linea_aux>");
                    // The existing content is copied verbatim, including its own ID.
                    builder.AppendLine(node.InnerXml);
                    builder.AppendLine("</linea_aux>");

                    if (i == 4) break;
                }

                for (i = 5; i <= MaxAux; i++)
                {
                    builder.AppendLine("<linea_aux>");
                    builder.AppendLine("  <ID>" + i.ToString() + "</ID>");
                    builder.AppendLine("  <dtmf>1</dtmf>");
                    builder.AppendLine("  <dtmf_out>0</dtmf_out>");
                    builder.AppendLine("  <dtmf_dosa>0</dtmf_dosa>");
                    builder.AppendLine("  <fax>1</fax>");
                    builder.AppendLine("  <cid>0</cid>");
                    builder.AppendLine("  <modem>1</modem>");
                    builder.AppendLine("  <call_progress>0</call_progress>");
                    builder.AppendLine("</linea_aux>");
                }

                // Replaces all children, so any element other than max_aux and the kept linea_aux
                // entries is dropped.
                lineeAux.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds every child of sistema_2_fili. Concatenating a null string yields empty text,
        /// so an unset property becomes an empty element; only PE_chiamante falls back to "00".
        /// </summary>
        public void WriteXMLVCT()
        {
            try
            {
                XmlNode sisTwoFili = pabxParNode.SelectSingleNode("sistema_2_fili");

                StringBuilder builder = new StringBuilder();

                builder.AppendLine();
                builder.AppendLine("  <presenza>" + vct.Presenza + "</presenza>");
                builder.AppendLine("  <durata_chiamata>" + vct.DurataChiamata + "</durata_chiamata>");
                builder.AppendLine("  <PE_chiamante>" + ((vct.PEChiamante != null) ? vct.PEChiamante : "00") + "</PE_chiamante>");
                builder.AppendLine("  <CITO1>" + vct.CITO1 + "</CITO1>");
                builder.AppendLine("  <CITO2>" + vct.CITO2 + "</CITO2>");
                builder.AppendLine("  <PI_pres>" + vct.PresenzaPI + "</PI_pres>");

                builder.AppendLine("  <video_CITO1>");
                builder.AppendLine("    <video1>" + vct.videoCITO11 + "</video1>");
                builder.AppendLine("    <video2>" + vct.videoCITO12 + "</video2>");
                builder.AppendLine("    <video3>" + vct.videoCITO13 + "</video3>");
                builder.AppendLine("  </video_CITO1>");

                builder.AppendLine("  <video_CITO2>");
                builder.AppendLine("    <video1>" + vct.videoCITO21 + "</video1>");
                builder.AppendLine("    <video2>" + vct.videoCITO22 + "</video2>");
                builder.AppendLine("    <video3>" + vct.videoCITO23 + "</video3>");
                builder.AppendLine("  </video_CITO2>");

                sisTwoFili.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rewrites pwd_admin, pwd_user, lp and nation from the values read, copies every other
        /// element child unchanged after them, and drops non-element children such as comments. A
        /// missing pabx node throws and the section is left as loaded.
        /// </summary>
        public void WriteXMLPABX()
        {
            try
            {
                XmlNode pabxNode = pabxParNode.SelectSingleNode("pabx");

                StringBuilder builder = new StringBuilder();

                builder.AppendLine();
                builder.AppendLine("  <pwd_admin>" + System.Security.SecurityElement.Escape(pabx.PWDAdmin) + "</pwd_admin> ");
                builder.AppendLine("  <pwd_user>" + System.Security.SecurityElement.Escape(pabx.PWDUser) + "</pwd_user> ");
                
                string lp = Linea.LocalPref;
                builder.AppendLine("  <lp>" + lp + "</lp> ");

                builder.AppendLine("  <nation>" + pabx.Nation + "</nation> ");
                // Publishes the nation again, so the value written to the file and the shared
                // attribute agree.
                AppAttributes.currPABXNation = pabx.Nation;

                // The other children, such as scenario_attivo, are kept as they are.
                foreach (XmlNode child in pabxNode.ChildNodes)
                    if (child is XmlElement && Array.IndexOf(new string[] { "pwd_admin", "pwd_user", "lp", "nation" }, child.Name) < 0)
                        builder.AppendLine("  " + child.OuterXml);

                // The new children are built first from the old ones and assigned only at the end,
                // because setting InnerXml discards the originals the loop reads.
                pabxNode.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// The path selects a mus_lin element nested inside a mus_lin element; if it is absent the
        /// null node throws, the exception is ignored and the section is left unchanged.
        /// </summary>
        public void WriteXMLSorgenteSonora()
        {
            try
            {
                XmlNode sorgenteSonora = pabxParNode.SelectSingleNode("mus_lin/mus_lin");

                StringBuilder builder = new StringBuilder();

                builder.AppendLine();
                builder.AppendLine("  <ID>" + sorgSon.ID + "</ID>");
                builder.AppendLine("  <active>" + sorgSon.Active + "</active>");

                sorgenteSonora.InnerXml = builder.ToString();
            }
            catch (Exception)
            {
            }

        }
        #endregion
    }
}
