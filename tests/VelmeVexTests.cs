using System;
using System.IO;
using CalraVia.Converters.VelmeVex;
using CalraVia.Core.Exceptions;
using Xunit;
using static TiPABX.Tests.TestFiles;

namespace TiPABX.Tests
{
    public class VelmeVexTests
    {
        [Fact]
        public void SingleConfBecomesFourFilesAndBack()
        {
            string dir = NewDir();
            string multi = Path.Combine(dir, "multi");
            string single = Path.Combine(dir, "single");
            Directory.CreateDirectory(multi);

            TiPABXProjectConverter conv = new TiPABXProjectConverter(dir, Data("single_multi.csv"), Data("gui_conversion.csv"), "1.0.1", "TiPABX", "1.0");
            conv.FromSingleToNewMultiple(Data("single.xml"), multi, true);
            conv.SetNewParametersDefault(Data("defaults.csv"), multi);

            string conf = Path.Combine(multi, "conf.xml");
            Assert.Equal("1234", Texts(conf, "configuratore/gui/page/item/pwd_admin"));
            Assert.Equal("20,21", Texts(conf, "configuratore/pabx_parameters/derivati/derivato/l_der"));
            Assert.Equal("0,0", Texts(conf, "configuratore/pabx_parameters/derivati/derivato/group"));
            Assert.Equal("5", Texts(conf, "configuratore/pabx_parameters/pabx/new_param"));
            Assert.Equal("IT", Texts(Path.Combine(multi, "schema.xml"), "schema/pabx/nation"));
            string servizi = Path.Combine(multi, "servizi.xml");
            Assert.Equal("1", Texts(servizi, "servizi/linee_urbane/mod_accesso"));
            Assert.Equal("1,0,0,1", Texts(servizi, "servizi/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen"));
            Assert.Equal("1.0", Texts(Path.Combine(multi, "rubrica.xml"), "rubrica/ver_xml"));
            Assert.Equal("101,102", Texts(Path.Combine(multi, "rubrica.xml"), "rubrica/item/numero"));

            new TiPABXProjectConverter(dir, Data("multi_single.csv"), Data("gui_conversion.csv")).FromNewMultipleToNewSingle(multi, single);

            string back = Path.Combine(single, "conf.xml");
            Assert.Equal("1234", Texts(back, "configuratore/gui/page/item/pwd_admin"));
            Assert.Equal("5,IT", Texts(back, "configuratore/pabx_parameters/pabx/*[self::new_param or self::nation]"));
            Assert.Equal("0,0", Texts(back, "configuratore/pabx_parameters/derivati/derivato/group"));
            Assert.Equal("1", Texts(back, "configuratore/pabx_parameters/linee_urbane/mod_accesso"));
            Assert.Equal("1,0,0,1", Texts(back, "configuratore/pabx_parameters/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen"));
            Assert.Equal("101,102", Texts(back, "configuratore/pabx_parameters/rubrica/item/numero"));
        }

        [Fact]
        public void IXNONIXSectionIsConvertedThenRebuilt()
        {
            string dir = NewDir();
            string conf = Path.Combine(dir, "conf.xml");
            File.Copy(Data("gui.xml"), conf);

            new TiPABXProjectConverter(dir, Data("multi_single.csv"), Data("gui_conversion.csv")).ConvertIXNONIXSection(conf);
            Assert.Equal("", Texts(conf, "configuratore/gui/page[cid=1]/item/cid"));
            Assert.Equal("", Texts(conf, "configuratore/gui/page/item[cid=107]/old"));
            Assert.Equal("X", Texts(conf, "configuratore/gui/page/item[cid=108]/new_prop"));
            Assert.Equal("111,112,113,114,115,116", Texts(conf, "configuratore/gui/page[cid=4]/item/cid"));

            new IXNONIXSectionValidityChecker().CheckIXNONIXSectionValidity(conf, Data("gui_check.csv"));
            Assert.Equal("IT", Texts(conf, "configuratore/gui/page[cid=1]/item[cid=100]/nation"));
            Assert.Equal("107,108", Texts(conf, "configuratore/gui/page[cid=2]/item/cid"));
            Assert.Equal("0,1", Texts(conf, "configuratore/gui/page[cid=2]/item/square"));
            Assert.Equal("1015,1016", Texts(conf, "configuratore/gui/page[cid=2]/item/itemID"));
            Assert.Equal("a,b", Texts(conf, "configuratore/gui/page[cid=2]/item/description"));
            Assert.Equal("2,1,0", Texts(conf, "configuratore/gui/page[cid=3]/item/*[self::square or self::ID or self::mod_selezione]"));
        }

        [Fact]
        public void MissingCsvOrXmlGivesTheCode()
        {
            string dir = NewDir();
            string none = Path.Combine(dir, "none");
            // VelmeVexUtil.ExceptionsCode (internal): CSVConversionFileNotFound, XMLConfigurationFileNotFound
            int csvNotFound = 1;
            int xmlNotFound = 2;
            int confNotFound = (int)ExceptionCode.CONVERTER_INPUT_CONF_FILE_NOT_EXISTS;

            Assert.Equal(csvNotFound, Code(() => new TiPABXProjectConverter(dir, none, none).FromSingleToNewMultiple(Data("single.xml"), dir, true)));
            Assert.Equal(confNotFound, Code(() => new TiPABXProjectConverter(dir, Data("single_multi.csv"), none).FromSingleToNewMultiple(none, dir, true)));
            Assert.Equal(csvNotFound, Code(() => new TiPABXProjectConverter(dir, none, none).SetNewParametersDefault(none, dir)));
            Assert.Equal(confNotFound, Code(() => new TiPABXProjectConverter(dir, Data("multi_single.csv"), none).FromNewMultipleToNewSingle(none, dir)));
            Assert.Equal(csvNotFound, Code(() => new TiPABXProjectConverter(dir, none, none).ConvertIXNONIXSection(Data("gui.xml"))));
            Assert.Equal(confNotFound, Code(() => new TiPABXProjectConverter(dir, none, Data("gui_conversion.csv")).ConvertIXNONIXSection(none)));
            Assert.Equal(csvNotFound, Code(() => new IXNONIXSectionValidityChecker().CheckIXNONIXSectionValidity(Data("gui.xml"), none)));
            Assert.Equal(xmlNotFound, Code(() => new IXNONIXSectionValidityChecker().CheckIXNONIXSectionValidity(none, Data("gui_check.csv"))));
        }

        [Fact]
        public void NestedRowCreatesTheMissingGrandparents()
        {
            // nested.csv has no earlier row that creates servizi/scenari/scenario.
            string dir = NewDir();
            new TiPABXProjectConverter(dir, Data("nested.csv"), string.Empty).FromSingleToNewMultiple(Data("single.xml"), dir, true);

            string servizi = Path.Combine(dir, "servizi.xml");
            Assert.Equal("1,0,0,1", Texts(servizi, "servizi/scenari/scenario/linee_urb/linea_urb/dosa_ch_gen"));
            // One scenari holding both scenarios, each with one linee_urb.
            Assert.Equal("1001", Texts(servizi, "servizi/scenari"));
            Assert.Equal("10,01", Texts(servizi, "servizi/scenari/scenario/linee_urb"));
        }

        [Fact]
        public void TrimmedUrbanLinesLeaveNoScenarioReferences()
        {
            // Three urban lines and one derivato: only the urban lines are trimmed.
            string dir = NewDir();
            new TiPABXProjectConverter(dir, Data("pabx_parameters.csv"), string.Empty).FromSingleToNewMultiple(Data("three_lines.xml"), dir, true);

            string conf = Path.Combine(dir, "conf.xml");
            Assert.Equal("1,2", Texts(conf, "configuratore/pabx_parameters/linee_urbane/linea_urbana/ID"));
            Assert.Equal("1", Texts(conf, "configuratore/pabx_parameters/scenario/linea_urb/ID"));
            Assert.Equal(",", Texts(conf, "configuratore/pabx_parameters/scenario/derivato/*[self::linee_urb_in or self::linee_urb_out]"));
        }

        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "converters", name);
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static int Code(Action action)
        {
            return Assert.Throws<BTException>(action).ErrorCode;
        }
    }
}
