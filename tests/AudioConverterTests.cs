using System.IO;
using CalraVia.Converters.AudioConverter;
using Xunit;

namespace TiPABX.Tests
{
    public class AudioConverterTests
    {
        [Fact]
        public void AlawFolderBecomesWavAndBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            byte[] alaw = new byte[8000];
            for (int i = 0; i < alaw.Length; i++)
                alaw[i] = (byte)(0xD5 ^ (i % 64));
            File.WriteAllBytes(Path.Combine(dir, "01.al"), alaw);

            Converter conv = new Converter();
            Assert.Equal(0, conv.FromAlawToWavFolder(dir, dir));
            byte[] wav = File.ReadAllBytes(Path.Combine(dir, "01.wav"));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            Assert.Equal(44 + 16000, wav.Length);

            File.Delete(Path.Combine(dir, "01.al"));
            Assert.Equal(0, conv.FromWavToAlawFolder(dir, dir));
            Assert.Equal(8000, new FileInfo(Path.Combine(dir, "01.al")).Length);
        }
    }
}
