// Stand-in for the DOTween library: the game imports its namespace but calls no tween.
namespace DG.Tweening
{
	public static class DOTween { }
}
