/*
 * Pairs an item with a reward count, one by default, and saves the item's data followed by the
 * count.
 */
using System.IO;

public class QuestItemReward
{
    public ItemInfo Item;
    public uint Count = 1;

    public QuestItemReward()
    {
    }

    public QuestItemReward(BinaryReader reader)
    {
        Item = new ItemInfo(reader, int.MaxValue, int.MaxValue);
        Count = reader.ReadUInt32();
    }

    public void Save(BinaryWriter writer)
    {
        Item.Save(writer);
        writer.Write(Count);
    }
}
