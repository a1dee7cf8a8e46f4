/*
 * Holds a titled message. Only Title and Message are written and read back, in that order, so
 * LastUpdate is not saved.
 */
using System;
using System.IO;

public class Notice
{
    public DateTime LastUpdate;
    public string Title = string.Empty;
    public string Message = string.Empty;

    public Notice() { }

    public Notice(BinaryReader reader)
    {
        Title = reader.ReadString();
        Message = reader.ReadString();
    }

    public void Save(BinaryWriter writer)
    {
        writer.Write(Title);
        writer.Write(Message);
    }
}
