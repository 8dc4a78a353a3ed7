// Global.cs imports QuataRen.Designer.Interface; the plugin interfaces IPlugin and IDataPlugin are the
// engine's (matched by name only). Until the engine declares them, the namespace only has to exist.
namespace QuataRen.Designer.Interface
{
}
