// Stand-in for the DOTween plug-in (not available here): only the namespace DG.Tweening, so that
// `using DG.Tweening;` compiles; src calls nothing from it.
namespace DG.Tweening
{
	internal static class Placeholder
	{
	}
}
