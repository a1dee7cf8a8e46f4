/*
 * Builds a codex with two ingredients, saves it to a memory stream and reads it back through the
 * reader constructor. It then checks completion against a progress record before and after the
 * second delivery, and writes the result to a dated log file in the temp folder.
 */
using System;
using System.IO;
using Shared;

public static class Program
{
    public static void Main()
    {
        CodexInfo codex = new CodexInfo { Title = "Herbalist", Category = "Gathering" };
        codex.Ingrediants.Add(new CodexIngrediant { ItemIndex = 1, Name = "Sun Herb", Grade = ItemGrade.Common, Quantity = 3 });
        codex.Ingrediants.Add(new CodexIngrediant { ItemIndex = 2, Name = "Moon Herb", Grade = ItemGrade.Rare, Quantity = 2 });

        MemoryStream stream = new MemoryStream();
        codex.Save(new BinaryWriter(stream));
        // Rewinds to the first byte written; without this the reader would start at the end of the
        // stream and have nothing to read.
        stream.Position = 0;
        CodexInfo loaded = new CodexInfo(new BinaryReader(stream));
        Console.WriteLine($"Read back: {loaded} ({loaded.GetCategory()}), {loaded.Ingrediants.Count} ingredients: {string.Join(", ", loaded.Ingrediants)}");

        // Links the progress to the codex through the Id of the copy that was read back.
        CodexInfoProgress progress = new CodexInfoProgress { CodexInfoId = loaded.Id };
        progress.DeliveredItems.Add(new CodexIngrediantProgress { ItemIndex = 1, Name = "Sun Herb", Count = 3, DeliveredTime = DateTime.UtcNow });
        Console.WriteLine($"Done after one delivery: {loaded.DoneProgress(progress)}");
        progress.DeliveredItems.Add(new CodexIngrediantProgress { ItemIndex = 2, Name = "Moon Herb", Count = 2, DeliveredTime = DateTime.UtcNow });
        Console.WriteLine($"Done after two deliveries: {loaded.DoneProgress(progress)}");

        string folder = Path.Combine(Path.GetTempPath(), "shared-example-logs");
        // The using block disposes the log when the block ends; the tests show that AddLog returns
        // false after that.
        using (DateLog log = new DateLog())
        {
            // The trailing slash keeps the file inside the folder, because the tests show the name
            // and date are appended directly to this string.
            log.Create("Codex", folder + "/");
            log.AddLog($"{loaded.Title} done: {loaded.DoneProgress(progress)}");
            Console.WriteLine($"Logged to: {log.Path}");
        }
    }
}
