/*
 * Tests CodexInfo and CodexInfoProgress. Builders create a two-ingredient codex and progress
 * records whose delivered counts match the ingredients by position. The Fields helpers flatten
 * every compared member into a sequence, so a single Assert.Equal checks a whole round trip. The
 * cases cover reading back, reading under an older version number, resetting progress, completion
 * checks, the category fallback and cloning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Xunit;

public class CodexTests
{
    private static CodexInfo Codex()
    {
        CodexInfo codex = new CodexInfo { Title = "Herbalist", Category = "Gathering", RewardItemIndexStats = 12, RewardExpCount = 500, CodexMaxLevel = 3 };
        codex.Ingrediants.Add(new CodexIngrediant { ItemIndex = 1, Name = "Sun Herb", ItemLevel = 4, Grade = ItemGrade.Rare, Quantity = 3 });
        codex.Ingrediants.Add(new CodexIngrediant { ItemIndex = 2, Name = "Moon Herb", ItemLevel = 6, Grade = ItemGrade.Mythical, Quantity = 2 });
        return codex;
    }

    /// <summary>
    /// Delivery i gets ItemIndex i + 1, so counts[0] answers Sun Herb and counts[1] answers Moon
    /// Herb; Progress(id, 3, 1) delivers 3 and 1.
    /// </summary>
    private static CodexInfoProgress Progress(string id, params uint[] counts)
    {
        CodexInfoProgress progress = new CodexInfoProgress { CodexInfoId = id, CodexLevel = 2 };
        // The first delivery is stamped Utc and later ones Local, so the round trip shows whether
        // DateTime.Kind survives.
        for (int i = 0; i < counts.Length; i++)
            progress.DeliveredItems.Add(new CodexIngrediantProgress { ItemIndex = i + 1, Name = "Herb" + i, Count = counts[i], DeliveredTime = new DateTime(2026, 12, 13, 15, 57, 23, i == 0 ? DateTimeKind.Utc : DateTimeKind.Local) });
        return progress;
    }

    private static IEnumerable<object> Fields(CodexInfo c) =>
        new object[] { c.Id, c.Title, c.Category, c.DoneProgressConfirmed, c.RewardItemIndexStats, c.RewardExpCount, c.CodexMaxLevel }
            .Concat(c.Ingrediants.Select(i => (object)(i.ItemIndex, i.Name, i.ItemLevel, i.Grade, i.Quantity)));

    /// <summary>
    /// Kind is listed on its own because DateTime equality compares ticks only and would ignore a
    /// lost Kind.
    /// </summary>
    private static IEnumerable<object> Fields(CodexInfoProgress p) =>
        new object[] { p.CodexInfoId, p.CodexLevel }
            .Concat(p.DeliveredItems.Select(d => (object)(d.ItemIndex, d.Name, d.Count, d.DeliveredTime, d.DeliveredTime.Kind)));

    [Fact]
    public void CodexRoundTripsAndOldVersionsSkipTheLevel()
    {
        CodexInfo codex = Codex();

        Assert.Equal(Fields(codex), Fields(new CodexInfo(Streams.Saved(codex.Save))));

        var reader = Streams.Saved(codex.Save);
        // Reading as version 149 gives CodexMaxLevel 1 and stops one byte before the end, so the
        // level byte is skipped rather than consumed.
        CodexInfo old = new CodexInfo(reader, 149, 149);
        Assert.Equal(1, old.CodexMaxLevel);
        Assert.Equal(reader.BaseStream.Length - 1, reader.BaseStream.Position);
    }

    [Fact]
    public void ProgressRoundTripsAndResetKeepsTheLevel()
    {
        CodexInfoProgress progress = Progress("codex-1", 3, 2);

        Assert.Equal(Fields(progress), Fields(new CodexInfoProgress(Streams.Saved(progress.Save))));
        // Reading as version 149 leaves CodexLevel at 0 instead of the saved 2.
        Assert.Equal(0, new CodexInfoProgress(Streams.Saved(progress.Save), 149).CodexLevel);

        progress.ResetProgress();
        Assert.Empty(progress.DeliveredItems);
        Assert.Equal(2, progress.CodexLevel);
    }

    [Fact]
    public void CompletionNeedsTheRightCodexAndCounts()
    {
        CodexInfo codex = Codex();
        // The id is upper-cased so that the true result below shows progress matches its codex
        // regardless of case.
        string id = codex.Id.ToUpperInvariant();

        Assert.False(codex.DoneProgress(null));
        Assert.False(codex.DoneProgress(Progress("another", 3, 2)));
        Assert.False(codex.DoneProgress(Progress(id, 3, 1)));
        Assert.True(codex.DoneProgress(Progress(id, 3, 2)));

        CodexIngrediant sunHerb = codex.Ingrediants[0];
        Assert.True(sunHerb.IsIngrediantComplete(Progress(id, 3)));
        Assert.False(sunHerb.IsIngrediantComplete(null));
        Assert.False(sunHerb.IsIngrediantComplete(new CodexInfoProgress { CodexInfoId = id }));
        // Delivering 4 when 3 are needed also fails, so the count must match exactly.
        Assert.False(sunHerb.IsIngrediantComplete(Progress(id, 4)));
    }

    [Fact]
    public void CategoryFallsBackToTheFirstIngredientsType()
    {
        CodexInfo codex = Codex();
        Assert.Equal("Gathering", codex.GetCategory());
        Assert.Equal("Herbalist", codex.ToString());

        // With an empty category, GetCategory falls back to the first ingredient's item type name;
        // with no ingredients it returns null.
        codex.Category = "";
        codex.Ingrediants[0].Item = new ItemInfo { Type = ItemType.Material };
        Assert.Equal("Material", codex.GetCategory());

        codex.Ingrediants.Clear();
        Assert.Null(codex.GetCategory());
    }

    [Fact]
    public void CloneKeepsTheIdAndSharesTheIngredients()
    {
        CodexInfo source = Codex();
        source.DoneProgressConfirmed = true;

        CodexInfo clone = CodexInfo.CloneCodex(source);
        Assert.Equal(Fields(source), Fields(clone));
        // The clone shares the same list object, so adding or removing ingredients on one codex
        // changes the other.
        Assert.Same(source.Ingrediants, clone.Ingrediants);
    }
}
