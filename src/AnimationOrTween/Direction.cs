/*
 * Signed play directions, with Toggle as the zero value between Reverse and Forward.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
