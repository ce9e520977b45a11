// Stand-in for outside libraries (a tweening library and a config package): the scripts import
// these namespaces and use nothing from them, so they are only declared.
namespace DG.Tweening
{
}

namespace cfg
{
}

namespace cfg.instrument
{
}
