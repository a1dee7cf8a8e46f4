/*
 * An empty class in the Shared namespace with no fields or behaviour.
 */
namespace Shared
{
    public class ClassBuffInfo
    {
        public ClassBuffInfo() { }
    }
}
