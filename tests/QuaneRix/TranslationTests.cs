/*
 * Checks how TraduceDataList looks up text in an INI file with a [Texts] section. The key is the
 * text before '=' and the value the text after it; leading spaces count on both sides. An empty
 * value translates to "", while an unknown key or a missing file returns the key unchanged.
 */
using System;
using System.IO;
using QuaneRix.Utilities;
using Xunit;

namespace Tests.QuaneRix
{
    public class TranslationTests
    {
        [Fact]
        public void TranslatesFromTheLanguageFileOfTheHost()
        {
            string carpeta = global::QuaneRix.Application.Environment.LangLocation;
            // The path ends with a separator, which is why the file name is simply appended below.
            Assert.Equal(Path.Combine(FormDriver.HostFolder, "Lang") + Path.DirectorySeparatorChar, carpeta);
            // Remembers whether the folder existed beforehand, so that finally removes only a
            // folder this test created.
            bool creada = !Directory.Exists(carpeta);
            Directory.CreateDirectory(carpeta);
            string fichero = carpeta + "QX.ini";
            File.WriteAllText(fichero, "[Texts]\n Cantidad:= Quantity:\nLínea {0} de {1}=Line {0} of {1}\nSin valor=\n");
            try
            {
                TraduceDataList lista = new TraduceDataList(fichero);
                Assert.Equal(" Quantity:", lista.TraduceText(" Cantidad:"));
                Assert.Equal("Line {0} of {1}", lista.TraduceText("Línea {0} de {1}"));
                Assert.Equal("", lista.TraduceText("Sin valor"));
                // Without the leading space this text matches no key and is returned as-is.
                Assert.Equal("Cantidad:", lista.TraduceText("Cantidad:"));
            }
            finally
            {
                File.Delete(fichero);
                if (creada) Directory.Delete(carpeta);
            }
        }

        [Fact]
        public void MissingFileGivesTheKey()
        {
            // A missing file does not make the constructor throw.
            Assert.Equal("Guardar", new TraduceDataList(Path.Combine(Path.GetTempPath(), "no-such-lang.ini")).TraduceText("Guardar"));
        }
    }
}
