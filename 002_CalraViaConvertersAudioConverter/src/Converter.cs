/*
 * Converts audio between raw A-law files and WAV files by building a command line for the sox tool
 * and running it from a sox subfolder under the application base directory. The folder methods
 * feed each matching file to a per-file method. The per-file methods fix the output path and the
 * format on one side of the conversion, then pass both sides to ConvertAudioFile. ConvertAudioFile
 * turns those settings into sox arguments and returns the result of running the program.
 */
using System;
using System.Text;
using System.IO;

namespace CalraVia.Converters.AudioConverter
{
    public class Converter
    {
        #region Sub Types

        /// <summary>
        /// Sample encodings that GetEncoding can turn into sox encoding names. NotDefined means no
        /// encoding option is written for that side.
        /// </summary>
        public enum Encoding
        {
            NotDefined,
            SignedInteger,
            UnSignedInteger,
            FloatingPoint,
            ALAW,
            ULAW,
            MULAW,
            OKIADPCM,
            IMAADPCM,
            MSADPCM,
            GSMFullRate
        }

        #endregion

        #region Constants

        /// <summary>
        /// The executable is looked up as the application base folder, then this subfolder, then
        /// this file name.
        /// </summary>
        const string SoxSubFolder = "sox";
        const string SoxExecutable = "sox.exe";

        #endregion

        #region Conversion Commands

        public int FromAlawToWavFolder(string InputFolder, string OutputFolder)
        {
            return FromAlawToWavFolder(InputFolder, OutputFolder, false);
        }

        /// <summary>
        /// Converts every .al file in the input folder and adds up the per-file results. An empty
        /// folder gives 0.
        /// </summary>
        public int FromAlawToWavFolder(string InputFolder, string OutputFolder, bool checkFileExist)
        {
            int exitCode = 0;
            foreach (String InputFile in Directory.GetFiles(InputFolder, "*.al"))
            {
                exitCode += FromAlawToWav(InputFile, OutputFolder, checkFileExist);
            }
            return exitCode;
        }

        public int FromWavToAlawFolder(string InputFolder, string OutputFolder)
        {
            int exitCode = 0;
            foreach (String InputFile in Directory.GetFiles(InputFolder, "*.wav"))
            {
                exitCode += FromWavToAlaw(InputFile, OutputFolder);
            }
            return exitCode;
        }

        /// <summary>
        /// When checkFileExist is set and the target .wav already exists, the input .al file is
        /// deleted and 0 is returned with no conversion. Raw A-law has no header, so its format is
        /// stated explicitly: 8 bits, 1 channel, 8k rate. Only the output encoding is set; sox
        /// chooses the output size, channels and rate.
        /// </summary>
        public int FromAlawToWav(string InputFile, string OutputFolder, bool checkFileExist)
        {
            string filename = Path.GetFileNameWithoutExtension(InputFile);
            string OutputFile = Path.Combine(OutputFolder, filename + ".wav");
            if (checkFileExist)
            {
                if (File.Exists(OutputFile))
                {
                    File.Delete(InputFile);
                    return 0;
                } 
            }
            
            return ConvertAudioFile(InputFile, OutputFile,
                8, 1, "8k", Encoding.ALAW,
                -1, -1, null, Encoding.SignedInteger);
        }


        /// <summary>
        /// The input is a WAV file, so no input format is given. The output is forced to 8-bit mono
        /// 8k A-law.
        /// </summary>
        public int FromWavToAlaw(string InputFile, string OutputFolder)
        {
            string filename = Path.GetFileNameWithoutExtension(InputFile);
            string OutputFile = Path.Combine(OutputFolder, filename + ".al");
            return ConvertAudioFile(InputFile, OutputFile,
                -1, -1, null, Encoding.NotDefined,
                8, 1, "8k", Encoding.ALAW);
        }

        /// <summary>
        /// Format options go directly before the file they describe, because sox applies options to
        /// the file that follows them. A size or channel count of zero or less, a null or empty
        /// rate, or NotDefined leaves that option out. For example, FromWavToAlaw builds "in.wav"
        /// -b 8 -c 1 -r 8k -e a-law "out.al".
        /// </summary>
        private int ConvertAudioFile(string InputFile, string OutputFile,
            int InputSize, int InputChannels, string InputRate, Encoding InputEncoding,
            int OutputSize, int OutputChannels, string OutputRate, Encoding OutputEncoding)
        {
            StringBuilder args = new StringBuilder();

            if (InputSize > 0)
            {
                args.AppendFormat("-b {0} ", InputSize);
            }
            if (InputChannels > 0)
            {
                args.AppendFormat("-c {0} ", InputChannels);
            }
            if (!string.IsNullOrEmpty(InputRate))
            {
                args.AppendFormat("-r {0} ", InputRate.Trim());
            }
            if (InputEncoding != Encoding.NotDefined)
            {
                args.AppendFormat("-e {0} ", GetEncoding(InputEncoding));
            }
            // File names are quoted so that paths containing spaces stay a single argument.
            args.AppendFormat("\"{0}\" ", InputFile);
            if (OutputSize > 0)
            {
                args.AppendFormat("-b {0} ", OutputSize);
            }
            if (OutputChannels > 0)
            {
                args.AppendFormat("-c {0} ", OutputChannels);
            }
            if (!string.IsNullOrEmpty(OutputRate))
            {
                args.AppendFormat("-r {0} ", OutputRate.Trim());
            }
            if (OutputEncoding != Encoding.NotDefined)
            {
                args.AppendFormat("-e {0} ", GetEncoding(OutputEncoding));
            }
            args.AppendFormat("\"{0}\" ", OutputFile);
            
            string executableName = Path.Combine(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, SoxSubFolder), SoxExecutable);
            return CalraVia.Core.Utils.Commandline.ContextCommon.runConsoleApplication(executableName, args.ToString(), true);

        }
        /// <summary>
        /// Gives sox's name for the encoding. Any value without a case, including NotDefined, gives
        /// an empty string. ConvertAudioFile never passes NotDefined.
        /// </summary>
        private string GetEncoding(Encoding Encoding)
        {
            switch (Encoding)
            {
                case Encoding.SignedInteger:
                    return "signed-integer";
                case Encoding.UnSignedInteger:
                    return "unsigned-integer";
                case Encoding.FloatingPoint:
                    return "floating-point";
                case Encoding.ALAW:
                    return "a-law";
                case Encoding.ULAW:
                    return "u-law";
                case Encoding.MULAW:
                    return "mu-law";
                case Encoding.OKIADPCM:
                    return "oki-adpcm";
                case Encoding.IMAADPCM:
                    return "ima-adpcm";
                case Encoding.MSADPCM:
                    return "ms-adpcm";
                case Encoding.GSMFullRate:
                    return "gsm-full-rate";
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
