/*
 * Tests the Attributes value store: repeated AddValue calls add up into one total, unknown or null
 * names read as zero, and Save followed by the reader constructor restores each value.
 */
using Xunit;

public class AttributesTests
{
    [Fact]
    public void ValuesAddUpAndUnknownNamesGiveZero()
    {
        Attributes attributes = new Attributes();
        attributes.AddValue("HP", 5);
        attributes.AddValue("HP", 3);
        Assert.Equal(8, attributes.GetValue("HP"));
        attributes.AddValue("HP", -2);
        Assert.Equal(6, attributes.GetValue("HP"));

        Assert.True(attributes.AttributeExists("HP"));
        Assert.False(attributes.AttributeExists("Unknown"));
        Assert.Equal(0, attributes.GetValue("Unknown"));
        // A null name gives zero rather than throwing.
        Assert.Equal(0, attributes.GetValue(null));
    }

    [Fact]
    public void StreamHoldsEveryKeyInOrder()
    {
        Attributes attributes = new Attributes();
        attributes.AddValue("HP", 7);
        attributes.AddValue("Monk10", -3);

        var reader = Streams.Saved(attributes.Save);
        // Pins the saved length, so any change to the stream layout fails this test even when the
        // values still round-trip.
        Assert.Equal(280, reader.BaseStream.Length);
        Attributes copy = new Attributes(reader);
        Assert.Equal(7, copy.GetValue("HP"));
        Assert.Equal(-3, copy.GetValue("Monk10"));
    }
}
