/*
 * Checks two of the program's outputs: lines written to the program log file, and the
 * byte-to-megabyte conversion used on display pages. Each logged text carries a fresh Guid, so a
 * match cannot come from an earlier run, and ReadLog rereads the whole file after each write.
 */
using System;
using System.IO;
using App.Controls;
using Xunit;

namespace BririNor.Tests
{
    public class DialogTests
    {
        private static string ReadLog()
        {
            string path = Path.Combine(AppPaths.AppDataPath, "BririNor", "BririNor.log");
            // FileShare.ReadWrite lets the file open while the logger may still hold it open for
            // writing.
            using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream).ReadToEnd();
        }

        [Fact]
        public void ErrorMessagesAndCaughtExceptionsGoToTheLogFile()
        {
            string message = "message " + Guid.NewGuid();
            Logger.E(message, "Report", "Caption");
            Assert.Contains("[Report] Caption: " + message, ReadLog());

            string detail = "failure " + Guid.NewGuid();
            AppPaths.LogError(new InvalidOperationException(detail), "Item is already registered", "Border.Tag", 7);
            string log = ReadLog();
            // Expected form: the source in brackets, the exception type name, the message, then
            // the number in parentheses. The exception's own text is checked on its own.
            Assert.Contains("[Border.Tag] InvalidOperationException: Item is already registered (7)", log);
            Assert.Contains(detail, log);
        }

        [Fact]
        public void ToMegaConvertsBytesAndRoundsToTheGivenDecimals()
        {
            // Memory (2 decimals) and disk write bytes (1 decimal) from the overview page.
            Assert.Equal(1.18, ObjectSerializer.ToMega(1234567, 2));
            // 1234567 / 1048576 ≈ 1.1774, so 2 decimals give 1.18 and 1 decimal gives 1.2.
            Assert.Equal(1.2, ObjectSerializer.ToMega(1234567, 1));
            // Kilobytes shifted to bytes with 20 decimals (history page): kept exact.
            Assert.Equal(0.9765625, ObjectSerializer.ToMega(1000UL << 10, 20));
            // Memory units shifted by 2 with 10 decimals (game timeline).
            Assert.Equal(0.0003814697, ObjectSerializer.ToMega(100UL << 2, 10));
        }
    }
}
