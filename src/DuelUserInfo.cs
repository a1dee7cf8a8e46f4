/*
 * Stores one player's duel profile: index, name, class, level, whether duels are allowed, and win
 * and loss points. The reading constructor and Save use the same field order, with the class
 * stored as one byte, so a change to one must be matched in the other.
 */
using System;
using System.IO;

public class DuelUserInfo
{
    public int Index;
    public string Name;
    public MirClass Class;
    public ushort Level;
    public bool AllowDuel;
    public ushort WinPoint;
    public ushort LossPoint;

    public DuelUserInfo()
    {
    }

    public DuelUserInfo(BinaryReader reader)
    {
        Index = reader.ReadInt32();
        Name = reader.ReadString();
        Class = (MirClass)reader.ReadByte();
        Level = reader.ReadUInt16();
        AllowDuel = reader.ReadBoolean();
        WinPoint = reader.ReadUInt16();
        LossPoint = reader.ReadUInt16();
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write(Index);
        writer.Write(Name);
        writer.Write((byte)Class);
        writer.Write(Level);
        writer.Write(AllowDuel);
        writer.Write(WinPoint);
        writer.Write(LossPoint);
    }
}
