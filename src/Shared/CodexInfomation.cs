/*
 * Models codex entries and the delivery progress made against them. An entry lists required
 * ingredients with quantities plus reward fields, and the progress records delivered item counts.
 * Each type has a reading constructor and a matching Save that must keep the same field order.
 * Progress is linked to its entry by the CodexInfoId string, and each ingredient finds its own
 * progress record by ItemIndex. The level bytes are read only when the load version is above 149,
 * but Save always writes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Shared
{
    public class CodexInfoProgress
    {
        public string CodexInfoId { get; set; }
        public byte CodexLevel { get; set; } = 0;
        public List<CodexIngrediantProgress> DeliveredItems { get; set; } = new List<CodexIngrediantProgress>();

        public CodexInfoProgress() { }

        /// <summary>
        /// Because envirLoadVersion defaults to int.MaxValue, callers that give no version read the
        /// CodexLevel byte. Data loaded at version 149 or lower is written back by Save in the
        /// newer layout.
        /// </summary>
        public CodexInfoProgress(BinaryReader reader, int envirLoadVersion = int.MaxValue)
        {
            DeliveredItems = new List<CodexIngrediantProgress>();
            CodexInfoId = reader.ReadString();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
                DeliveredItems.Add(new CodexIngrediantProgress(reader));
            if (envirLoadVersion > 149)
            {
                CodexLevel = reader.ReadByte();
            }
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(CodexInfoId);
            writer.Write(DeliveredItems.Count);
            foreach (CodexIngrediantProgress item in DeliveredItems)
                item.Save(writer);
            writer.Write(CodexLevel);
        }

        /// <summary>
        /// Clears only the delivered items; CodexInfoId and CodexLevel stay unchanged.
        /// </summary>
        public void ResetProgress()
        {
            DeliveredItems.Clear();
        }
    }

    public class CodexIngrediantProgress
    {
        public int ItemIndex { get; set; }
        public string Name { get; set; }
        public uint Count { get; set; } = 0;
        public DateTime DeliveredTime { get; set; }

        public CodexIngrediantProgress() { }

        public CodexIngrediantProgress(BinaryReader reader)
        {
            ItemIndex = reader.ReadInt32();
            Name = reader.ReadString();
            Count = reader.ReadUInt32();
            // The value is stored as the Int64 from DateTime.ToBinary, which round-trips both the
            // ticks and the Kind.
            DeliveredTime = DateTime.FromBinary(reader.ReadInt64());
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(ItemIndex);
            writer.Write(Name);
            writer.Write(Count);
            writer.Write(DeliveredTime.ToBinary());
        }
    }

    public class CodexInfo
    {
        public string Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Left empty by default so that GetCategory falls back to the type of the first
        /// ingredient's item.
        /// </summary>
        public string Category { get; set; } = "";
        public bool DoneProgressConfirmed { get; set; } = false;
        public List<CodexIngrediant> Ingrediants { get; set; }
        public int RewardItemIndexStats { get; set; }
        public uint RewardExpCount { get; set; }
        public byte CodexMaxLevel { get; set; } = 1;

        public CodexInfo()
        {
            Ingrediants = new List<CodexIngrediant>();
            RewardItemIndexStats = -1;
            RewardExpCount = 0;
            CodexMaxLevel = 1;
            // A new entry gets a fresh Guid string, which the reading constructor and UpdateCodex
            // replace.
            Id = Guid.NewGuid().ToString();
        }

        public string GetCategory()
        {
            if (!String.IsNullOrEmpty(Category))
                return Category;
            // Returns null when there are no ingredients or the first one has no Item. The
            // ingredient reading constructor never sets Item, so it has to be assigned separately.
            return Ingrediants.FirstOrDefault()?.Item?.Type.ToString();
        }
        public override string ToString()
        {
            return string.Format("{0}", Title);
        }
        public bool DoneProgress(CodexInfoProgress prog)
        {
            if (prog == null)
                return false;
            // Progress that belongs to a different Id, compared ignoring case, never counts as
            // done.
            if (string.Compare(prog.CodexInfoId, Id, StringComparison.OrdinalIgnoreCase) != 0)
                return false;
            uint itemCount = 0;
            foreach (var item in prog.DeliveredItems)
                itemCount += item.Count;
            // Compares only the totals. For example, required quantities of 2 and 3 sum to 5, and
            // delivered counts of 2 and 3 also sum to 5, so the method returns true.
            return itemCount == Ingrediants.Select(c => (int)c.Quantity).Sum();
        }


        /// <summary>
        /// envirLoadCustomVersion is only passed on to each ingredient's constructor.
        /// </summary>
        public CodexInfo(BinaryReader reader, int envirLoadVersion = int.MaxValue, int envirLoadCustomVersion = int.MaxValue)
        {
            Id = reader.ReadString();
            Title = reader.ReadString();
            Category = reader.ReadString();
            int ingrediantCount = reader.ReadInt32();
            Ingrediants = new List<CodexIngrediant>();
            for (int i = 0; i < ingrediantCount; i++)
                Ingrediants.Add(new CodexIngrediant(reader, envirLoadVersion, envirLoadCustomVersion));
            RewardItemIndexStats = reader.ReadInt32();
            RewardExpCount = reader.ReadUInt32();
            if (envirLoadVersion > 149)
            {
                CodexMaxLevel = reader.ReadByte();
            }
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(Id);
            writer.Write(Title);
            writer.Write(Category);
            writer.Write(Ingrediants.Count);
            foreach (CodexIngrediant item in Ingrediants)
                item.Save(writer);
            writer.Write(RewardItemIndexStats);
            writer.Write(RewardExpCount);
            writer.Write(CodexMaxLevel);
        }

        /// <summary>
        /// Copies every field, including DoneProgressConfirmed. Ingrediants is assigned by
        /// reference, so both entries then share the same list and the same ingredient objects.
        /// </summary>
        public void UpdateCodex(CodexInfo m)
        {
            Id = m.Id;
            Title = m.Title;
            Category = m.Category;
            DoneProgressConfirmed = m.DoneProgressConfirmed;
            Ingrediants = m.Ingrediants;
            RewardItemIndexStats = m.RewardItemIndexStats;
            RewardExpCount = m.RewardExpCount;
            CodexMaxLevel = m.CodexMaxLevel;
        }

        /// <summary>
        /// The Guid that the parameterless constructor generates is overwritten by m's Id, so the
        /// clone keeps the same identity as m.
        /// </summary>
        public static CodexInfo CloneCodex(CodexInfo m)
        {
            CodexInfo ci = new CodexInfo();
            ci.UpdateCodex(m);
            return ci;
        }
    }
    public class CodexIngrediant
    {
        public ulong ItemId = 0;
        public ItemInfo Item { get; set; }
        public int ItemIndex { get; set; }
        public string Name { get; set; }
        public int ItemLevel { get; set; }
        public ItemGrade Grade { get; set; }
        public ushort Quantity { get; set; } = 1;
        /// <summary>
        /// HasItem, Completed, Item and ItemId are not read or written by the stream constructor or
        /// Save.
        /// </summary>
        public bool HasItem { get; set; } = false;
        public bool Completed { get; set; } = false;
        public string ComboBoxValue => $"{ItemIndex}: {Name}";
        public override string ToString() => $"{Name} {Grade} Level.{ItemLevel}";

        public bool IsIngrediantComplete(CodexInfoProgress prog)
        {
            if (prog == null)
                return false;
            var p = prog.DeliveredItems.Find(x => x.ItemIndex == ItemIndex);
            if (p == null)
                return false;
            // Requires an exact match, so a delivered count above Quantity is not complete. If
            // several records share the same ItemIndex, only the first one found is checked.
            return p.Count == Quantity;
        }

        public CodexIngrediant() { }

        /// <summary>
        /// Neither version argument affects the layout, which is always index, name, level, grade
        /// byte and a UInt16 quantity.
        /// </summary>
        public CodexIngrediant(BinaryReader reader, int envirLoadVersion, int envirCustomVersion)
        {
            ItemIndex = reader.ReadInt32();
            Name = reader.ReadString();
            ItemLevel = reader.ReadInt32();
            Grade = (ItemGrade)reader.ReadByte();
            Quantity = reader.ReadUInt16();
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(ItemIndex);
            writer.Write(Name);
            writer.Write(ItemLevel);
            writer.Write((byte)Grade);
            writer.Write(Quantity);
        }
    }
}
