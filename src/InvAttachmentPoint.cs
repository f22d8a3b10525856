using UnityEngine;

/// <summary>
/// This script handles attaching loaded game objects to the specified equipment attachment point.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified game object.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// The same prefab again returns the existing child; a null prefab clears it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				// Local transform is reset so the child sits exactly on the attachment point.
				Transform ct = mChild.transform;
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
