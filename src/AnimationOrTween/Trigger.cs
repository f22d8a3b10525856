/*
 * Fourteen input event kinds numbered from zero in declaration order; members ending in True or
 * False pair with the plain event of the same name.
 */
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Different triggers available.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
