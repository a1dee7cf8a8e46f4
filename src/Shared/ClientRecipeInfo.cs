/*
 * Reads and writes a recipe record on a binary stream: a gold amount, a diamond amount, a chance
 * byte, one item, then a list of tool items and a list of ingredient items. The reading
 * constructor and Save must keep the same field order, because neither layout carries field tags.
 */
using System.Collections.Generic;
using System.IO;

namespace Shared
{
    public class ClientRecipeInfo
    {
        public uint Gold, Diamond;
        public byte Chance;
        public UserItem Item;
        public List<UserItem> Tools = new List<UserItem>();
        public List<UserItem> Ingredients = new List<UserItem>();

        public ClientRecipeInfo()
        {
        }

        public ClientRecipeInfo(BinaryReader reader)
        {
            Gold = reader.ReadUInt32();
            Diamond = reader.ReadUInt32();
            Chance = reader.ReadByte();

            // Every UserItem here, including each tool and ingredient, is built with int.MaxValue
            // for both extra arguments.
            Item = new UserItem(reader, int.MaxValue, int.MaxValue);

            // Each list is preceded by an Int32 count that Save writes. A count of zero or a
            // negative count reads no items.
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                Tools.Add(new UserItem(reader, int.MaxValue, int.MaxValue));
            }

            count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                Ingredients.Add(new UserItem(reader, int.MaxValue, int.MaxValue));
            }
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(Gold);
            writer.Write(Diamond);
            writer.Write(Chance);
            // Item must be assigned before Save is called, because Save is called on it directly.
            Item.Save(writer);
            writer.Write(Tools.Count);
            foreach (var info in Tools)
            {
                info.Save(writer);
            }

            writer.Write(Ingredients.Count);
            foreach (var info in Ingredients)
            {
                info.Save(writer);
            }
        }
    }
}
