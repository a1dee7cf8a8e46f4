using System.Collections.Generic;
using System.Linq;
using System.IO;

/// <summary>
/// Fixed set of named integer bonuses. The stream form is one Int32 per key, with no count and no
/// names: 70 keys give 280 bytes.
/// </summary>
public class Attributes
{
    public Dictionary<string, int> List = new Dictionary<string, int>();

    public Attributes()
    {
        LoadAttributeList();
    }

    public Attributes(BinaryReader reader)
    {
        LoadAttributeList();

        // The key order is copied before any value is assigned, so values are read in the order
        // LoadAttributeList adds the keys.
        List<string> Attributes = new List<string>(List.Keys);

        foreach (string attribute in Attributes)
        {
            List[attribute] = reader.ReadInt32();
        }

    }

    /// <summary>
    /// Save and the stream constructor both follow the order in which keys are added here. Adding,
    /// removing or reordering a key changes the stream layout and misreads data saved earlier.
    /// Callers look keys up by these exact spellings.
    /// </summary>
    private void LoadAttributeList()
    {
        List["HP"] = 0;// Permament bonuses HP

        List["MP"] = 0;// Permament bonuses MP

        List["PVEDamageReducation"] = 0;          // PVE - Reduction in damage from monsters

        List["PVEDamageBoost"] = 0;               // PVE - Percentage damage dealt to monsters increased

        List["PVPDamageReducation"] = 0;          // PVP - Reduce the amount of damage that players deal

        List["PVPDamageBoost"] = 0;               // PVP - Increases the amount of damage that players deal

        List["ExpRate"] = 0;                      // Percentage of Experience gained increased

        List["DropRate"] = 0;                     // Chance of dropping items from Monster increased

        List["CriticalRate"] = 0;                 // Critical Rate increased

        List["CriticalEvade"] = 0;                // Evasion rate of Critical hits

        List["Warrior1"] = 0;                     // Warrior only bonuses.
        List["Warrior2"] = 0;
        List["Warrior3"] = 0;
        List["Warrior4"] = 0;
        List["Warrior5"] = 0;
        List["Warrior6"] = 0;
        List["Warrior7"] = 0;
        List["Warrior8"] = 0;
        List["Warrior9"] = 0;
        List["Warrior10"] = 0;

        List["Wizard1"] = 0;                      // Wizard only bonuses.
        List["Wizard2"] = 0;
        List["Wizard3"] = 0;
        List["Wizard4"] = 0;
        List["Wizard5"] = 0;
        List["Wizard6"] = 0;
        List["Wizard7"] = 0;
        List["Wizard8"] = 0;
        List["Wizard9"] = 0;
        List["Wizard10"] = 0;

        List["Taoist1"] = 0;                      // Taoist only bonuses.
        List["Taoist2"] = 0;
        List["Taoist3"] = 0;
        List["Taoist4"] = 0;
        List["Taoist5"] = 0;
        List["Taoist6"] = 0;
        List["Taoist7"] = 0;
        List["Taoist8"] = 0;
        List["Taoist9"] = 0;
        List["Taoist10"] = 0;

        List["Assassin1"] = 0;                    // Assassin only bonuses.
        List["Assassin2"] = 0;
        List["Assassin3"] = 0;
        List["Assassin4"] = 0;
        List["Assassin5"] = 0;
        List["Assassin6"] = 0;
        List["Assassin7"] = 0;
        List["Assassin8"] = 0;
        List["Assassin9"] = 0;
        List["Assassin10"] = 0;

        List["Archer1"] = 0;                      // Archer only bonuses.
        List["Archer2"] = 0;
        List["Archer3"] = 0;
        List["Archer4"] = 0;
        List["Archer5"] = 0;
        List["Archer6"] = 0;
        List["Archer7"] = 0;
        List["Archer8"] = 0;
        List["Archer9"] = 0;
        List["Archer10"] = 0;

        List["Monk1"] = 0;                      // Monk only bonuses.
        List["Monk2"] = 0;
        List["Monk3"] = 0;
        List["Monk4"] = 0;
        List["Monk5"] = 0;
        List["Monk6"] = 0;
        List["Monk7"] = 0;
        List["Monk8"] = 0;
        List["Monk9"] = 0;
        List["Monk10"] = 0;
    }

    public void Save(BinaryWriter writer)
    {
        // Writes in the same key order the stream constructor reads in.
        foreach (string attribute in List.Keys)
        {
            writer.Write(List[attribute]);
        }
    }

    public bool AttributeExists(string attribute)
    {
        return List.ContainsKey(attribute);
    }

    // Adds(or subtract) <add> to the current value of the attribute <attribute>
    public void AddValue(string attribute, int add)
    {
        List[attribute] += add;
    }

    public int GetValue(string attribute)
    {
        // Any failed lookup, including a null or unknown name, yields 0 instead of throwing.
        try
        {
            return List[attribute];
        }
        catch
        {
            return 0;
        }
    }

}
