// Stand-in for the maker's CalraVia.GUI.Plugins.Common.Response: how a plugin dialog was closed.
namespace CalraVia.GUI.Plugins.Common
{
    public enum Response
    {
        Ok,
        Cancel
    }
}
