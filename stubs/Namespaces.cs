// Stand-ins for two outside packages that the scripts import and do not use (a tweening library and a
// save library): only their namespaces, so that the imports resolve.
namespace DG.Tweening { }
namespace CI.QuickSave { }
