/*
 * Round-trip tests for small record types. Each test saves through Streams.Saved, reads back with
 * the reader constructor and compares the fields. Notice shows that LastUpdate is not carried
 * over. ClientRecipeInfo checks that Tools and Ingredients keep their order and that empty lists
 * come back empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using Xunit;

public class RecordTests
{
    [Fact]
    public void DuelUserInfoRoundTrips()
    {
        DuelUserInfo info = new DuelUserInfo { Index = 42, Name = "Ann", Class = MirClass.Archer, Level = 55, AllowDuel = true, WinPoint = 7, LossPoint = 3 };

        DuelUserInfo copy = new DuelUserInfo(Streams.Saved(info.Save));
        // The ushort casts make the expected tuple the same type as the actual one; a tuple of
        // plain ints would never compare equal.
        Assert.Equal((42, "Ann", MirClass.Archer, (ushort)55, true, (ushort)7, (ushort)3),
            (copy.Index, copy.Name, copy.Class, copy.Level, copy.AllowDuel, copy.WinPoint, copy.LossPoint));
    }

    [Fact]
    public void NoticeRoundTripsWithoutLastUpdate()
    {
        Notice notice = new Notice { Title = "Maintenance", Message = "Back at noon", LastUpdate = DateTime.Now };

        Notice copy = new Notice(Streams.Saved(notice.Save));
        Assert.Equal("Maintenance", copy.Title);
        Assert.Equal("Back at noon", copy.Message);
        // LastUpdate comes back as default(DateTime), so it is not part of the saved bytes.
        Assert.Equal(default, copy.LastUpdate);
    }

    [Fact]
    public void QuestItemRewardRoundTrips()
    {
        QuestItemReward reward = new QuestItemReward { Item = new ItemInfo { Type = ItemType.Potion }, Count = 5 };

        QuestItemReward copy = new QuestItemReward(Streams.Saved(reward.Save));
        Assert.Equal(ItemType.Potion, copy.Item.Type);
        Assert.Equal(5u, copy.Count);
    }

    [Fact]
    public void ClientRecipeInfoRoundTripsItsLists()
    {
        ClientRecipeInfo recipe = new ClientRecipeInfo { Gold = 1000, Diamond = 20, Chance = 75, Item = Item(ItemType.Weapon) };
        recipe.Tools.Add(Item(ItemType.Armour));
        recipe.Tools.Add(Item(ItemType.Potion));
        recipe.Ingredients.Add(Item(ItemType.Material));

        ClientRecipeInfo copy = new ClientRecipeInfo(Streams.Saved(recipe.Save));
        Assert.Equal((1000u, 20u, (byte)75, ItemType.Weapon), (copy.Gold, copy.Diamond, copy.Chance, copy.Item.Info.Type));
        Assert.Equal(new[] { ItemType.Armour, ItemType.Potion }, Types(copy.Tools));
        Assert.Equal(new[] { ItemType.Material }, Types(copy.Ingredients));

        // Round-trips a recipe with no tools or ingredients; both lists must come back empty
        // rather than missing.
        ClientRecipeInfo empty = new ClientRecipeInfo(Streams.Saved(new ClientRecipeInfo { Item = Item(ItemType.Armour) }.Save));
        Assert.Empty(empty.Tools);
        Assert.Empty(empty.Ingredients);
    }

    /// <summary>
    /// Builds a UserItem whose only saved data is its item type.
    /// </summary>
    private static UserItem Item(ItemType type) => new UserItem { Info = new ItemInfo { Type = type } };

    /// <summary>
    /// Projects items to their types so whole lists can be compared in order.
    /// </summary>
    private static IEnumerable<ItemType> Types(List<UserItem> items) => items.Select(i => i.Info.Type);
}
