/*
 * Holds an item's type and stores it as one byte; the reader constructor ignores both version
 * arguments.
 */
using System.IO;

public class ItemInfo
{
    public ItemType Type;

    public ItemInfo() { }

    public ItemInfo(BinaryReader reader, int version, int customVersion)
    {
        Type = (ItemType)reader.ReadByte();
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write((byte)Type);
    }
}
