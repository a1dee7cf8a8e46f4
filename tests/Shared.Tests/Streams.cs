using System;
using System.IO;

internal static class Streams
{
    /// <summary>
    /// Runs a Save method into a MemoryStream and returns a reader positioned at its start.
    /// </summary>
    public static BinaryReader Saved(Action<BinaryWriter> save)
    {
        MemoryStream stream = new MemoryStream();
        save(new BinaryWriter(stream));
        stream.Position = 0;
        return new BinaryReader(stream);
    }
}
