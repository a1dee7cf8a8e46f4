/*
 * Holds the index, state, image index, last tick and map location of a door.
 */
using System.Drawing;

public class Door
{
    public byte index;

    public DoorState DoorState;

    public byte ImageIndex;

    public long LastTick;

    public Point Location;

    public Door() { }
}
