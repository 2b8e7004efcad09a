using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CalraVia.Core.Exceptions;
using CalraVia.Core.Resources;
using calravia.TiPABX;
using calravia.TiPABX.Managers;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Validator;
using calravia.TiPABX.LogicalParameter.Internationalization;
using calravia.TiPABX.LogicalParameter.Model;
using calravia.TiPABX.LogicalParameter.Parser;
using calravia.TiPABX.LogicalParameter.Service;
using Xunit;

namespace TiPABX.Tests
{
    /// <summary>
    /// Rules and error paths the logical-parameter jobs rest on.
    /// </summary>
    public class LogicalParameterRulesTests : IDisposable
    {
        string baseFolder;
        string conf;

        public LogicalParameterRulesTests()
        {
            baseFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable(Program.BaseFolderSetting, baseFolder);
            Program.Init();
            Localize.RM = LanguageManager.InitLanguage("it", Localize.TableName);

            string system = AppFolderManager.GetFolder(FolderType.systemFolder);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "logpar");
            foreach (string file in Directory.GetFiles(data))
                File.Copy(file, Path.Combine(system, Path.GetFileName(file)), true);
            Directory.CreateDirectory(Path.Combine(system, "wav"));
            File.Copy(Path.Combine(data, "wav", "it_messages.xml"), Path.Combine(system, "wav", "it_messages.xml"), true);
            conf = Path.Combine(system, "conf.xml");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(Program.BaseFolderSetting, null);
            try { Directory.Delete(baseFolder, true); } catch (IOException) { }
        }

        [Fact]
        public void OpenPasswordAndAreaCodeValidatorsRefuseBadValues()
        {
            BTPropertyValidatorOpenPwd pwd = new BTPropertyValidatorOpenPwd();
            Assert.False(pwd.Check(" ", true));
            Assert.Equal("La password OPEN non può essere vuota.", pwd.Message);
            foreach (string bad in new[] { "1234", "1234567890", "12a45" })
            {
                Assert.False(pwd.Check(bad, true), bad);
                Assert.Equal("La password OPEN deve avere da 5 a 9 cifre.", pwd.Message);
            }
            Assert.True(pwd.Check("123456789", true));

            BTPropertyValidatorAreaCode areaCode = new BTPropertyValidatorAreaCode();
            Assert.True(areaCode.Check("", true));
            Assert.True(areaCode.Check("123456", true));
            Assert.False(areaCode.Check("1234567", true));
            Assert.False(areaCode.Check("12x", true));
        }

        [Fact]
        public void AddressBookItemValidationAddsUpItsFaults()
        {
            RubricaItem item = new RubricaItem(true, 1, RubricaItem.AddressBookItemType_Tel, "", "02*#R9", "no-mail", 1, 1, 0);
            item.ValidateItem();
            Assert.Equal(RubricaItem.AddressBookItemStatus_EmptyValue + RubricaItem.AddressBookItemStatus_InvalidValue, item.Status);

            item = new RubricaItem(true, 2, RubricaItem.AddressBookItemType_Tel, "Casa", new string('1', 25), "", 16, 2, 0);
            item.ValidateItem();
            Assert.Equal(RubricaItem.AddressBookItemStatus_EmptyValue + RubricaItem.AddressBookItemStatus_InvalidValue, item.Status);

            item = new RubricaItem(true, 3, RubricaItem.AddressBookItemType_Vct, "Citofono", "4000", "", 1, 3, 0);
            item.ValidateItem();
            Assert.Equal(RubricaItem.AddressBookItemStatus_InvalidValue, item.Status);
            item.Numero = "3999";
            item.ValidateItem();
            Assert.Equal(RubricaItem.AddressBookItemStatus_Valid, item.Status);

            // An entry that is not in use is never faulted.
            item = new RubricaItem(false, 4, RubricaItem.AddressBookItemType_PE, "", "81", "", 0, 4, 0);
            item.ValidateItem();
            Assert.Equal(RubricaItem.AddressBookItemStatus_Valid, item.Status);
        }

        [Fact]
        public void AddressBookFilterCombinesItsConditions()
        {
            List<RubricaItem> items = new List<RubricaItem> {
                new RubricaItem(true, 1, RubricaItem.AddressBookItemType_Tel, "Ufficio Roma", "0612", "roma@example.com", 1, 1, 0),
                new RubricaItem(true, 2, RubricaItem.AddressBookItemType_Vct, "Portineria", "12", "", 1, 2, 0),
                new RubricaItem(false, 3, RubricaItem.AddressBookItemType_Tel, "", "", "", 1, 1, 0) };

            Assert.Equal(new[] { 1, 2, 3 }, RubricaFilter.Select(items, -1, 0, -1, "", "", "").Select(i => i.ID).ToArray());
            Assert.Equal(new[] { 3 }, RubricaFilter.Select(items, 0, 0, -1, "", "", "").Select(i => i.ID).ToArray());
            Assert.Equal(new[] { 1, 2 }, RubricaFilter.Select(items, 1, 0, -1, " ", "", "").Select(i => i.ID).ToArray());
            Assert.Equal(new[] { 1, 3 }, RubricaFilter.Select(items, 2, 1, -1, "", "", "").Select(i => i.ID).ToArray());
            Assert.Equal(new[] { 2 }, RubricaFilter.Select(items, -1, 0, RubricaItem.AddressBookItemType_Vct, "", "", "").Select(i => i.ID).ToArray());
            Assert.Equal(new[] { 1 }, RubricaFilter.Select(items, -1, 0, -1, "ROMA", "06", "EXAMPLE").Select(i => i.ID).ToArray());
        }

        [Fact]
        public void CitoRuleFaultsTwoLinesOnTheSameCito()
        {
            LineeUrbane linee = new LineeUrbane();
            linee.Linee.Add(new LineaUrbana { Id = 1, DosaCito1 = 1 });
            linee.Linee.Add(new LineaUrbana { Id = 2 });
            linee.Linee.Add(new LineaUrbana { Id = 3, DosaCito2 = 1 });
            Assert.False(linee.AreMoreLinesEnableOnSameCito());

            // Lines 1 and 3, with a line between them.
            linee.Linee[2].DosaCito1 = 1;
            Assert.True(linee.AreMoreLinesEnableOnSameCito());
        }

        [Fact]
        public void DosaServicesSwitchTheDosaNumbersOfTheAddressBook()
        {
            Rubrica rubrica = new Rubrica();
            for (int id = 47; id <= 51; id++)
                rubrica.AddItem(new RubricaItem(false, id, RubricaItem.AddressBookItemType_Tel, "", id == 48 ? "0611" : "", "", 1, id, 0));

            rubrica.DosaServicesEnabled = true;
            Assert.Equal(new[] { false, true, true, true, true }, rubrica.Items.Select(i => i.IsValid).ToArray());
            Assert.False(rubrica.AreDosaNumbersSetted());

            rubrica.DosaServicesEnabled = false;
            Assert.Equal(new[] { false, true, false, false, false }, rubrica.Items.Select(i => i.IsValid).ToArray());
        }

        [Fact]
        public void LoadingReportsAMissingFileAndAMissingSection()
        {
            BTException missing = Assert.Throws<BTException>(() => XMLConfigManager.LoadSetup(conf + ".none"));
            Assert.Equal("File di configurazione non trovato.", missing.Message);

            XmlDocument doc = new XmlDocument();
            doc.Load(conf);
            XmlNode active = doc.SelectSingleNode("conf/pabx_parameters/scenari/scenario_attivo");
            active.ParentNode.RemoveChild(active);
            doc.Save(conf);
            BTException broken = Assert.Throws<BTException>(() => XMLConfigManager.LoadScenariDomotici(conf));
            Assert.StartsWith("Errore nella lettura del file di configurazione.\nDettaglio: ", broken.Message);
        }

        [Fact]
        public void CallTransferNeedsTwoUrbanLinesAndDosaItsNumbers()
        {
            // One urban line left, with the DOSA outside line (call transfer) on.
            XmlDocument doc = new XmlDocument();
            doc.Load(conf);
            XmlNode line2 = doc.SelectSingleNode("conf/pabx_parameters/linee_urbane/linea_urbana[ID='2']");
            line2.ParentNode.RemoveChild(line2);
            doc.SelectSingleNode("conf/pabx_parameters/scenari/scenario/linee_urb/dosa_ext_line").InnerText = "1";
            doc.Save(conf);

            List<string> errors, warnings;
            LogParScenariManager manager = new LogParScenariManager(conf);
            Assert.False(manager.IsProjectValid(null, out errors, out warnings));
            Assert.Equal(new[] { "Il trasferimento di chiamata richiede almeno due linee urbane." }, errors.ToArray());
            Assert.Contains("Scenario Giorno: i servizi DOSA sono attivi ma i numeri DOSA della rubrica non sono impostati.", warnings);
        }
    }
}
