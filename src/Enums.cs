/// <summary>
/// Byte-backed enums for character classes, door states, item types and item grades, numbered from
/// zero in declaration order.
/// </summary>
public enum MirClass : byte
{
    Warrior,
    Wizard,
    Taoist,
    Assassin,
    Archer,
    Monk
}

public enum DoorState : byte
{
    Closed,
    Opening,
    Open,
    Closing
}

public enum ItemType : byte
{
    Nothing,
    Weapon,
    Armour,
    Potion,
    Material
}

public enum ItemGrade : byte
{
    None,
    Common,
    Rare,
    Legendary,
    Mythical
}
