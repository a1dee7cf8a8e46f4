/*
 * Tests DateLog in a fresh temp folder named with a Guid so that runs do not collide. Create
 * builds the folder and a dated file path, AddLog writes time-stamped lines, and both methods
 * report failure by returning false. Each finally block deletes the folder tree.
 */
using System;
using System.IO;
using Xunit;

public class DateLogTests
{
    [Fact]
    public void WritesStampedLinesIntoTodaysFile()
    {
        string folder = Path.Combine(Path.GetTempPath(), "datelog-" + Guid.NewGuid(), "logs");
        try
        {
            DateLog log = new DateLog();
            Assert.True(log.Create("Chat", folder + "/"));
            Assert.True(Directory.Exists(folder));
            // The path is the prefix plus the name, the date as yyyy-MM-dd and .log, with no
            // separator added in between.
            Assert.Equal(folder + "/Chat" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", log.Path);

            // The stamps taken before and after the call bracket it, so the logged time matches
            // one of them even if the second ticks over.
            string before = DateTime.Now.ToString("HH:mm:ss");
            Assert.True(log.AddLog("Player1: hello"));
            string after = DateTime.Now.ToString("HH:mm:ss");
            // Longer than the writer's buffer: the write must end before AddLog flushes.
            string longText = new string('x', 100000);
            Assert.True(log.AddLog(longText));
            Assert.True(log.AddLog("Player2: hi", false));
            log.Dispose();
            Assert.False(log.AddLog("after dispose"));

            // Expecting exactly three pieces shows that the write after Dispose added nothing and
            // that no empty piece follows the last line.
            string[] lines = File.ReadAllText(log.Path).Split(Environment.NewLine);
            Assert.Equal(3, lines.Length);
            Assert.Contains(lines[0].Substring(0, 8), new[] { before, after });
            // Substring(8) skips the HH:mm:ss stamp and leaves a space followed by the text.
            Assert.Equal(" Player1: hello", lines[0].Substring(8));
            Assert.Equal(" " + longText, lines[1].Substring(8));
            Assert.Equal(" Player2: hi", lines[2].Substring(8));
        }
        finally
        {
            // Deletes the Guid folder, which is the parent of logs, so the whole tree is removed.
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }
    }

    [Fact]
    public void AddLogAfterFailedCreateReturnsFalse()
    {
        string folder = Path.Combine(Path.GetTempPath(), "datelog-" + Guid.NewGuid());
        try
        {
            DateLog log = new DateLog();
            Assert.True(log.Create("Chat", folder));
            // A file where the folder should be: the second Create fails after closing the first writer.
            Assert.False(log.Create("Chat", log.Path));
            Assert.False(log.AddLog("Player1: hello"));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
