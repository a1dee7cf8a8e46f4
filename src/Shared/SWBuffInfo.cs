/*
 * Holds a type byte, a list of class buff entries, and EXP and drop boost bytes.
 */
using System.Collections.Generic;

namespace Shared
{
    public class SWBuffInfo
    {
        public byte Type = 0;
        public List<ClassBuffInfo> BuffInfo = new List<ClassBuffInfo>(4);
        public byte EXPBoost = 0;
        public byte DropBoost = 0;

        public SWBuffInfo() { }
    }
}
