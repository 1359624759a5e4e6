using Autodesk.AutoCAD.ApplicationServices.Core;
using System;
using System.IO;
using System.Text;


namespace RalvoNor.Commands
{
    class AthExecuteCmd : BRAVATEC.ICommand
    {
        internal  const string Name = "ATH_EXECUTE";

        internal string LispText
        {
            get;
            set;
        }

        internal byte[] LispBytes
        {
            get;
            set;
        }

        /// <summary>
        /// Converts the specified input bytes from their detected encoding to an UTF-8 encoding with Byte-Order-Marking (BOM).
        /// </summary>
        /// <param name="inputBytes">The input bytes.</param>
        /// <returns>A UTF-8 string with BOM.</returns>
        /// <example>
        /// byte[] buffer;
        /// using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read)) { buffer = new byte[stream.Length]; stream.Read(buffer, 0, buffer.Length); }
        /// string utfstr = ConvertToUtf8WithBom(buffer);
        /// using (StreamWriter writer = new StreamWriter(new FileStream("C:\utf8bom.txt", FileMode.Create, FileAccess.Write), System.Text.Encoding.UTF8)) { writer.Write(utfstr); }
        /// </example>
        internal static string ConvertToUtf8WithBom(byte[] inputBytes)
        {
            // Input that is not valid UTF-8 is decoded with the system ANSI code page.
            Encoding sourceEncoding = GuessEncoding(inputBytes);
            string source = sourceEncoding.GetString(inputBytes);
            byte[] utf8Bytes = Encoding.UTF8.GetBytes(source);
            // The BOM is prepended as raw bytes. Decoding it gives a leading U+FEFF character in
            // the string, not an encoding marker.
            byte[] utf8BytesWithBom = new byte[utf8Bytes.Length + 3];
            utf8BytesWithBom[0] = 0xEF;
            utf8BytesWithBom[1] = 0xBB;
            utf8BytesWithBom[2] = 0xBF;
            Array.Copy(utf8Bytes, 0, utf8BytesWithBom, 3, utf8Bytes.Length);
            return Encoding.UTF8.GetString(utf8BytesWithBom);
        }
        /// <summary>
        /// Guesses the encoding of a specified input bytes.
        /// </summary>
        /// <param name="bytes">The input bytes.</param>
        /// <returns>An Encoding object representing the guessed encoding.  (Default is Encoding.Default.)</returns>
        private static Encoding GuessEncoding(byte[] bytes)
        {
            if (IsUtf8WithoutBom(bytes))
            {
                return new UTF8Encoding(false);
            }
            return Encoding.Default; //We don't know. Take the default one.            
        }


        /// <summary>
        /// Determines whether the specified strBytes is UTF8 without BOM.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns>
        ///   <c>true</c> if the specified strBytes is UTF8 without BOM; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsUtf8WithoutBom(byte[] bytes)
        {
            int i = 0;
            // The loop stops two bytes before the end, so the last two bytes are never checked and
            // the i+1 and i+2 reads stay in range. Arrays shorter than 3 bytes always count as
            // UTF-8.
            while (i < bytes.Length - 2)
            {
                if ((bytes[i] & 0x7F) == bytes[i])         //ASCII.  spares us the time of & and == to be performed below.
                {
                    ++i;
                }
                else if ((bytes[i] & 0xE0) == 0xC0)         //two bytes utf-8 code. It searches for 110xxxxx
                {                                       //this detects the bytes that point out the addres of a 2 bytes utf-8 character
                    if ((bytes[i + 1] & 0xC0) == 0x80)  //the following byte has to be a continuation byte 10xxxxxx
                    {
                        i += 2;                          // it's a 2 bytes UTF8 sequence
                    }
                    else
                    {
                        return false;                   //The pattern is not 110xxxxx 10xxxxxx --> It's not utf8
                    }
                }
                else if ((bytes[i] & 0xF0) == 0xE0)         //three bytes utf-8 code. It searches for 1110xxxx
                {                                       //this detects the bytes that point out the addres of a 3 bytes utf-8 character
                    if ((bytes[i + 1] & 0xC0) == 0x80 && (bytes[i + 2] & 0xC0) == 0x80)   //both following bytes have to be continuation bytes 10xxxxxx
                    {
                        i += 3;                          // it's a 3 bytes UTF8 sequence
                    }
                    else
                    {
                        return false;               //not utf8
                    }
                }
                else
                {
                    // Four-byte sequences and stray continuation bytes are rejected, so such input
                    // is decoded as ANSI.
                    return false;                       //not utf8 either
                }
            }//end while
            return true;  //it was utf-8
        }//end method IsUtf8WithoutBom



        /// <summary>
        /// Searches a (text-) file in the AutoCAD paths
        /// </summary>
        /// <param name="lispFileName">the filename of the file</param>
        /// <returns>if not found, null is returned.</returns>
        public static string FindFile(string lispFileName)
        {
            // A path that exists as given wins over the support paths.
            if (File.Exists(lispFileName))
                return lispFileName;

            string[] acadSuppPathBundles;

            string key = null;

            key = "Support";

            var envVar = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.GetEnvironmentVariable(key);

            // The support directories are searched in order, and the first match in the first
            // directory is returned.
            acadSuppPathBundles = envVar.Split(';');

            foreach (string bundle in acadSuppPathBundles)
            {
                try
                {
                    string[] foundFiles = Directory
                        .GetFiles(bundle, lispFileName, SearchOption.TopDirectoryOnly);

                    if (foundFiles.Length > 0)
                        return foundFiles[0];
                }
                catch { }
            }

            return null;

        }

        bool _Active = false;        

        #region ICommand Members

        public bool Active()
        {
            return _Active;
        }

        #endregion

        #region ICommand Members

        public int Run(string helpTopic = null)
        {
            _Active = true;
            Autodesk.AutoCAD.ApplicationServices.Document adoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            if (adoc != null)
            {               
                if (LispBytes != null)
                {
                    // LispBytes, when set, replace LispText. The text is empty only when the bytes
                    // decode to nothing.
                    LispText = LispBytes.Length > 0 ? ConvertToUtf8WithBom(LispBytes) : "";
                    if (string.IsNullOrEmpty(LispText))
                    {
                        // With no text, the user is prompted on the command line instead.
                        Autodesk.AutoCAD.EditorInput.PromptStringOptions prstrOptions = new Autodesk.AutoCAD.EditorInput.PromptStringOptions("");
                        var rslt = adoc.Editor.GetString(prstrOptions);
                        if (rslt.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                            LispText = rslt.StringResult;
                    }
                }
                string text = LispText?.Replace("\r\n", "\n");

                if (!string.IsNullOrEmpty(text))
                    adoc.SendStringToExecute("(mapcar 'eval '(" + text + "))\n", true, false, true);

            }
            // The text and bytes are cleared after every run, so the next run needs new text or bytes.
            LispText = "";
            LispBytes = null;
            _Active = false;
            return 0;
        }

        #endregion
    }
}
