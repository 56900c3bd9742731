// Stand-in for DOTween (DG.Tweening): the scripts import the namespace and call nothing in it, so
// it holds one empty type, which makes the namespace exist for the game's build.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
