// Stand-in for JsonFx's namespace JsonFx.Json until its reader and writer are joined: nothing here.
namespace JsonFx.Json
{
    internal class Placeholder
    {
    }
}
