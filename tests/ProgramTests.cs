/*
 * Runs a console program end to end and checks its two results: the file it writes and what it
 * prints. Run writes a pattern file and a document into a fresh temp directory and calls the
 * program's entry point with the pattern, document and output paths. It captures the console while
 * the program runs, then reads back the output file. The tests cover sorting of sections, blank
 * pattern lines, case, spacing and page numbers, and a missing document.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace demo_console.Tests
{
    // All tests that capture the console stay in this one class, so they never run in parallel.
    public class ProgramTests
    {
        static (string[] written, string[] printed) Run(string patterns, string document)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string patternPath = Path.Combine(dir, "patterns.txt");
            string documentPath = Path.Combine(dir, "document.txt");
            string outputPath = Path.Combine(dir, "sorted.txt");
            File.WriteAllText(patternPath, patterns);
            // A null document means no file is written, so the program gets a path to a file that
            // does not exist.
            if (document != null)
                File.WriteAllText(documentPath, document);

            TextWriter console = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                Assembly.Load("demo_console").EntryPoint.Invoke(null, new object[] { new[] { patternPath, documentPath, outputPath } });
            }
            finally
            {
                // Restoring the console in finally keeps a program that throws from leaving the
                // console redirected for the other tests.
                Console.SetOut(console);
            }
            // TrimEnd drops the final newline, so Split returns no empty last entry.
            return (File.ReadAllLines(outputPath), captured.ToString().TrimEnd().Split(Environment.NewLine));
        }

        [Fact]
        public void SortsSectionsByHeadingKeepingRepeatsInDocumentOrder()
        {
            var (written, printed) = Run("^(alpha|gamma)$\n", "Gamma\ng one\nAlpha\na one\na two\nGamma\ng two\n");

            Assert.Equal(new[] { "Alpha", "a one", "a two", "Gamma", "g one", "Gamma", "g two" }, written);
            // Each expected row gives the heading's zero-based line index and its count of body
            // lines; Alpha sits at index 2 with two lines after it.
            Assert.Equal(new[] { "alpha  2  2 page_0", "gamma  0  1 page_0", "gamma  5  1 page_0" }, printed);

            // Lines before the first heading belong to no section and are left out.
            (written, printed) = Run("^alpha$\n", "intro\nAlpha\na one\n");

            Assert.Equal(new[] { "Alpha", "a one" }, written);
            Assert.Equal(new[] { "alpha  1  1 page_0" }, printed);
        }

        [Fact]
        public void BlankPatternLinesCaseSpacingOverlappAndPages()
        {
            // 34 rows: 2200 / 66 = 33, plus one; with the heading's row the total is 35, page 1.
            string longLine = new string('x', 2200);
            var (written, printed) = Run("\n^alpha$\n\n^overlapp$\n",
                "overlapp\nfirst\n  ALPHA  \n" + longLine + "\nOverlapp\nlast\n");

            Assert.Equal(new[] { "  ALPHA  ", longLine, "overlapp", "first", "last" }, written);
            Assert.Equal(new[] { "alpha  2  1 page_1", "overlapp  0  1 page_1", "overlapp  4  1 page_1" }, printed);
        }

        [Fact]
        public void MissingDocumentIsReportedAndLeavesOutputEmpty()
        {
            var (written, printed) = Run("^alpha$\n", null);

            // ReadAllLines succeeding here shows the output file was still created, only empty.
            Assert.Empty(written);
            Assert.Equal("The file could not be read:", printed[0]);
        }
    }
}
