using UnityEngine;

namespace AnimationOrTween
{
}
