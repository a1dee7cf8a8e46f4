/*
 * Wraps an ItemInfo and leaves both reading and writing to that item's own byte format.
 */
using System.IO;

public class UserItem
{
    public ItemInfo Info;

    public UserItem() { }

    public UserItem(BinaryReader reader, int version, int customVersion)
    {
        Info = new ItemInfo(reader, version, customVersion);
    }

    public void Save(BinaryWriter writer)
    {
        Info.Save(writer);
    }
}
