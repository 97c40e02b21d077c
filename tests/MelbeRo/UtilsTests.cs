/*
 * Calls the MelbeRo.Utils string helpers and the Log class directly on short inputs and checks
 * their exact results. ExtractWords is shown returning the text before the first token as its
 * first element, even when that text is empty. ContainsWord's third argument controls case
 * matching.
 */
using System;
using System.IO;
using MelbeRo.Utils;
using Xunit;

namespace Tests.MelbeRo
{
    /// <summary>The MelbeRo.Utils helpers as 003 (Dico) and 004 (exclusion/force scripts) call them.</summary>
    public class UtilsTests
    {
        [Fact]
        public void ExtractWords_SplitsOnWholeTokensKeepingTheTextBefore()
        {
            string script = "A=1 EXCLUSION(\"M1\",\"M2\") & EXCLUSION(M3)";
            string[] trozos = Extensions.ExtractWords(script, "EXCLUSION(");

            // The split happens at each whole "EXCLUSION(" token; text after the last token is
            // returned unchanged.
            Assert.Equal(new[] { "A=1 ", "\"M1\",\"M2\") & ", "M3)" }, trozos);
            Assert.Equal("\"M1\",\"M2\"", Extensions.ExtractWords(trozos[1], ")")[0]);
            // When the input starts with a token, the first element is "". Either token in the
            // array can split the input.
            Assert.Equal(new[] { "", "X" }, Extensions.ExtractWords("FORCE(X", new[] { "FORCE(", "EXCLUSION(" }));
            Assert.Equal(new[] { "a", "b" }, Extensions.ExtractWords("a" + Environment.NewLine + "b", Environment.NewLine));
        }

        [Fact]
        public void ContainsWord_MatchesWholeWordsOnly()
        {
            Assert.True(Extensions.ContainsWord("A(QD=3)", "QD", true));
            Assert.False(Extensions.ContainsWord("A(QDX=3)", "QD", false));
            // With true, a lower-case word does not match, so that argument makes the match
            // case-sensitive.
            Assert.False(Extensions.ContainsWord("a(qd=3)", "QD", true));
            Assert.True(Extensions.ContainsWord("a(qd=3)", "QD", false));
        }

        [Fact]
        public void TextHelpers_SplitOnWholeSeparatorAndCapitalize()
        {
            // The two spaces produce an empty piece, which RemoveEmptyEntries drops.
            Assert.Equal(new[] { "60", "cm" }, "60  cm".MySplitAll(" ", StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal("Meuble bas", Extensions.QuitarPrimerEspacioYCapitalizaPrimeraLetra(" meuble bas"));
        }

        [Fact]
        public void Log_AppendsLines()
        {
            // GetTempFileName creates an empty file, so the two written lines are the only lines
            // it holds.
            string fichero = Path.GetTempFileName();
            Log log = new Log(fichero);
            log.EscribirEnLog("uno");
            log.EscribirEnLog("dos");

            Assert.Equal(new[] { "uno", "dos" }, File.ReadAllLines(fichero));
            File.Delete(fichero);
        }
    }
}
